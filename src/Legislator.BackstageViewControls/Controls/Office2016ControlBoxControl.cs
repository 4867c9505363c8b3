/*
 * Draws the minimize, maximize and close buttons as three picture boxes on a user control for a
 * borderless main form. The images depend on the skin: dark images for the "Office 2016 Dark" and
 * "Office 2016 Black" skins and colourful images otherwise. A hovered button shows its "Selected"
 * image, and leaving it restores the skin image. The form being controlled is found lazily, first
 * as the parent form and then by name among the open forms. The first time the control becomes
 * visible with that form found, it subscribes to the form's SizeChanged event so the maximize
 * image follows the window state. The background colour is sampled from the current ribbon skin,
 * and changes to the global skin reapply both the images and the background.
 */
namespace Legislator.BackstageViewControls.Controls
{
    using Solmeren.Core.UI.Views;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;

    public class Office2016ControlBoxControl : UserControl
    {

        #region Other

        /// <summary>
        /// Set once the main form's SizeChanged handler is attached, which prevents duplicate
        /// subscriptions on later visibility changes.
        /// </summary>
        private bool loaded = false;
        private Form _MainForm = null;

        #endregion Other

        #region MainForm Property

        /// <summary>
        /// The form is cached after it is first found. While none is found, each access searches
        /// again and returns null.
        /// </summary>
        private Form MainForm
        {
            get
            {
                if (_MainForm == null)
                    _MainForm = this.ParentForm;
                if (_MainForm == null)
                    _MainForm = GetMainForm();
                return _MainForm;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// First looks for a form whose lower-cased name is exactly "mainform". If there is none,
        /// it takes any form whose name contains "mainform". In each pass the last match in
        /// OpenForms order wins. For example, given "MainForm" and "MainFormChild", the first pass
        /// picks "MainForm". Any exception is swallowed and the form found so far, or null, is
        /// returned.
        /// </summary>
        private Form GetMainForm()
        {
            Form form = null;

            try
            {
                if (Application.OpenForms.Count > 0)
                {
                    IEnumerable<Form> list = Application.OpenForms.Cast<Form>();
                    foreach (Form f in list)
                    {
                        if (f.Name.ToLower() == "mainform")
                            form = f;
                    }
                    if (!form.IsNotNull())
                    {
                        foreach (Form f in list)
                        {
                            if (f.Name.ToLower().Contains("mainform"))
                                form = f;
                        }
                    }
                }
            }
            catch { }

            return form;
        }

        #endregion Private Methods

        #region Public Members

        public Office2016ControlBoxControl()
        {
            // InitializeComponent must run first because it creates the picture boxes whose events
            // are hooked below. The button images are not set here; they are set once the control
            // becomes visible.
            InitializeComponent();
            SetBackgroundColorBySkin();

            // This is a static event, so every skin change reaches this control and reapplies its
            // images and background.
            UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;

            btnClose.MouseMove += BtnClose_MouseMove;
            btnClose.MouseLeave += BtnClose_MouseLeave;
            btnClose.Click += BtnClose_Click;

            btnMinimize.MouseMove += BtnMinimize_MouseMove;
            btnMinimize.MouseLeave += BtnMinimize_MouseLeave;
            btnMinimize.Click += BtnMinimize_Click;

            btnMaximize.MouseMove += BtnMaximize_MouseMove;
            btnMaximize.MouseLeave += BtnMaximize_MouseLeave;
            btnMaximize.Click += BtnMaximize_Click;

            this.VisibleChanged += Office2016ControlBoxControl_VisibleChanged;
        }

        /// <summary>
        /// Making the control visible can raise VisibleChanged, which performs the one-time hookup
        /// to the main form before the images are refreshed.
        /// </summary>
        public void RefreshControlBox()
        {
            if (!Visible)
                Visible = true;

            SetImagesByStyle();
            SetBackgroundColorBySkin();
            Refresh();
        }

        private void SetBackgroundColorBySkin()
        {
            this.BackColor = GetBackstageViewColor();
        }

        #endregion Public Members

        #region Images

        private void SetImagesByStyle()
        {
            SetCloseImage();
            SetMinimizeImage();
            SetMaximizeImage();
        }

        private void SetCloseImage()
        {
            var style = UserLookAndFeel.Default.SkinName;
            // Skin names are compared exactly, so any other skin name falls to the colourful
            // images.
            if (style == "Office 2016 Dark" || style == "Office 2016 Black")
                btnClose.Image = Properties.Resources.Dark_Close;
            else
                btnClose.Image = Properties.Resources.Colorful_Close;
        }

        private void SetMinimizeImage()
        {
            var style = UserLookAndFeel.Default.SkinName;
            if (style == "Office 2016 Dark" || style == "Office 2016 Black")
                btnMinimize.Image = Properties.Resources.Dark_Minimize;
            else
                btnMinimize.Image = Properties.Resources.Colorful_Minimize;
        }

        /// <summary>
        /// The image follows the form's window state. With no form found, GetFormWindowState
        /// reports Maximized, so the "Maximized" image is shown.
        /// </summary>
        private void SetMaximizeImage()
        {
            var style = UserLookAndFeel.Default.SkinName;
            var state = GetFormWindowState();
            if (state == FormWindowState.Maximized)
            {
                if (style == "Office 2016 Dark" || style == "Office 2016 Black")
                    btnMaximize.Image = Properties.Resources.Dark_Maximized;
                else
                    btnMaximize.Image = Properties.Resources.Colorful_Maximized;
            }
            else
            {
                if (style == "Office 2016 Dark" || style == "Office 2016 Black")
                    btnMaximize.Image = Properties.Resources.Dark_Maximize;
                else
                    btnMaximize.Image = Properties.Resources.Colorful_Maximize;
            }
        }

        #endregion Images

        #region Colors

        /// <summary>
        /// Takes the pixel at (2,2) of the ribbon skin's application-button container image. White
        /// is returned when the element is missing or has no image, or when an exception occurs,
        /// for example if the image is not a Bitmap or is smaller than 3×3.
        /// </summary>
        private Color GetBackstageViewColor()
        {
            try
            {
                Skin skin = RibbonSkins.GetSkin(UserLookAndFeel.Default);
                string name = RibbonSkins.SkinApplicationButtonContainerControl;
                SkinElement element = skin[name];
                if (element != null && element.HasImage)
                {
                    return ((Bitmap)element.Image.Image).GetPixel(2, 2);
                }
            }
            catch { }

            return Color.White;
        }

        #endregion Colors

        #region Events

        private FormWindowState GetFormWindowState()
        {
            if (MainForm.IsNotNull())
            {
                return MainForm.WindowState;
            }
            // With no form found, the state defaults to Maximized.
            return FormWindowState.Maximized;
        }

        private void SetFormWindowState(FormWindowState state)
        {
            // The state is assigned only when it differs, so a repeated click does not set the
            // same state again.
            if (MainForm.IsNotNull() && MainForm.WindowState != state)
                MainForm.WindowState = state;
        }

        /// <summary>
        /// The hookup happens only on a visibility change where the main form can be found. If it
        /// is not found, the next visibility change tries again.
        /// </summary>
        private void Office2016ControlBoxControl_VisibleChanged(object sender, EventArgs e)
        {
            if (!loaded)
            {
                if (MainForm.IsNotNull())
                {
                    MainForm.SizeChanged += Office2016ControlBoxControl_SizeChanged;
                    SetImagesByStyle();
                    loaded = true;
                }
            }
        }

        private void Office2016ControlBoxControl_SizeChanged(object sender, EventArgs e)
        {
            // Reuses the maximize button's leave handler so that any resize, including maximize or
            // restore, redraws the maximize image for the new state.
            BtnMaximize_MouseLeave(sender, e);
        }

        private void BtnMaximize_Click(object sender, EventArgs e)
        {
            // Maximized toggles to Normal, and both Normal and Minimized go to Maximized.
            FormWindowState state = GetFormWindowState();
            if (state == FormWindowState.Maximized)
                SetFormWindowState(FormWindowState.Normal);
            else
                SetFormWindowState(FormWindowState.Maximized);
        }

        private void BtnMaximize_MouseLeave(object sender, EventArgs e)
        {
            SetMaximizeImage();
        }

        private void BtnMaximize_MouseMove(object sender, MouseEventArgs e)
        {
            // The hover image matches the current window state. The Equals check skips reassigning
            // an image that is already shown.
            FormWindowState state = GetFormWindowState();
            if (state == FormWindowState.Maximized)
            {
                if (!this.btnMaximize.Image.Equals(Properties.Resources.Selected_Maximized))
                    this.btnMaximize.Image = Properties.Resources.Selected_Maximized;
            }
            else
            {
                if (!this.btnMaximize.Image.Equals(Properties.Resources.Selected_Maximize))
                    this.btnMaximize.Image = Properties.Resources.Selected_Maximize;
            }
        }

        private void BtnMinimize_Click(object sender, EventArgs e)
        {
            SetFormWindowState(FormWindowState.Minimized);
        }

        private void BtnMinimize_MouseLeave(object sender, EventArgs e)
        {
            SetMinimizeImage();
        }

        private void BtnMinimize_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.btnMinimize.Image.Equals(Properties.Resources.Selected_Minimize))
                this.btnMinimize.Image = Properties.Resources.Selected_Minimize;
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // When the form has MDI child windows, only the backstage view is hidden, through
            // IRibbonMainForm. Otherwise the form is closed. With no form found, nothing happens.
            if (MainForm.IsNotNull())
            {
                if (MainForm.MdiChildren.Length > 0)
                {
                    var ribbonMainForm = MainForm as IRibbonMainForm;
                    if (ribbonMainForm.IsNotNull())
                        ribbonMainForm.HideBackstageView(true);
                }
                else
                {
                    MainForm.Close();
                }
            }
        }

