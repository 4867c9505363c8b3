/*
 * Edits an attachment heading made of a number, a designation, an issuing organ and a date, where
 * the number, organ and date can each be switched off by a checkbox. The checkbox handlers show or
 * hide the matching text boxes and, for the number, shift the rest of the first row left. The
 * getters return empty or null for parts that are switched off. Required fields stay yellow while
 * empty and the control is enabled, and Validate warns and returns false if one of them is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LegislatorWord.Document.Main;


namespace LegislatorWord.Document.UserControlsAndForms.Controls
{
    public partial class AttachmentControl : UserControl
    {
        public AttachmentControl()
        {
            InitializeComponent();
        }

        private void chkWithNr_CheckedChanged(object sender, EventArgs e)
        {
            // AttachmentName reads this label, so it follows the number checkbox.
            label2.Text = chkWithNr.Checked ? "Załącznik nr" : "Załącznik";

            txtNr.Visible = chkWithNr.Checked;
            // Unchecking moves label3 from x 110 to 57 and txtDocType from 135 to 82, which closes
            // the gap left by the hidden txtNr.
            txtNr.Location = new System.Drawing.Point(chkWithNr.Checked ? 74 : 0, txtNr.Location.Y);
            label3.Location = new System.Drawing.Point(chkWithNr.Checked ? 110 : 57, label3.Location.Y);
            txtDocType.Location = new System.Drawing.Point(chkWithNr.Checked ? 135 : 82, txtDocType.Location.Y);
        }

        public string Nr
        {
            // Returns empty while numbering is unchecked, so callers get no stale number; use
            // NrValue for the raw text.
            get { return chkWithNr.Checked ? txtNr.Text : ""; }
            set
            {
                txtNr.Text = value;
            }
        }

        public string NrValue
        {
            get { return txtNr.Text; }
        }

        /// <summary>
        /// Oznaczenie załącznika
        /// </summary>
        public string DocType { get { return txtDocType.Text; } set { txtDocType.Text = value; } }

        /// <summary>
        /// Jeżeli nie wybrano organu wydającego tzn że nie chcemy tego pola załącznika
        /// </summary>
        public string OrganWyd
        {
            get
            {
                // Null rather than empty tells callers to leave the organ out.
                return chkOrgan.Checked ? txtOW.Text : null;
            }
            set
            {
                txtOW.Text = value;
                // This runs after txtOW_TextChanged, so its rule wins: assigning "" leaves the box
                // checked, and only null unchecks it and hides txtOW.
                chkOrgan.Checked = value != null;
            }
        }

        /// <summary>
        /// jezeli nie wybrano daty tzn że nie chcemy tego pola załącznika
        /// </summary>
        public string Date
        {
            get
            {
                // The setter strips the same prefix, so assigning "z dnia X" stores "X" and
                // reading gives back "z dnia X".
                return chkDate.Checked ? "z dnia " + txtDate.Text : null;
            }
            set
            {
                if (value != null && value.StartsWith("z dnia "))
                    value = value.Substring("z dnia ".Length);
                txtDate.Text = value;
                // Assigning null unchecks chkDate, which hides the date box and its label.
                chkDate.Checked = value != null;
            }
        }

        /// <summary>
        /// Tylko do odczytu - tekst 'Załącznik' lub 'Załącznik nr'
        /// </summary>
        public string AttachmentName
        {
            get { return label2.Text; }
        }

        private void txtNr_TextChanged(object sender, EventArgs e)
        {
            // Info (yellow) marks a required field that is empty, but only while enabled, so a
            // disabled control shows the plain Window color.
            txtNr.BackColor = (string.IsNullOrWhiteSpace(txtNr.Text) && this.Enabled) ? SystemColors.Info : SystemColors.Window;
        }

        private void txtDocType_TextChanged(object sender, EventArgs e)
        {
            txtDocType.BackColor = (string.IsNullOrWhiteSpace(txtDocType.Text) && this.Enabled) ? SystemColors.Info : SystemColors.Window;
        }

        private void chkOrgan_CheckedChanged(object sender, EventArgs e)
        {
            txtOW.Visible = chkOrgan.Checked;
        }

        private void chkDate_CheckedChanged(object sender, EventArgs e)
        {
            txtDate.Visible = label4.Visible = chkDate.Checked;
        }

        /// <summary>
        /// Walidacja obowiązkowych pól w zależności od wybranych checkboxów
        /// </summary>
        public bool Validate()
        {
            // The number is required only when numbering is checked, and the designation is always
            // required. The organ and date are never checked here.
            if ((chkWithNr.Checked && string.IsNullOrWhiteSpace(txtNr.Text)) || string.IsNullOrWhiteSpace(txtDocType.Text))
            {
                Main.WordMain.ShowWarning("Wszystkie wymagane pola (oznaczone żółtym kolorem) muszą być wypełnione!");
                return false;
            }

            return true;
        }

        private void AttachmentControl_EnabledChanged(object sender, EventArgs e)
        {
            // Enabling or disabling does not raise TextChanged, so both highlights are worked out
            // again here.
            txtNr.BackColor = (string.IsNullOrWhiteSpace(txtNr.Text) && this.Enabled) ? SystemColors.Info : SystemColors.Window;
            txtDocType.BackColor = (string.IsNullOrWhiteSpace(txtDocType.Text) && this.Enabled) ? SystemColors.Info : SystemColors.Window;
        }

        private void txtOW_TextChanged(object sender, EventArgs e)
        {
            // Typing text checks the organ box. Clearing it to whitespace unchecks the box, which
            // also hides txtOW.
            chkOrgan.Checked = !string.IsNullOrWhiteSpace(txtOW.Text);
        }
    }
}
