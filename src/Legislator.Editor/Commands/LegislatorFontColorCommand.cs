/*
 * Second step of the hyperlink command. When the Legislator editor tracks changes, it recolors the
 * hyperlink covered by the range the dialog step recorded with the current user's color.
 * ForceExecute does nothing unless the editor is present, tracking is on, a hyperlink command was
 * supplied and its Length is positive.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Internal.IDOM;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Localization;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Legislator.Editor.Commands
{
    public class LegislatorFontColorCommand : RichEditCommand
    {
        public ILegislatorEditor Editor { get; private set; }

        public LegislatorShowHyperlinkFormCommand HyperlinkCommand { get; private set; }

        public override XtraRichEditStringId MenuCaptionStringId
        {
            get { return XtraRichEditStringId.DialogFontDlg_FormCaption; }
        }

        public override XtraRichEditStringId DescriptionStringId
        {
            get { return XtraRichEditStringId.StatusBarTooltip_FontDialog; }
        }

        public LegislatorFontColorCommand(IRichEditControl control, LegislatorShowHyperlinkFormCommand hyperlinkCommand = null)
            : base(control)
        {
            HyperlinkCommand = hyperlinkCommand;

            Editor = control as ILegislatorEditor;
        }

        public override void ForceExecute(ICommandUIState state)
        {
            if (Editor.IsNotNull() && Editor.TrackingChanges)
            {
                // Processes pending window messages before the document's hyperlinks are read.
                Application.DoEvents();

                if (HyperlinkCommand.IsNotNull() && HyperlinkCommand.Length > 0)
                {
                    // Takes the first hyperlink that starts at or after the recorded start and
                    // ends at or after start plus length. For example, start 40 with length 5
                    // matches a link from 40 to 50 but not one starting at 38.
                    var hyperlink = Editor.Document.Hyperlinks.Where(x => x.Range.Start.ToInt() >= HyperlinkCommand.Start && !(x.Range.End.ToInt() < (HyperlinkCommand.Start + HyperlinkCommand.Length))).FirstOrDefault();

                    if (hyperlink.IsNotNull())
                    {
                        var charprop = Editor.Document.BeginUpdateCharacters(hyperlink.Range);
                        charprop.ForeColor = Editor.GetUserColor();
                        Editor.Document.EndUpdateCharacters(charprop);
                    }
                }
            }
        }

        /// <summary>
        /// Empty, so the state passed in is left as it is.
        /// </summary>
        protected override void UpdateUIStateCore(ICommandUIState state)
        {
        }
    }
}
