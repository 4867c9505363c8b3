/*
 * Wraps four editors, each added as a labelled row through the base dialog's AddRow, and exposes
 * their values as properties, so a caller sets the properties, shows the dialog and then reads
 * them back.
 */
using DevExpress.XtraEditors;
using Solmeren.Zipx.Package.Properties.NotesElements;

namespace Legislator.Forms
{
    /// <summary>
    /// One acceptance type of tracked changes: its kind (acceptance or rejection, as AcceptanceTypesData.KindText
    /// names them), the button text, the description and whether a cause must be given.
    /// </summary>
    public class AcceptanceTypeDialogForm : DialogFormBase
    {
        private static readonly UnitTrackingChangeStatus[] Kinds = { UnitTrackingChangeStatus.Accepted, UnitTrackingChangeStatus.Rejected };

        private readonly ComboBoxEdit kind;
        private readonly TextEdit name;
        private readonly MemoEdit description;
        private readonly CheckEdit causeRequired;

        public AcceptanceTypeDialogForm()
        {
            kind = AddRow("Rodzaj:", new ComboBoxEdit());
            // Item order fixes the mapping used by Kind: index 0 stands for Accepted and index 1
            // for Rejected, and a new dialog starts at Accepted.
            kind.Properties.Items.AddRange(new object[] { "Akceptacja", "Odrzucenie" });
            kind.SelectedIndex = 0;
            name = AddRow("Tekst na przycisku:", new TextEdit());
            description = AddRow("Opis:", new MemoEdit { Height = 60 });
            // The check box carries its own text, so its row is added with a null label.
            causeRequired = AddRow(null, new CheckEdit { Text = "Wymagane podanie przyczyny" });
        }

        public UnitTrackingChangeStatus Kind
        {
            // Any index other than 1, including -1 when nothing is selected, reads as Accepted.
            get => kind.SelectedIndex == 1 ? UnitTrackingChangeStatus.Rejected : UnitTrackingChangeStatus.Accepted;
            // Any status other than Rejected selects index 0 and is read back as Accepted.
            set => kind.SelectedIndex = value == UnitTrackingChangeStatus.Rejected ? 1 : 0;
        }

        public string NameText { get => name.Text; set => name.Text = value; }

        public string DescriptionText { get => description.Text; set => description.Text = value; }

        public bool CauseRequired { get => causeRequired.Checked; set => causeRequired.Checked = value; }
    }
}
