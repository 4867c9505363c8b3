/*
 * Underline-toggle command that blocks underlining on a Legislator editor while changes are
 * tracked. CanExecute returns false, the UI state is disabled, and Execute shows a warning instead
 * of toggling. Other controls get the base behaviour.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
	public class LegislatorToggleFontUnderlineCommand : ToggleFontUnderlineCommand
	{
		public bool IsLegislatorEditor
		{
			get { return Control is ILegislatorEditor; }
		}

		public LegislatorToggleFontUnderlineCommand(IRichEditControl control) : base(control) { }

		public override bool CanExecute()
		{
			if (!IsLegislatorEditor)
				return base.CanExecute();

			var le = Control as ILegislatorEditor;

			return !le.TrackingChanges && base.CanExecute();
		}

		public override void Execute()
		{
			if (IsLegislatorEditor)
			{
				var le = Control as ILegislatorEditor;
				if (le.TrackingChanges)
				{
					// The Polish message says that underlining is not possible in change-tracking
					// mode.
					var message = "W trybie śledzenia zmian, używanie podkreślenia nie jest możliwe!";
					le.MessageBoxController.ShowWarning(message);
					return;
				}
			}
			base.Execute();
		}

		protected override void UpdateUIStateCore(ICommandUIState state)
		{
			base.UpdateUIStateCore(state);
			if (IsLegislatorEditor)
			{
				var ed = Control as ILegislatorEditor;
				// Unlike the spell-check and replace commands, this keeps a state the base
				// disabled as disabled, rather than overriding it.
				state.Enabled = state.Enabled && !ed.TrackingChanges;
			}
		}

	}
}
