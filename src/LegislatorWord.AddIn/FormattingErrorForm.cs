using System.Drawing;
using System.Windows.Forms;

namespace LegislatorWord.AddIn
{
    /// <summary>
    /// Asks what to do with the formatting error that is selected in the document: fix it, skip it
    /// or stop fixing.
    /// </summary>
    public class FormattingErrorForm : Form
    {
        public enum FixType { fix, skip, cancel }

        private FixType result = FixType.cancel;

        public FormattingErrorForm()
        {
            Text = "Błąd formatowania";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 90);
            Controls.Add(new Label { Text = "Czy poprawić zaznaczony błąd formatowania?", Location = new Point(12, 15), AutoSize = true });
            int x = 100;
            foreach (var (text, type) in new[] { ("Popraw", FixType.fix), ("Pomiń", FixType.skip), ("Anuluj", FixType.cancel) })
            {
                var button = new Button { Text = text, Location = new Point(x, 52) };
                button.Click += (s, e) => { result = type; DialogResult = DialogResult.OK; };
                Controls.Add(button);
                x += 85;
            }
        }

        /// <summary>The user's answer; closing the form counts as cancel.</summary>
        public static FixType FixError(Microsoft.Office.Interop.Word.Document doc)
        {
            using (var form = new FormattingErrorForm())
            {
                form.ShowDialog();
                return form.result;
            }
        }
    }
}
