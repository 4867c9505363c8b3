/*
 * Shows the outcome of a document's signature verification in a modal dialog. A bold headline is
 * coloured by the overall result, and a scrollable read-only text holds the per-signature report.
 * ShowResult creates, shows and disposes the form. The constructor turns the report's markup into
 * plain lines before they are shown.
 */
using System.Drawing;
using System.Windows.Forms;
using CommonShared.Extensions;
using Solmeren.Security.SBXML.Verification;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Wynik weryfikacji podpisów dokumentu: ocena ogólna i opis każdego podpisu.
    /// </summary>
    public class VerificationResultsForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly Label resultLabel = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly TextBox resultText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public VerificationResultsForm(SignaturesVerifyInfo resultInfo)
        {
            Text = "Wynik weryfikacji podpisu";
            Size = new Size(640, 420);
            StartPosition = FormStartPosition.CenterScreen;
            var close = new Button { Text = "Zamknij", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // The fill text box is added before the top label and the bottom button because
            // docking lays out the last added control first, so the text box takes only the space
            // the other two leave.
            Controls.Add(resultText);
            Controls.Add(resultLabel);
            Controls.Add(close);
            AcceptButton = close;
            resultLabel.Text = resultInfo.Result.GetDescription();
            // Only vrOk is shown in green; every other result, including partial ones, shows in
            // dark red.
            resultLabel.ForeColor = resultInfo.Result == VerifyResult.vrOk ? Color.DarkGreen : Color.DarkRed;
            // ResultText is written in DevExpress' HTML-like markup (<b>, <color=...>, <br>): a plain text box shows its lines without it.
            string text = System.Text.RegularExpressions.Regex.Replace((resultInfo.ResultText ?? string.Empty).Replace("<br>", "\n"), "<[^>]*>", string.Empty);
            // Existing CRLF pairs are first collapsed to LF so that the second replace does not
            // double them. For example, "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc", the
            // line breaks a multiline TextBox needs.
            resultText.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        public static void ShowResult(SignaturesVerifyInfo resultInfo)
        {
            using (var form = new VerificationResultsForm(resultInfo))
            {
                form.ShowDialog();
            }
        }
    }
}
