/*
 * Three delete-comment commands (comments shown, one comment, all comments) share one enabling
 * rule, while execution is left to the base commands. For a Legislator editor, each keeps the base
 * enabled state when change tracking is off. When tracking is on, the base state is kept only if
 * the configured tracking-changes author is non-empty and equals the editor's UserName; otherwise
 * the command is disabled.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using System;

namespace Legislator.Editor.Commands
{
    public class LegislatorDeleteAllCommentsShownCommand : DeleteAllCommentsShownCommand
    {
        public LegislatorDeleteAllCommentsShownCommand(IRichEditControl control) : base(control)
        {
            // Null when the control is not an ILegislatorEditor; UpdateUIStateCore reads it only
            // after IsLegislatorEditor is checked.
            LegislatorEditor = control as ILegislatorEditor;
        }

        public bool IsLegislatorEditor
        {
            get { return Control is ILegislatorEditor; }
        }

        public ILegislatorEditor LegislatorEditor { get; private set; }

        protected override void UpdateUIStateCore(ICommandUIState state)
        {
            base.UpdateUIStateCore(state);

            if (IsLegislatorEditor)
            {
                // For example, with tracking on and the base enabled, enabled starts false. It is
                // restored to true when the tracking author equals UserName and stays false for
                // any other author.
                bool enabled = !LegislatorEditor.TrackingChanges && state.Enabled;
                if (!enabled)
                {
                    // string.Equals here is ordinal and case-sensitive, so a user name that
                    // differs only in case does not match.
                    if (LegislatorEditor.ZipxConf.UnitTrackingChanges.Author.IsNotNullOrEmpty() && LegislatorEditor.ZipxConf.UnitTrackingChanges.Author.Equals(LegislatorEditor.UserName))
                    {
                        enabled = state.Enabled;
                    }
                }
                state.Enabled = enabled;
            }
        }
    }

    public class LegislatorDeleteOneCommentCommand : DeleteOneCommentCommand
    {
        public LegislatorDeleteOneCommentCommand(IRichEditControl control) : base(control)
        {
            LegislatorEditor = control as ILegislatorEditor;
        }

        public bool IsLegislatorEditor
        {
            get { return Control is ILegislatorEditor; }
        }

        public ILegislatorEditor LegislatorEditor { get; private set; }

        protected override void UpdateUIStateCore(ICommandUIState state)
        {
            base.UpdateUIStateCore(state);

            if (IsLegislatorEditor)
            {
                // Same rule as the comments-shown command: tracking off keeps the base state, and
                // tracking on keeps it only for the matching tracking author.
                bool enabled = !LegislatorEditor.TrackingChanges && state.Enabled;
                if (!enabled)
                {
                    if (LegislatorEditor.ZipxConf.UnitTrackingChanges.Author.IsNotNullOrEmpty() && LegislatorEditor.ZipxConf.UnitTrackingChanges.Author.Equals(LegislatorEditor.UserName))
                    {
                        enabled = state.Enabled;
                    }
                }
                state.Enabled = enabled;
            }
        }
    }

    public class LegislatorDeleteAllCommentsCommand : DeleteAllCommentsCommand
    {
        public LegislatorDeleteAllCommentsCommand(IRichEditControl control) : base(control)
        {
            LegislatorEditor = control as ILegislatorEditor;
        }

        public bool IsLegislatorEditor
        {
            get { return Control is ILegislatorEditor; }
        }

        public ILegislatorEditor LegislatorEditor { get; private set; }

        protected override void UpdateUIStateCore(ICommandUIState state)
        {
            base.UpdateUIStateCore(state);

            if (IsLegislatorEditor)
            {
                // Same rule again, applied to deleting every comment.
                bool enabled = !LegislatorEditor.TrackingChanges && state.Enabled;
                if (!enabled)
                {
                    if(LegislatorEditor.ZipxConf.UnitTrackingChanges.Author.IsNotNullOrEmpty() && LegislatorEditor.ZipxConf.UnitTrackingChanges.Author.Equals(LegislatorEditor.UserName))
                    {
                        enabled = state.Enabled;
                    }
                }
                state.Enabled = enabled;
            }
        }
    }
}
