/*
 * Edits one content control's name, symbol, flags, number and empty-field text, and keeps a
 * read-only system tag in step with them. The constructor loads the given properties. Its order
 * matters: the base symbol and originalTag must be in place before the number box is filled. Every
 * symbol, number and checkbox change calls SetNewTag, which asks WordMain to rebuild the tag. The
 * number handler rewrites the symbol, and that change in turn rebuilds the tag. On OK, Validate
 * checks the symbol's format, the number, and clashes with symbols already in the document before
 * a new properties object is built.
 */
using LegislatorWord.DocTree;
using LegislatorWord.Document.Main;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LegislatorWord.Document.UserControlsAndForms.Forms
{
    /// <summary>
    /// Dialog that edits one content control's properties. It returns a new
    /// IContentControlProperties on OK, or null on cancel.
    /// </summary>
    public class frmContentControlProperties : Form
    {
        /// <summary>
        /// Set only when validation passes; GetContentControlProperties returns it only on an OK
        /// result.
        /// </summary>
        private IContentControlProperties attProps;
        /// <summary>
        /// Symbols already used in the document. Validate rejects an exact match, and an empty list
        /// skips the duplicate check.
        /// </summary>
        private List<string> _documentFieldsSymbols = new List<string>();
        /// <summary>
        /// Passed on to the tag builder along with the other field values.
        /// </summary>
        bool predefined = false;

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox chkRequired;
        private CheckBox chkCop;
        private Label label1;
        private Label label2;
        private TextBox txtName;
        private TextBox txtSymbol;
        private Label lblPredefined;
        private Label label3;
        private TextBox txtEmptyTextDesc;
        private Label label4;
        private Label lblMultiply;
        private TextBox txtNr;
        private Label label5;
        private TextBox txtTag;

        public frmContentControlProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigning to the controls fires their change handlers. Each checkbox and symbol change
        /// rebuilds txtTag before originalTag is set, so the stored OriginalTag is written into
        /// txtTag afterwards to restore it.
        /// </summary>
        public frmContentControlProperties(IContentControlProperties props, List<string> documentFieldsSymbols) : this()
        {
            _documentFieldsSymbols = documentFieldsSymbols;
            if (props != null)
            {
                chkRequired.Checked = props.Required;
                chkCop.Checked = props.Copy;
                txtName.Text = props.Title;
                txtSymbol.Text = props.Symbol;
                // A predefined field's symbol cannot be edited by hand, but txtNr_TextChanged can
                // still rewrite it for numbered fields.
                txtSymbol.Enabled = !props.PredefindField;
                lblPredefined.Visible = props.PredefindField;
                txtEmptyTextDesc.Text = props.EmptyTextDescription;
                // The visibility of txtNr decides whether Validate, SetNewTag and btnOK_Click
                // treat the field as numbered.
                txtNr.Visible = lblMultiply.Visible = props.Mulitply;
                _SymbolWithoutNr = props.SymbolWithoutNr;
                txtTag.Text = props.OriginalTag;
                originalTag = props.OriginalTag;
                predefined = props.PredefindField;
                if (props.Mulitply)
                {
                    // This runs last on purpose. Setting txtNr fires txtNr_TextChanged, which
                    // rewrites the symbol as "nr_base" and rebuilds the tag with originalTag
                    // already known.
                    txtNr.Text = props.Nr.ToString();
                }
            }
        }

        /// <summary>
        /// DialogResult is set only after validation passes, so a failed check leaves the dialog
        /// open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Validate())
            {
                // Validate has already confirmed that a visible txtNr holds a positive short, so
                // the conversion below cannot fail.
                attProps = new ContentControlProperties();
                attProps.Required = chkRequired.Checked;
                attProps.Copy = chkCop.Checked;
                attProps.Title = txtName.Text;
                attProps.Symbol = txtSymbol.Text;
                attProps.EmptyTextDescription = txtEmptyTextDesc.Text;
                // A hidden number field is stored as 0, the same value SetNewTag uses.
                attProps.Nr = txtNr.Visible == false ? 0 : Convert.ToInt16(txtNr.Text);
                attProps.Tag = txtTag.Text;
                // Setting DialogResult on a modal form ends ShowDialog; the caller then reads
                // attProps.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Checks run in order and the first failure shows a message box. The pattern accepts an
        /// empty symbol unless the field is copied.
        /// </summary>
        private bool Validate()
        {
            if (chkCop.Checked && String.IsNullOrWhiteSpace(txtSymbol.Text))
            {
                SetErrorText("Jeśli pole ma być kopiowane, musisz podać symbol pola");
                return false;
            }
            short nrValue;
            // Zero, negatives, non-numbers and values over 32767 all fail. For example, "40000"
            // does not parse as a short.
            if (txtNr.Visible && (!short.TryParse(txtNr.Text, out nrValue) || nrValue <= 0))
            {
                SetErrorText("Określ numer atrybutu");
                return false;
            }

            // The pattern accepts only ASCII letters, digits and underscore: "symbol_1" passes,
            // while "nazwa-1" and "źródło" fail.
            Regex rgx = new Regex("^[a-zA-Z0-9_]*$");
            if (!rgx.IsMatch(txtSymbol.Text))
            {
                SetErrorText("Symbol może zawierać tylko litery, cyfry i znak podkreślenia, np: symbol_1");
                return false;
            }

            // The candidate symbol is the same on every pass; only the element it is compared with
            // changes.
            foreach (string sym in _documentFieldsSymbols)
            {
                // For numbered fields the candidate is rebuilt from txtNr and the base symbol: Nr
                // "2" with base "x" gives "2_x". The comparison with existing symbols is exact and
                // case-sensitive.
                string symbol = txtNr.Visible ? txtNr.Text + "_" + _SymbolWithoutNr : txtSymbol.Text;
                if (sym == symbol)
                {
                    SetErrorText("Pole o podanym symbolu istnieje już w dokumencie!");
                    return false;
                }
            }
            return true;
        }

        private void SetErrorText(string txt)
        {
            MessageBox.Show(txt, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Returns null when the user cancels or closes the dialog.
        /// </summary>
        public static IContentControlProperties GetContentControlProperties(IContentControlProperties props, List<string> documentFieldsSymbols)
        {
            using (frmContentControlProperties frPro = new frmContentControlProperties(props, documentFieldsSymbols))
            {
                // btnCancel and the window's close box both leave a result other than OK, so null
                // is returned.
                frPro.ShowDialog();

                if (frPro.DialogResult == DialogResult.OK)
                    return frPro.attProps;

                return null;
            }
        }

        private void txtNr_TextChanged(object sender, EventArgs e)
        {
            short nr;
            // Only a positive value that parses as a short rewrites the symbol. Other input leaves
            // the current symbol unchanged.
            if (short.TryParse(txtNr.Text, out nr) && nr > 0)
            {
                // With base "adres", a number of "3" gives "3_adres". The assignment fires
                // txtSymbol_TextChanged, so the tag is rebuilt as well.
                txtSymbol.Text = txtNr.Text + "_" + _SymbolWithoutNr;
            }
        }

        /// <summary>
        /// The symbol of a numbered field without its number prefix. It is set once by the
        /// constructor and stays "" otherwise.
        /// </summary>
        private string _SymbolWithoutNr = "";
        /// <summary>
        /// The tag the field started with. SetNewTag always builds from this value, not from the
        /// current txtTag text.
        /// </summary>
        private string originalTag = "";
        /// <summary>
        /// A symbol is suggested only while the symbol box is empty. Spaces become underscores and
        /// the listed Polish letters lose their diacritics, so "Nazwa źródła" becomes
        /// "Nazwa_zrodla". Letters not in the list stay as typed and then fail the symbol pattern.
        /// </summary>
        private void txtName_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtSymbol.Text))
            {
                string tekst = txtName.Text;
                if (!String.IsNullOrWhiteSpace(tekst))
                {
                    // Spaces are replaced first, so each letter rule below only meets the name's
                    // own letters.
                    string sym = tekst.Replace(" ", "_");
                    sym = sym.Replace("ą", "a");
                    sym = sym.Replace("ę", "e");
                    sym = sym.Replace("ó", "o");
                    sym = sym.Replace("ś", "s");
                    sym = sym.Replace("ł", "l");
                    sym = sym.Replace("ż", "z");
                    sym = sym.Replace("ź", "z");
                    sym = sym.Replace("ć", "c");

                    sym = sym.Replace("Ą", "A");
                    sym = sym.Replace("Ę", "E");
                    sym = sym.Replace("Ó", "O");
                    sym = sym.Replace("Ś", "S");
                    sym = sym.Replace("Ł", "L");
                    sym = sym.Replace("Ż", "Z");
                    sym = sym.Replace("Ź", "Z");
                    sym = sym.Replace("Ć", "C");

                    // Filling the symbol fires txtSymbol_TextChanged, which rebuilds the tag.
                    txtSymbol.Text = sym;
                }
            }
        }

        private void txtSymbol_TextChanged(object sender, EventArgs e)
        {
            SetNewTag();
        }

        /// <summary>
        /// Any change to the symbol, number, required flag or copy flag rebuilds the read-only
        /// system tag from originalTag.
        /// </summary>
        private void SetNewTag()
        {
            short nr = 0;
            // An unparseable number leaves the tag as it is, while 0 or a negative number that
            // parses is still passed on. A hidden number box sends 0.
            if (txtNr.Visible && !short.TryParse(txtNr.Text, out nr))
                return;
            txtTag.Text = Main.WordMain.GetNewTagOfContentControl(originalTag, nr, predefined, txtSymbol.Text, chkCop.Checked, chkRequired.Checked);
        }

        private void chkRequired_CheckedChanged(object sender, EventArgs e)
        {
            SetNewTag();
        }

        private void chkCop_CheckedChanged(object sender, EventArgs e)
        {
            SetNewTag();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Unlike btnCancel, btnOK has no DialogResult here, so only btnOK_Click can close the
        /// dialog with OK. The Leave, TextChanged and CheckedChanged handlers are wired below.
        /// </summary>
        private void InitializeComponent()
        {
            btnOK = new Button();
            btnCancel = new Button();
            chkRequired = new CheckBox();
            chkCop = new CheckBox();
            label1 = new Label();
            label2 = new Label();
            txtName = new TextBox();
            txtSymbol = new TextBox();
            lblPredefined = new Label();
            label3 = new Label();
            txtEmptyTextDesc = new TextBox();
            label4 = new Label();
            lblMultiply = new Label();
            txtNr = new TextBox();
            label5 = new Label();
            txtTag = new TextBox();
            SuspendLayout();
            //
            // btnOK
            //
            btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnOK.Location = new Point(332, 276);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            //
            // btnCancel
            //
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(412, 276);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Anuluj";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // chkRequired
            //
            chkRequired.AutoSize = true;
            chkRequired.Location = new Point(13, 173);
            chkRequired.Name = "chkRequired";
            chkRequired.Size = new Size(100, 17);
            chkRequired.TabIndex = 3;
            chkRequired.Text = "pole wymagane";
            chkRequired.UseVisualStyleBackColor = true;
            chkRequired.CheckedChanged += chkRequired_CheckedChanged;
            //
            // chkCop
            //
            chkCop.AutoSize = true;
            chkCop.Location = new Point(13, 196);
            chkCop.Name = "chkCop";
            chkCop.Size = new Size(101, 17);
            chkCop.TabIndex = 4;
            chkCop.Text = "pole kopiowane";
            chkCop.UseVisualStyleBackColor = true;
            chkCop.CheckedChanged += chkCop_CheckedChanged;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(13, 13);
            label1.Name = "label1";
            label1.Size = new Size(66, 13);
            label1.TabIndex = 5;
            label1.Text = "Nazwa pola:";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(13, 40);
            label2.Name = "label2";
            label2.Size = new Size(67, 13);
            label2.TabIndex = 6;
            label2.Text = "Symbol pola:";
            //
            // txtName
            //
            txtName.Location = new Point(86, 13);
            txtName.Name = "txtName";
            txtName.Size = new Size(243, 20);
            txtName.TabIndex = 7;
            txtName.Leave += txtName_Leave;
            //
            // txtSymbol
            //
            txtSymbol.Location = new Point(86, 38);
            txtSymbol.Name = "txtSymbol";
            txtSymbol.Size = new Size(243, 20);
            txtSymbol.TabIndex = 8;
            txtSymbol.TextChanged += txtSymbol_TextChanged;
            //
            // lblPredefined
            //
            lblPredefined.AutoSize = true;
            lblPredefined.Location = new Point(329, 41);
            lblPredefined.Name = "lblPredefined";
            lblPredefined.Size = new Size(99, 13);
            lblPredefined.TabIndex = 9;
            lblPredefined.Text = "- atrybut systemowy";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 7.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label3.Location = new Point(83, 61);
            label3.Name = "label3";
            label3.Size = new Size(358, 13);
            label3.TabIndex = 10;
            label3.Text = "(może składać się tylko z liter, cyfr i znaku podkreślenia, np. 1_reprezentant)";
            //
            // txtEmptyTextDesc
            //
            txtEmptyTextDesc.Location = new Point(196, 133);
            txtEmptyTextDesc.Name = "txtEmptyTextDesc";
            txtEmptyTextDesc.Size = new Size(286, 20);
            txtEmptyTextDesc.TabIndex = 12;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new Point(13, 136);
            label4.Name = "label4";
            label4.Size = new Size(177, 13);
            label4.TabIndex = 11;
            label4.Text = "Tekst wyświetlany dla pustego pola:";
            //
            // lblMultiply
            //
            lblMultiply.AutoSize = true;
            lblMultiply.Location = new Point(13, 96);
            lblMultiply.Name = "lblMultiply";
            lblMultiply.Size = new Size(262, 13);
            lblMultiply.TabIndex = 13;
            lblMultiply.Text = "Atrybut systemowy wielokrotny. Określ numer atrybutu:";
            //
            // txtNr
            //
            txtNr.Location = new Point(293, 93);
            txtNr.Name = "txtNr";
            txtNr.Size = new Size(81, 20);
            txtNr.TabIndex = 14;
            txtNr.TextChanged += txtNr_TextChanged;
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Location = new Point(13, 236);
            label5.Name = "label5";
            label5.Size = new Size(98, 13);
            label5.TabIndex = 15;
            label5.Text = "Symbol systemowy:";
            //
            // txtTag
            //
            txtTag.Location = new Point(117, 233);
            txtTag.Name = "txtTag";
            txtTag.ReadOnly = true;
            txtTag.Size = new Size(365, 20);
            txtTag.TabIndex = 16;
            //
            // frmContentControlProperties
            //
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(494, 308);
            Controls.Add(txtTag);
            Controls.Add(label5);
            Controls.Add(txtNr);
            Controls.Add(lblMultiply);
            Controls.Add(txtEmptyTextDesc);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(lblPredefined);
            Controls.Add(txtSymbol);
            Controls.Add(txtName);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(chkCop);
            Controls.Add(chkRequired);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmContentControlProperties";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Właściwości pola";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
