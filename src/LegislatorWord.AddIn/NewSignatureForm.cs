using System;
using System.Drawing;
using System.Windows.Forms;

namespace LegislatorWord.AddIn
{
    /// <summary>
    /// The signature block's data: the function held and the title, first name and last name of
    /// the signatory, each one later wrapped in its own attribute field.
    /// </summary>
    public class NewSignatureForm : Form
    {
        private readonly TextBox txtFunkcja = new TextBox();
        private readonly TextBox txtTytul = new TextBox();
        private readonly TextBox txtImie = new TextBox();
        private readonly TextBox txtNazwisko = new TextBox();

        public NewSignatureForm()
        {
            Text = "Podpis";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(400, 190);
            int y = 12;
            foreach (var (label, box) in new[] { ("Pełniona funkcja:", txtFunkcja), ("Tytuł:", txtTytul), ("Imię:", txtImie), ("Nazwisko:", txtNazwisko) })
            {
                Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), AutoSize = true });
                box.Name = "txt" + label.TrimEnd(':').Replace(" ", "");
                box.SetBounds(130, y, 255, 23);
                Controls.Add(box);
                y += 32;
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(229, y + 5) };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(310, y + 5) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Shows the form filled with the given values; on OK the values are replaced by what was
        /// typed and true is returned, on cancel they stay as they were.
        /// </summary>
        public static bool AddSignature(ref string imie, ref string nazwisko, ref string funkcja, ref string tytul)
        {
            using (var form = new NewSignatureForm())
            {
                form.txtImie.Text = imie;
                form.txtNazwisko.Text = nazwisko;
                form.txtFunkcja.Text = funkcja;
                form.txtTytul.Text = tytul;
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                imie = form.txtImie.Text.Trim();
                nazwisko = form.txtNazwisko.Text.Trim();
                funkcja = form.txtFunkcja.Text.Trim();
                tytul = form.txtTytul.Text.Trim();
                return true;
            }
        }
    }
}
