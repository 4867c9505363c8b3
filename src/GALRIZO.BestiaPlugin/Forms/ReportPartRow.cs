/*
 * Builds the group box of one creator part with a generate checkbox, a title box, an output-kind
 * combo and, when one is given, the part's options panel below them. The combo's item index
 * doubles as the numeric GenerateOutputKind value, which Kind casts back.
 */
using System.Drawing;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.Forms
{
    /// <summary>
    /// Wiersz kreatora: czy generować część, jej tytuł, gdzie ją umieścić (paragraf, załącznik,
    /// załącznik Excel) i panel opcji części. Część bez danych jest wyłączona.
    /// </summary>
    internal class ReportPartRow : GroupBox
    {
        public readonly CheckBox Generate = new CheckBox { AutoSize = true, Location = new Point(8, 18) };
        public readonly TextBox Title = new TextBox { Location = new Point(8, 42), Width = 300 };
        public readonly ComboBox OutputKind = new ComboBox { Location = new Point(316, 42), Width = 170, DropDownStyle = ComboBoxStyle.DropDownList };

        public ReportPartRow(string description, bool hasData, string title, GenerateOutputKind kind, bool excelAllowed, Control options)
        {
            Text = description;
            Width = 520;
            // Without data the whole group is disabled and left unchecked.
            Generate.Text = hasData ? "Generuj" : "Generuj (brak danych w pliku)";
            Generate.Checked = hasData;
            Enabled = hasData;
            Title.Text = title;
            OutputKind.Items.AddRange(excelAllowed ? new object[] { "Paragraf", "Załącznik", "Załącznik Excel" } : new object[] { "Paragraf", "Załącznik" });
            // The index is taken as the enum's numeric value. When Excel is not offered, a stored
            // Excel kind falls back to Attachment.
            OutputKind.SelectedIndex = kind == GenerateOutputKind.BinaryAtachmentExcel && !excelAllowed ? (int)GenerateOutputKind.Attachment : (int)kind;
            Controls.AddRange(new Control[] { Generate, Title, OutputKind });
            Height = 74;
            if (options != null)
            {
                options.Location = new Point(8, 70);
                Controls.Add(options);
                // The box grows by the panel's height plus a 4-pixel gap. A 100-pixel panel gives
                // a height of 74 + 100 + 4 = 178.
                Height += options.Height + 4;
            }
        }

        /// <summary>
        /// The selected index is cast straight back to the enum, so the item order must follow the
        /// enum values.
        /// </summary>
        public GenerateOutputKind Kind => (GenerateOutputKind)OutputKind.SelectedIndex;
    }
}
