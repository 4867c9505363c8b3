/*
 * Keeps the find command disabled while a Legislator editor tracks changes. After the base update,
 * Enabled is set to the opposite of TrackingChanges, so with tracking off it is true whatever the
 * base decided. Other controls keep the base state.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Localization;

namespace Legislator.Editor.Commands
{
    public class LegislatorFindCommand : FindCommand
    {
        public bool IsLegislatorEditor
        {
            get { return Control is ILegislatorEditor; }
        }

        public LegislatorFindCommand(IRichEditControl control) : base(control)
        {

        }        

        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state)
        {
            base.UpdateUIStateCore(state);

            if (IsLegislatorEditor)
            {
                var editor = Control as ILegislatorEditor;

                state.Enabled = !editor.TrackingChanges;
            }
        }
    }
}
