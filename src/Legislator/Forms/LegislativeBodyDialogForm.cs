/*
 * Fills one row per field from a LegislativeBodyData when the form is built. The fields are
 * written back only when ApplyTo is called, so a dialog closed without that call leaves the data
 * unchanged.
 */
using DevExpress.XtraEditors;
using Legislator.Configuration.Models;

namespace Legislator.Forms
{
    /// <summary>
    /// The names of a legislative body, its flags and the text of its footnote.
    /// </summary>
    public class LegislativeBodyDialogForm : DialogFormBase
    {
        private readonly TextEdit nominative;
        private readonly TextEdit genitive;
        private readonly CheckEdit isDefault;
        private readonly CheckEdit belongsToUs;
        private readonly MemoEdit footnote;

        public LegislativeBodyDialogForm(LegislativeBodyData data)
        {
            Text = "Organ wydający";
            // AddRow returns the control it placed, which is how each field is kept for ApplyTo.
            nominative = AddRow("Nazwa:", new TextEdit { Text = data.NameNominative });
            genitive = AddRow("Nazwa w dopełniaczu:", new TextEdit { Text = data.NameGenitive });
            isDefault = AddRow(null, new CheckEdit { Text = "Czy domyślny", Checked = data.IsDefault });
            belongsToUs = AddRow(null, new CheckEdit { Text = "Organ wewnętrzny", Checked = data.IsBelongToUs });
            footnote = AddRow("Treść przypisu:", new MemoEdit { Height = 60, Text = data.FootnoteText });
        }

        /// <summary>
        /// Reads the typed name without changing the data, so a caller can inspect it before
        /// deciding to call ApplyTo.
        /// </summary>
        public string NameNominative => nominative.Text;

        /// <summary>
        /// Writes what was typed into the body's data.
        /// </summary>
        public LegislativeBodyData ApplyTo(LegislativeBodyData data)
        {
            data.NameNominative = nominative.Text;
            data.NameGenitive = genitive.Text;
            data.IsDefault = isDefault.Checked;
            data.IsBelongToUs = belongsToUs.Checked;
            // The footnote is replaced by a new FootnoteTextData holding only the typed text,
            // rather than changed in place.
            data.Footnote = new FootnoteTextData { Value = footnote.Text };
            return data;
        }
    }
}
