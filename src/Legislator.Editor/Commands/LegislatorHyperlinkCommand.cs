/*
 * Hyperlink command that runs two sub-commands in order: the hyperlink dialog command, then the
 * font color command. The color command receives the dialog command so it can read the range the
 * dialog recorded. ExecuteAllAvailable runs every available sub-command, and the UI is enabled if
 * any of them is available.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Localization;

namespace Legislator.Editor.Commands
{
    public class LegislatorHyperlinkCommand : MultiCommand
    {
        public override XtraRichEditStringId DescriptionStringId
        {
            get { return XtraRichEditStringId.Caption_Hyperlink; }
        }

        public override XtraRichEditStringId MenuCaptionStringId
        {
            get { return XtraRichEditStringId.Caption_Hyperlink; }
        }

        protected override MultiCommandExecutionMode ExecutionMode
        {
            get { return MultiCommandExecutionMode.ExecuteAllAvailable; }
        }

        protected override MultiCommandUpdateUIStateMode UpdateUIStateMode
        {
            get { return MultiCommandUpdateUIStateMode.EnableIfAnyAvailable; }
        }

        public override string ImageName
        {
            get { return "Hyperlink"; }
        }

        public override bool ShowsModalDialog
        {
            get { return true; }
        }

        public LegislatorHyperlinkCommand(IRichEditControl control)
            : base(control)
        {
        }

        protected override void CreateCommands()
        {
            // Created first and passed to the color command; the order of Add calls is also the
            // order in which they run.
            var showdialogcomm = new LegislatorShowHyperlinkFormCommand(Control);
            Commands.Add(showdialogcomm);

            LegislatorFontColorCommand fontcolorcomm = new LegislatorFontColorCommand(Control, showdialogcomm);
            Commands.Add(fontcolorcomm);
        }
    }
}
