/*
 * Edits the act's metadata in a modal dialog, seeded from a MarkInfo and from the legislative
 * bodies reported by the API controller. The constructor fills the type and status lists from
 * their enums and merges the known bodies with the package's own. It then lists the document's
 * field attributes as text and preselects the values found in markInfo. btnOK_Click closes with OK
 * only once MissingFields is empty, so after OK the type, date and title are set and the caller
 * reads them back through the typed properties.
 */
using CommonShared.Enumerations;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.Templates;
using Solmeren.Common.LegalActXml.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VELVENEX.Editor.Plugins.Core.API;

namespace LegislatorWord.Document.UserControlsAndForms.Forms
{
    /// <summary>
    /// The act's metadata kept in the package (mark.xml): type, number, date, title, issuing body
    /// and status, filled from the MarkInfo given; the document's field attributes are listed for
    /// reference. OK returns DialogResult.OK only when the type, the date and the title are set;
    /// the caller writes the values back (WordMain.ShowMetadataForm).
    /// </summary>
    public class frmMetadata : Form
    {
        /// <summary>
        /// This list is kept in the same order as cbBody's items, so a combo index maps directly to
        /// a body; LegislativeBody relies on this.
        /// </summary>
        private readonly List<LegislativeBodyInfo> bodies;

        private ComboBox cbType;
        private TextBox txtNumber;
        private DateTimePicker dtDate;
        private TextBox txtTitle;
        private ComboBox cbBody;
        private ComboBox cbStatus;
        private ListBox lstAttributes;
        private Button btnOK;
        private Button btnCancel;

        public frmMetadata(List<IDocGroupAttribute> attributes, MarkInfo markInfo, LegislatorInfo legislatorInfo)
        {
            InitializeComponent();
            LegislatorInfo = legislatorInfo;
            foreach (LegalActType t in Enum.GetValues(typeof(LegalActType)))
            {
                cbType.Items.Add(t);
            }
            foreach (LegalActStatus s in Enum.GetValues(typeof(LegalActStatus)))
            {
                cbStatus.Items.Add(s);
            }
            bodies = new List<LegislativeBodyInfo>();
            // A missing controller or a failing call leaves the list empty instead of stopping the
            // dialog, and the package's own bodies are still added below.
            try
            {
                var controller = LegislatorInfoController.ApiController;
                if (controller != null)
                {
                    bodies.AddRange(controller.GetLegislativeBodies() ?? new LegislativeBodyInfo[0]);
                }
            }
            catch { }
            if (markInfo != null)
            {
                // Bodies from the package that the API did not report are matched by nominative
                // name and put at the front, so the current body stays selectable. Each Insert(0)
                // puts the later body first: package bodies A then B give B, A, followed by the
                // API's list.
                foreach (var b in markInfo.FullTitle.LegislativeBodies)
                {
                    if (!bodies.Any(x => x.NameNominative == b.NameNominative))
                    {
                        bodies.Insert(0, b);
                    }
                }
            }
            foreach (var b in bodies)
            {
                cbBody.Items.Add(b.NameNominative);
            }
            if (attributes != null)
            {
                foreach (var a in attributes)
                {
                    // The value found in the document wins over the template's value, and a
                    // missing name falls back to the symbol. An attribute with no name and no
                    // values shows as its symbol followed by ": ".
                    string value = a.ValueInDocument ?? a.ValueFromTemplate;
                    lstAttributes.Items.Add((a.Name ?? a.Symbol) + ": " + (value ?? ""));
                }
            }
            if (markInfo != null)
            {
                cbStatus.SelectedItem = markInfo.Status;
                LegalActType type;
                // The stored type is text. A value that does not parse as a LegalActType leaves
                // the type unselected, and MissingFields then reports it.
                if (!string.IsNullOrEmpty(markInfo.FullTitle.Type) && Enum.TryParse(markInfo.FullTitle.Type, out type))
                {
                    cbType.SelectedItem = type;
                }
                txtNumber.Text = markInfo.FullTitle.Numbers.Count > 0 ? markInfo.FullTitle.Numbers[0].Number : "";
                // Only dates strictly inside the picker's range are shown. Any other date leaves
                // the picker unchecked, so the date counts as missing.
                if (markInfo.FullTitle.Date > dtDate.MinDate && markInfo.FullTitle.Date < dtDate.MaxDate)
                {
                    dtDate.Value = markInfo.FullTitle.Date;
                    dtDate.Checked = true;
                }
                txtTitle.Text = markInfo.FullTitle.Title ?? "";
                if (markInfo.FullTitle.LegislativeBodies.Count > 0)
                {
                    // The body is matched by nominative name. The merge above put every package
                    // body into the list, so the first package body is found.
                    cbBody.SelectedIndex = bodies.FindIndex(x => x.NameNominative == markInfo.FullTitle.LegislativeBodies[0].NameNominative);
                }
            }
        }

