/*
 * Shows a borderless dialog that describes one template and offers actions on it from a gallery.
 * The constructor fills the description panel through LoadData, and LoadData runs again after the
 * template's metadata is edited. galleryControlGallery1_ItemClick chooses an action by each
 * gallery item's Value string, from "0" to "4". The handlers that change the template set
 * IsModified. Creating a template from this one raises AddTemplateClick, and deleting it raises
 * DeleteTemplateClick. The form has no title bar, so it is moved by dragging its background panel
 * through Win32 messages.
 */
using Solmeren.Common.Extensions;
using Solmeren.WindowsForms.Splash;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using LegislatorWord.Common.Configuration;
using LegislatorWord.Configuration;
using LegislatorWord.Templates;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Editor.Word.Forms
{
    internal partial class MagicTemplateForm : XtraForm
    {
        #region PInvoke

        /// <summary>
        /// Used only by shadowPanel_MouseDown to send the fake caption click that makes Windows
        /// start moving the form.
        /// </summary>
        [DllImportAttribute("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Called before SendMessage so the panel gives up the mouse capture it took on the button
        /// press, which lets the window manager take over the drag.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern bool ReleaseCapture();

        #endregion PInvoke

        #region Consts

        /// <summary>
        /// Win32 message for a left button press in the non-client area; paired with HT_CAPTION it
        /// tells the window that its caption was pressed.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        #endregion Consts

        #region Events

        /// <summary>
        /// Raised after the template file is deleted, with the template shown in this form, and
        /// only when a handler is attached.
        /// </summary>
        public event Controls.LegislatorTemplateInfoClickHandler DeleteTemplateClick;

        /// <summary>
        /// Raised after a new template has been created from this one and saved, with that new
        /// template's info.
        /// </summary>
        public event Controls.LegislatorTemplateInfoClickHandler AddTemplateClick;

        #endregion Events

        #region Characteristic

        /// <summary>
        /// Parent
        /// </summary>
        private MagicMainForm parent;

        /// <summary>
        /// Template
        /// </summary>
        private LegislatorTemplateInfo template;

        /// <summary>
        /// Skin color
        /// </summary>
        private Color SkinColor;

        /// <summary>
        /// WordController
        /// </summary>
        private IWordControllerSingleton WordController;

        /// <summary>
        /// Taken from WordController in the constructor; supplies the Yes/No confirmations before
        /// the create, edit and delete actions.
        /// </summary>
        private IMessageBoxControllerSingleton MessageBoxController;

        /// <summary>
        /// Czy modyfikowano zawartość okna
        /// </summary>
        public bool IsModified { get; private set; }

        #endregion Characteristic

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        /// <param name="template"></param>
        /// <param name="parent"></param>
        public MagicTemplateForm(LegislatorTemplateInfo template, MagicMainForm parent)
        {
            // Must run before LoadData, which fills pnlMain and sets the gallery items and the
            // checkbox built here.
            InitializeComponent();

            WordController = DependencyInjectionController.Instance.GetInstance<IWordControllerSingleton>();
            MessageBoxController = WordController.MessageBoxController;

            this.parent = parent;
            IsModified = false;

            // cbFavourite.Checked is set inside LoadData while the form is not yet visible, so
            // cbFavorite_CheckedChanged fires without saving anything.
            LoadData(template);
        }

        private void MagicTemplateForm_Load(object sender, EventArgs e)
        {
            // The hover handlers use SkinColor, so it keeps its default value until Load has run.
            SkinColor = this.GetControlSkinColor();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;

                // ORs one extra class-style bit into the window class that the base form creates.
                param.ClassStyle = param.ClassStyle | 0x00020000;
                return param;
            }
        }

        /// <summary>
        /// Ładuje dane na formatkę
        /// </summary>
        /// <param name="template"></param>
        private void LoadData(LegislatorTemplateInfo template)
        {
            this.template = template;
            // Clearing first lets LoadData run again after a metadata edit without doubling the
            // labels.
            pnlMain.Controls.Clear();

            // The two trailing new lines add blank space under the name; MinimumSize keeps the
            // label close to the column's width, e.g. 466 - 20 = 446 pixels.
            var lblTemplateName = new Label { Text = template.Name + Environment.NewLine + Environment.NewLine, AutoSize = true, Font = new Font(this.Font.FontFamily, 14, FontStyle.Regular), ForeColor = Color.SteelBlue, MinimumSize = new Size(pnlMain.Width - 20, 10) };
            pnlMain.Controls.Add(lblTemplateName);

            // Each section below adds a bold heading label and a value label, and is left out when
            // its field is empty, so the panel shows only the data the template has.
            if (template.Type.IsNotNullOrEmpty())
            {
                var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = "Typ dokumentu: ", Font = new Font(this.Font.FontFamily, 9, FontStyle.Bold) };
                pnlMain.Controls.Add(label);

                label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = template.Type + Environment.NewLine + " ", Font = new Font(this.Font.FontFamily, 9) };
                pnlMain.Controls.Add(label);
            }

            if (template.ShortDescription.IsNotNullOrEmpty())
            {
                var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = "Opis (krótka charakterystyka szablonu):" + Environment.NewLine, Font = new Font(this.Font.FontFamily, 9, FontStyle.Bold) };
                pnlMain.Controls.Add(label);

                label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = template.ShortDescription + Environment.NewLine + " ", Font = new Font(label.Font.FontFamily, 9) };
                pnlMain.Controls.Add(label);
            }

            if (template.Category.IsNotNullOrEmpty())
            {
                var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = "Kategoria (wg typu jednostki):" + Environment.NewLine, Font = new Font(this.Font.FontFamily, 9, FontStyle.Bold) };
                pnlMain.Controls.Add(label);

                // Splits on both ';' and ',' and skips empty pieces, so "A;B,,C" becomes three
                // lines: " - A", " - B" and " - C".
                var array = template.Category.Split(';', ',');
                var categories = "";
                foreach (string category in array)
                {
                    if (category.IsNotNullOrEmpty())
                    {
                        categories += " - " + category + Environment.NewLine;
                    }
                }
                label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = categories + Environment.NewLine + " ", Font = new Font(label.Font.FontFamily, 9) };
                pnlMain.Controls.Add(label);
            }

            if (template.Description.IsNotNullOrEmpty())
            {
                var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = "Informacje dodatkowe: " + Environment.NewLine, Font = new Font(this.Font.FontFamily, 9, FontStyle.Bold) };
                pnlMain.Controls.Add(label);

                label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = template.Description + Environment.NewLine + " ", Font = new Font(label.Font.FontFamily, 9) };
                pnlMain.Controls.Add(label);
            }
            // Read here rather than from SkinColor, which is still unset when the constructor
            // calls LoadData; the author and dates are drawn in this lighter shade.
            Color lightColor = this.GetControlSkinColor().Light2();

            if (template.Author.IsNotNullOrEmpty())
            {
                var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = "Autor(szablon utworzony przez): " + Environment.NewLine, Font = new Font(this.Font.FontFamily, 8, FontStyle.Bold), ForeColor = lightColor };
                pnlMain.Controls.Add(label);

                label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = template.Author + Environment.NewLine + " ", Font = new Font(label.Font.FontFamily, 8), ForeColor = lightColor };
                pnlMain.Controls.Add(label);
            }

            // DateTime.MinValue marks a date that was never set, so that line is omitted.
            if (template.CreateDate != DateTime.MinValue)
            {
                var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = "Data utworzenia: " + template.CreateDate.GetDateName(), Font = new Font(this.Font.FontFamily, 8, FontStyle.Italic), ForeColor = lightColor };
                pnlMain.Controls.Add(label);
            }

            if (template.ModifiedDate != DateTime.MinValue)
            {
                var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = "Data ost. modyfik.: " + template.ModifiedDate.GetDateName(), Font = new Font(this.Font.FontFamily, 8, FontStyle.Italic), ForeColor = lightColor };
                pnlMain.Controls.Add(label);
            }

            if (template.ModifiedBy.IsNotNullOrEmpty())
            {
                var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = "Zmodyfikowany przez: " + template.ModifiedBy, Font = new Font(this.Font.FontFamily, 8, FontStyle.Italic), ForeColor = lightColor };
                pnlMain.Controls.Add(label);
            }

            if (template.Predefined)
            {
                var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right, Text = Environment.NewLine + "Szablon predefiniowany" + Environment.NewLine, Font = new Font(this.Font.FontFamily, 9, FontStyle.Regular), ForeColor = Color.SteelBlue };
                pnlMain.Controls.Add(label);
            }

            // Switches every existing row style to AutoSize so each row takes its label's height.
            pnlMain.RowStyles.Cast<RowStyle>().Each(x => x.SizeType = SizeType.AutoSize);

            try
            {
                // Any exception from setting the preview image location is shown as a message box,
                // and loading goes on.
                pictureBox1.ImageLocation = template.ImageFileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Content editing ("2"), removal ("3") and metadata editing ("4") are enabled for
            // templates that are not predefined, or when CurrentUserIsTemplateManager returns
            // true.
            galleryControl.Gallery.GetItemByValue("2").Enabled = (!template.Predefined || CurrentUserIsTemplateManager());
            galleryControl.Gallery.GetItemByValue("3").Enabled = (!template.Predefined || CurrentUserIsTemplateManager());
            galleryControl.Gallery.GetItemByValue("4").Enabled = (!template.Predefined || CurrentUserIsTemplateManager());

            // When this runs again after a metadata edit, the form is visible, so a change of
            // value here fires the favourite handler and saves once more.
            cbFavourite.Checked = template.Favourite;
        }

        /// <summary>
        /// Compares the lower-cased Windows user name with two fixed account names.
        /// </summary>
        private bool CurrentUserIsTemplateManager()
        {
            try
            {
                return Environment.UserName.ToLower() == "template.manager1" ||
                                    Environment.UserName.ToLower() == "template.manager2";
            }
            catch
            {
            }
            // Any exception while reading the user name counts as not a manager.
            return false;
        }

        /// <summary>
        /// Closes the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// MouseEnter, MouseHover and MouseMove all set the same lighter skin colour, which keeps
        /// the close icon highlighted while the pointer stays over it; MouseLeave clears it.
        /// </summary>
        private void img_MouseEnter(object sender, EventArgs e)
        {
            (sender as Control).BackColor = SkinColor.Light();
        }

        private void img_MouseHover(object sender, EventArgs e)
        {
            (sender as Control).BackColor = SkinColor.Light();
        }

        private void img_MouseLeave(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.Transparent;
        }

        private void img_MouseMove(object sender, MouseEventArgs e)
        {
            (sender as Control).BackColor = SkinColor.Light();
        }

        /// <summary>
        /// Only the left button starts a drag; other buttons do nothing.
        /// </summary>
        private void shadowPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                // Sending a caption press to the form's own handle lets Windows move the
                // borderless window as if its title bar were dragged.
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void galleryControlGallery1_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
            // Values come from the gallery items set in the designer. Captions follow the item
            // order, so "Edit template data" is 4 and "Remove template" is 3.
            if (e.Item.Value.ToInt() == 0) //Create Document
            {
                string documentFilePath = WordController.CreateWordDocumentFromTemplate(template.GetFilePath(), template.Id, true, false, this);

                // The form closes and the main window is minimized only when the document file
                // exists; otherwise the dialog stays open.
                if (documentFilePath.FileExists())
                {
                    this.MainForm().WindowState = FormWindowState.Minimized;
                    this.Close();
                }
            }
            else if (e.Item.Value.ToInt() == 1) //Create New Template from current
            {
                // Answering Yes always closes the form and minimizes the main window, even when no
                // template file was produced.
                if (MessageBoxController.ShowQuestion("Czy na pewno chcesz utworzyć nowy szablon na podstawie tego szablonu?") == DialogResult.Yes)
                {
                    XElement templateXml;
                    string fileName = WordController.CreateWordTemplateFrom(template.GetFilePath(), out templateXml, this);

                    if (fileName.FileExists())
                    {
                        // The new template's info is read from the XML returned by
                        // CreateWordTemplateFrom, saved, and passed to AddTemplateClick before the
                        // file is opened.
                        LegislatorTemplateInfo ti = new LegislatorTemplateInfo().LoadXml(templateXml);
                        Magic.TemplateClass.SaveTemplate(ti);

                        if (AddTemplateClick.IsNotNull())
                        {
                            AddTemplateClick(this, new Controls.LegislatorTemplateInfoClickEventArgs(ti));
                        }

                        System.Diagnostics.Process.Start(fileName);
                        IsModified = true;
                    }
                    this.MainForm().WindowState = FormWindowState.Minimized;
                    this.Close();
                }
            }
            else if (e.Item.Value.ToInt() == 2) //Edit Template Document
            {
                if (MessageBoxController.ShowQuestion("Czy na pewno chcesz rozpocząć edycję treści tego szablonu?") == DialogResult.Yes)
                {
                    // Opens the template file with whatever program the shell links to it.
                    System.Diagnostics.Process.Start(template.GetFilePath());
                    this.MainForm().WindowState = FormWindowState.Minimized;
                    this.Close();
                }
            }
            else if (e.Item.Value.ToInt() == 3) //Remove Template
            {
                // Only Yes proceeds; No and Cancel leave the form open and the template untouched.
                if (MessageBoxController.ShowQuestionWithCancel("Czy na pewno chcesz usunąć szablon?") == DialogResult.Yes)
                {
                    // The file is deleted first, then listeners are told, and last the template's
                    // entry is removed through DeleteTemplateFromXml by its path.
                    template.GetFilePath().FileDelete();

                    if (DeleteTemplateClick.IsNotNull())
                    {
                        DeleteTemplateClick(this, new Controls.LegislatorTemplateInfoClickEventArgs(template));
                    }

                    WordController.DeleteTemplateFromXml(template.GetFilePath());
                    IsModified = true;
                    this.Close();
                }
            }
            else if (e.Item.Value.ToInt() == 4) //Edit Template Info
            {
                // The metadata form is disposed when the block ends, whether the dialog was
                // accepted or not.
                using (var form = new MagicTemplateMetadataForm())
                {
                    form.LoadTemplateInfo(template);

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            WaitForm.Show("Zapisywanie ustawień szablonu");
                            // The saved info replaces this form's template, and LoadData redraws
                            // the panel and recomputes which gallery items are enabled.
                            template = form.SaveTemplateInfo();
                            LoadData(template);
                        }
                        finally
                        {
                            // Runs even if saving throws. In that case the exception skips the
                            // next line, and IsModified keeps its value.
                            WaitForm.Hide();
                        }
                        IsModified = true;
                    }
                }
            }
        }

        /// <summary>
        /// The form has a padding of 1 and this panel fills it, so this one-pixel WhiteSmoke line
        /// draws the dialog's only border.
        /// </summary>
        private void shadowPanel_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;

            if (panel.IsNotNull())
            {
                ControlPaint.DrawBorder(e.Graphics, panel.DisplayRectangle, Color.WhiteSmoke, ButtonBorderStyle.Solid);
            }
        }

        private void cbFavorite_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignores changes made while the form is hidden, such as the one LoadData makes
                // from the constructor.
                if (Visible && template.IsNotNull())
                {
                    WaitForm.Show(cbFavourite.Checked ? "Zapisywanie do ulubionych" : "Usuwanie z ulubionych");

                    template.Favourite = cbFavourite.Checked;

                    // The favourite flag is stored twice: once through SetLegislatorInfo, keyed by
                    // the template's file path, and again through SaveTemplate.
                    LegislatorInfo legislatorInfo = new LegislatorInfo
                    {
                        DocxFilePath = template.GetFilePath(),
                        ZipxFilePath = string.Empty,
                        TemplateInfo = template,
                        IsTemplate = true,
                        TemplateId = template.Id
                    };

                    using (var controller = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController))
                    {
                        controller.SetLegislatorInfo(legislatorInfo.DocxFilePath, legislatorInfo);
                    }

                    Magic.TemplateClass.SaveTemplate(template);

                    IsModified = true;
                }
            }
            finally
            {
                // Runs on every change, including those ignored by the Visible check above.
                WaitForm.Hide();
            }
        }
    }
}
