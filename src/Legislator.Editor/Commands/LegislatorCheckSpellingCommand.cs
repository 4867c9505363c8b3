/*
 * Spell-check command that keeps the base behaviour, except that on a Legislator editor the button
 * is enabled only while changes aren't tracked and the package configuration allows the spell
 * checker.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
	public class LegislatorCheckSpellingCommand : CheckSpellingCommand
	{
		public bool IsLegislatorEditor
		{
			get { return Control is ILegislatorEditor; }
		}

		public LegislatorCheckSpellingCommand(IRichEditControl control) : base(control) { }

		protected override void ExecuteCore()
		{
			base.ExecuteCore();
		}

		protected override void UpdateUIStateCore(ICommandUIState state)
		{
			base.UpdateUIStateCore(state);
			if (IsLegislatorEditor)
			{
				var ed = Control as ILegislatorEditor;
				// This replaces the base state outright. With TrackingChanges false and
				// UseSpellChecker true the command is enabled; if either one flips, it is
				// disabled.
				state.Enabled = !ed.TrackingChanges && ed.ZipxConf.Settings.UseSpellChecker;
			}
		}
	}
}
