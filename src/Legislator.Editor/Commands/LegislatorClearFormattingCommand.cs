/*
 * Blocks clear-formatting while a Legislator editor is tracking changes. If the control implements
 * ILegislatorEditor and TrackingChanges is on, ExecuteCore shows a warning and returns without
 * running the base command, and the UI state is disabled. Any other control gets the base command
 * unchanged.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Localization;

namespace Legislator.Editor.Commands
{
    public class LegislatorClearFormattingCommand : ClearFormattingCommand
    {
        public bool IsLegislatorEditor
        {
            get { return Control is ILegislatorEditor; }
        }

        public LegislatorClearFormattingCommand(IRichEditControl control) : base(control)
        {

        }

        protected override void ExecuteCore()
        {
            if (IsLegislatorEditor)
            {
                var editor = Control as ILegislatorEditor;
                if (editor.TrackingChanges)
                {
                    editor.MessageBoxController.ShowWarning("W trybie śledzenia zmian, czyszczenie formatowania jest wyłączone!");
                    return;
                }
            }

            base.ExecuteCore();      
        }

        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state)
        {
            // The base update runs first so its other state is kept; for a Legislator editor
            // Enabled is then replaced, so with tracking off it becomes true whatever the base
            // set.
            base.UpdateUIStateCore(state);

            if (IsLegislatorEditor)
            {
                var editor = Control as ILegislatorEditor;

                state.Enabled = !editor.TrackingChanges;
            }
        }
    }
}
