/*
 * Hyperlink-form command that records the start and length of the affected run after the base
 * creates or changes a hyperlink.
 */
using System.ComponentModel;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Model;

namespace Legislator.Editor.Commands
{
	public class LegislatorShowHyperlinkFormCommand : ShowHyperlinkFormCoreCommand
	{
		/// <summary>
		/// Start and Length stay 0 until a hyperlink is created or changed through this command.
		/// </summary>
		public int Start { get; private set; }
		public int Length { get; private set; }

		public LegislatorShowHyperlinkFormCommand(IRichEditControl control) : base(control) { }

		protected override void ChangeHyperlink(HyperlinkInfo hyperlinkInfo, TextToDisplaySource source, RunInfo runInfo, string text)
		{
			base.ChangeHyperlink(hyperlinkInfo, source, runInfo, text);
			this.SetRange(runInfo);
		}

		protected override void CreateHyperlink(HyperlinkInfo hyperlinkInfo, TextToDisplaySource source, RunInfo runInfo, string text)
		{
			base.CreateHyperlink(hyperlinkInfo, source, runInfo, text);
			this.SetRange(runInfo);
		}

		private void SetRange(RunInfo runInfo)
		{
			Start = runInfo.Start.LogPosition.ToInt();
			// Length is the distance in log positions from the run start to the run end, so
			// positions 12 and 20 give 8.
			Length = runInfo.End.LogPosition.ToInt() - Start;
		}
	}
}
