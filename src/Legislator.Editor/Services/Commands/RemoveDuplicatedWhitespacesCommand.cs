/*
 * Collapses every run of two or more spaces in the whole document into a single space, not only in
 * the selection. Execute first runs the base selection command. Then, for a Legislator editor that
 * is neither read-only nor tracking changes, it calls ReplaceAll and reports how many places
 * changed. CanChangePosition returning false and ChangePosition returning the same position keep
 * the base step from moving the caret. The UI is disabled under the same read-only or tracking
 * conditions.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Localization;
using DevExpress.XtraRichEdit.Model;
using System.Text.RegularExpressions;

namespace Legislator.Editor.Services.Commands
{
    public class RemoveDuplicatedWhitespacesCommand : RichEditSelectionCommand
    {
        public bool IsLegislatorEditor
        {
            get { return Control is ILegislatorEditor; }
        }

        public ILegislatorEditor Editor
        {
            get { return Control as ILegislatorEditor; }
        }

        public RemoveDuplicatedWhitespacesCommand(IRichEditControl control) : base(control)
        {

        }

        public override XtraRichEditStringId DescriptionStringId
        {
            get { return XtraRichEditStringId.WindowText_RemoveFormatting; }
        }

        public override XtraRichEditStringId MenuCaptionStringId
        {
            get { return XtraRichEditStringId.RemoveFormattingMenuText; }
        }

        /// <summary>
        /// The selection is not extended, the start is not treated as current, the caret X is not
        /// kept and no layout detail is computed before the selection changes.
        /// </summary>
        protected override bool ExtendSelection
        {
            get { return false; }
        }

        protected override bool TreatStartPositionAsCurrent
        {
            get { return false; }
        }

        protected override bool TryToKeepCaretX
        {
            get { return false; }
        }

        protected override DevExpress.XtraRichEdit.Layout.DocumentLayoutDetailsLevel UpdateCaretPositionBeforeChangeSelectionDetailsLevel
        {
            get { return DevExpress.XtraRichEdit.Layout.DocumentLayoutDetailsLevel.None; }
        }

        public override void Execute()
        {
            base.Execute();

            if (IsLegislatorEditor)
            {
                if (!Editor.ReadOnly && !Editor.TrackingChanges)
                {
                    // Only the plain space character matches, so tabs and non-breaking spaces are
                    // left alone. For example, "a   b" becomes "a b" and counts as one
                    // replacement.
                    var result = Control.Document.ReplaceAll(new Regex(" {2,}"), " ");

                    if (result > 0)
                    {
                        // Picks the singular word for exactly one place and the plural otherwise,
                        // to fill the second slot of the message.
                        string miejscu = "miejscach";
                        if (result == 1)
                        {
                            miejscu = "miejscu";
                        }
                        Editor.MessageBoxController.ShowInformation("Usunięto zduplikowane odstępy w {0} {1}", result, miejscu);
                    }
                }
            }
        }

        protected override bool CanChangePosition(DocumentModelPosition pos)
        {
            return false;
        }

        protected override DocumentLogPosition ChangePosition(DocumentModelPosition pos)
        {
            return pos.LogPosition;
        }

        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state)
        {
            base.UpdateUIStateCore(state);

            if (IsLegislatorEditor)
            {
                state.Enabled = !Editor.ReadOnly && !Editor.TrackingChanges;
            }
        }
    }
}
