/*
 * Replace command that, on a Legislator editor, is disabled whenever changes are tracked and
 * otherwise enabled, replacing the state the base computed.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
	public class LegislatorReplaceCommand : ReplaceCommand
	{
		public bool IsLegislatorEditor
		{
			get { return Control is ILegislatorEditor; }
		}

		public LegislatorReplaceCommand(IRichEditControl control) : base(control) { }

		protected override void UpdateUIStateCore(ICommandUIState state)
		{
			base.UpdateUIStateCore(state);
			if (IsLegislatorEditor)
			{
				var ed = Control as ILegislatorEditor;
				state.Enabled = !ed.TrackingChanges;
			}
		}
	}
}
