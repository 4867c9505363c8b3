/*
 * Shows one validation error of a document node in a fixed modal dialog and passes the fix request
 * to whoever listens. The constructor stores the node and the error and builds the read-only
 * fields. LoadData must then be called to copy the error's values into those fields. ShowForm
 * blocks in ShowDialog until the window closes. The fix button only raises FixButtonClicked with
 * the stored pair, so the dialog stays open until CloseForm is called or "Zamknij" returns Cancel.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Utils;
using LegislatorWord.Document.UserControls.Views;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LegislatorWord.Document.UserControlsAndForms.Forms
{
    /// <summary>
    /// Details of one error of one node (line, element, kind, description, the paragraph's text).
    /// "Popraw" raises FixButtonClicked with the node and the error; the presenter (WordMain)
    /// fixes the error and closes the window through CloseForm.
    /// </summary>
    public class frmError : Form, IErrorFormView
    {
        private readonly ITreeElem<IDocumentElement> node;
        private readonly IErrorObject error;

        private TextBox txtLineNr;
        private TextBox txtElement;
        private TextBox txtErrorType;
        private TextBox txtDescription;
        private TextBox txtParagraphText;
        private Button btnFix;
        private Button btnClose;

        public event EventHandler<EventArgs<ITreeElem<IDocumentElement>, IErrorObject>> FixButtonClicked;

        public frmError(ITreeElem<IDocumentElement> node, IErrorObject error)
        {
            this.node = node;
            this.error = error;
            InitializeComponent();
        }

        public ITreeElem<IDocumentElement> Node { get { return node; } }

        public IErrorObject Error { get { return error; } }

        /// <summary>
        /// These view setters write straight into the text boxes, so they work only after
        /// InitializeComponent has created them.
        /// </summary>
        public string ParagraphText { set { txtParagraphText.Text = value; } }

        public string ErrorType { set { txtErrorType.Text = value; } }

        public string Element { set { txtElement.Text = value; } }

        public string Description { set { txtDescription.Text = value; } }

        public int LineNr { set { txtLineNr.Text = value.ToString(); } }

        public bool FixErrorVisible { set { btnFix.Visible = value; } }

        /// <summary>
        /// Fills the fields from the error and the node: the kind is the Description attribute of
        /// the ErrorType member ("Błąd budowy", …), the text is the node's paragraph in Word. The
        /// fix button shows the error's FixButtonDescription.
        /// </summary>
        public void LoadData()
        {
            LineNr = error.LineNr;
            Element = error.Element;
            Description = error.Description;
            ErrorType = DescriptionOf(error.Type);
            FixErrorVisible = error.FixButtonVisible;
            if (!string.IsNullOrEmpty(error.FixButtonDescription))
            {
                btnFix.Text = error.FixButtonDescription;
            }
            // Reading the paragraph goes through Word, so any exception there is swallowed and the
            // field is left empty instead of the dialog failing.
            string text = null;
            try
            {
                if (node != null && node.Key != null && node.Key.ParagraphTextInWord != null)
                {
                    text = node.Key.ParagraphTextInWord.Text;
                }
            }
            catch { }
            // Word ends a paragraph's text with \r and a table cell's text with \a, and both are
            // trimmed off the end; for example "Art. 1.\r\a" is shown as "Art. 1.".
            ParagraphText = text != null ? text.TrimEnd('\r', '\a') : "";
        }

        public void ShowForm()
        {
            ShowDialog();
        }

        public void CloseForm()
        {
            Close();
        }

        private static string DescriptionOf(ErrorType type)
        {
            // The member's name is used to find its field. A value that is not a single named
            // member has no field and falls back to its name through ToString.
            FieldInfo field = typeof(ErrorType).GetField(type.ToString());
            if (field != null)
            {
                var attrs = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attrs.Length > 0)
                {
                    return attrs[0].Description;
                }
            }
            return type.ToString();
        }

        private void btnFix_Click(object sender, EventArgs e)
        {
            // This only signals the request; closing the window is left to the handler, which
            // calls CloseForm.
            FixButtonClicked?.Invoke(this, new EventArgs<ITreeElem<IDocumentElement>, IErrorObject>(node, error));
        }

        /// <summary>
        /// The label sits at x 12 and the box at x 110 on the same row. A height above 20 makes a
        /// multi-line box with a vertical scroll bar, so the 48-high description row and the
        /// 72-high paragraph row scroll, while the 20-high rows stay single-line.
        /// </summary>
        private TextBox AddField(string label, int top, int height)
        {
            var lbl = new Label { Text = label, Location = new Point(12, top + 3), AutoSize = true };
            var txt = new TextBox
            {
                Location = new Point(110, top),
                Size = new Size(360, height),
                ReadOnly = true,
                Multiline = height > 20,
                ScrollBars = height > 20 ? ScrollBars.Vertical : ScrollBars.None
            };
            Controls.Add(lbl);
            Controls.Add(txt);
            return txt;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            txtLineNr = AddField("Akapit:", 12, 20);
            txtElement = AddField("Element:", 38, 20);
            txtErrorType = AddField("Rodzaj błędu:", 64, 20);
            txtDescription = AddField("Opis:", 90, 48);
            txtParagraphText = AddField("Tekst akapitu:", 144, 72);
            btnFix = new Button { Text = "POPRAW", Location = new Point(314, 228), Size = new Size(75, 23) };
            btnFix.Click += btnFix_Click;
            btnClose = new Button { Text = "Zamknij", Location = new Point(395, 228), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            Controls.Add(btnFix);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            ClientSize = new Size(484, 263);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Błąd";
            Name = "frmError";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