        public LegislatorInfo LegislatorInfo { get; private set; }

        public LegalActStatus Status
        {
            // With nothing selected, the status reads as Project.
            get { return cbStatus.SelectedItem is LegalActStatus s ? s : LegalActStatus.Project; }
            set { cbStatus.SelectedItem = value; }
        }

        public LegalActType ActType
        {
            // With nothing selected, this returns the enum's zero value; only MissingFields can
            // tell that case apart from a real choice.
            get { return cbType.SelectedItem is LegalActType t ? t : default(LegalActType); }
            set { cbType.SelectedItem = value; }
        }

        public string Number
        {
            get { return txtNumber.Text.Trim(); }
            set { txtNumber.Text = value ?? ""; }
        }

        public DateTime Date
        {
            // An unchecked picker reads as DateTime.MinValue, and a chosen date is returned
            // without its time part.
            get { return dtDate.Checked ? dtDate.Value.Date : DateTime.MinValue; }
            set
            {
                // This applies the same strict range check as the constructor; an out-of-range
                // value unchecks the picker instead of throwing.
                if (value > dtDate.MinDate && value < dtDate.MaxDate)
                {
                    dtDate.Value = value;
                    dtDate.Checked = true;
                }
                else
                {
                    dtDate.Checked = false;
                }
            }
        }

        public string Title
        {
            get { return txtTitle.Text.Trim(); }
            set { txtTitle.Text = value ?? ""; }
        }

        /// <summary>
        /// The chosen issuing body, or null when none is chosen (the caller then keeps the
        /// package's bodies).
        /// </summary>
        public LegislativeBodyInfo LegislativeBody
        {
            get { return cbBody.SelectedIndex >= 0 && cbBody.SelectedIndex < bodies.Count ? bodies[cbBody.SelectedIndex] : null; }
        }

        /// <summary>
        /// Names of the fields still missing (type, date, title), empty when the data may be saved.
        /// </summary>
        public List<string> MissingFields()
        {
            var missing = new List<string>();
            if (cbType.SelectedItem == null) missing.Add("rodzaj aktu");
            if (!dtDate.Checked) missing.Add("data");
            if (string.IsNullOrWhiteSpace(txtTitle.Text)) missing.Add("tytuł");
            return missing;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var missing = MissingFields();
            if (missing.Count > 0)
            {
                // The dialog stays open and lists what is missing; for example, with only the type
                // chosen it shows "Uzupełnij: data, tytuł.".
                MessageBox.Show(this, "Uzupełnij: " + string.Join(", ", missing) + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Places the label at x 12 and the control at x 130 on the same row, and returns the
        /// control so the caller can cast it back to its own type.
        /// </summary>
        private Control AddRow(string label, Control control, int top)
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, top + 3), AutoSize = true });
            control.Location = new Point(130, top);
            Controls.Add(control);
            return control;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            cbType = (ComboBox)AddRow("Rodzaj aktu:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(340, 21) }, 12);
            txtNumber = (TextBox)AddRow("Numer:", new TextBox { Size = new Size(120, 20) }, 40);
            dtDate = (DateTimePicker)AddRow("Data:", new DateTimePicker { Size = new Size(160, 20), ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short }, 68);
            txtTitle = (TextBox)AddRow("Tytuł:", new TextBox { Size = new Size(340, 48), Multiline = true }, 96);
            cbBody = (ComboBox)AddRow("Organ wydający:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(340, 21) }, 152);
            cbStatus = (ComboBox)AddRow("Status:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(160, 21) }, 180);
            lstAttributes = (ListBox)AddRow("Pola dokumentu:", new ListBox { Size = new Size(340, 80) }, 208);
            btnOK = new Button { Text = "OK", Location = new Point(314, 300), Size = new Size(75, 23) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = "Anuluj", Location = new Point(395, 300), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(484, 335);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Metadane dokumentu";
            Name = "frmMetadata";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