        private void BtnClose_MouseLeave(object sender, EventArgs e)
        {
            SetCloseImage();
        }

        private void BtnClose_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.btnClose.Image.Equals(Properties.Resources.Selected_Close))
                this.btnClose.Image = Properties.Resources.Selected_Close;
        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            SetImagesByStyle();
            SetBackgroundColorBySkin();
        }

        #endregion Events

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.btnMaximize = new System.Windows.Forms.PictureBox();
            this.btnMinimize = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMaximize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinimize)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(138, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(68, 42);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnClose.TabIndex = 2;
            this.btnClose.TabStop = false;
            // 
            // btnMaximize
            // 
            this.btnMaximize.Location = new System.Drawing.Point(69, 0);
            this.btnMaximize.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnMaximize.Name = "btnMaximize";
            this.btnMaximize.Size = new System.Drawing.Size(68, 42);
            this.btnMaximize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnMaximize.TabIndex = 1;
            this.btnMaximize.TabStop = false;
            // 
            // btnMinimize
            // 
            this.btnMinimize.Location = new System.Drawing.Point(0, 0);
            this.btnMinimize.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(68, 42);
            this.btnMinimize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnMinimize.TabIndex = 0;
            this.btnMinimize.TabStop = false;
            // 
            // Office2016ControlBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMaximize);
            this.Controls.Add(this.btnMinimize);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximumSize = new System.Drawing.Size(132, 34);
            this.MinimumSize = new System.Drawing.Size(206, 42);
            this.Name = "Office2016ControlBoxControl";
            this.Size = new System.Drawing.Size(206, 42);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMaximize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMinimize)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These three picture boxes act as the buttons; they sit side by side at x = 0, 69 and
        /// 138, each 68×42.
        /// </summary>
        private System.Windows.Forms.PictureBox btnMinimize;
        private System.Windows.Forms.PictureBox btnMaximize;
        private System.Windows.Forms.PictureBox btnClose;

        #endregion Component Designer generated code

        #endregion Component Designer generated code
    }
}
