namespace VELVENEX.Editor.Word.Forms
{
    partial class MagicTemplateForm
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem3 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem4 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem5 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.shadowPanel = new System.Windows.Forms.Panel();
            this.panelControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.cbFavourite = new System.Windows.Forms.CheckBox();
            this.galleryControl = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.shadowPanel.SuspendLayout();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControl)).BeginInit();
            this.galleryControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = true;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 466F));
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(466, 0);
            this.pnlMain.TabIndex = 12;
            // 
            // shadowPanel
            // 
            this.shadowPanel.Controls.Add(this.panelControl);
            this.shadowPanel.Controls.Add(this.cbFavourite);
            this.shadowPanel.Controls.Add(this.galleryControl);
            this.shadowPanel.Controls.Add(this.btnClose);
            this.shadowPanel.Controls.Add(this.pictureBox1);
            this.shadowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shadowPanel.Location = new System.Drawing.Point(1, 1);
            this.shadowPanel.Name = "shadowPanel";
            this.shadowPanel.Size = new System.Drawing.Size(873, 573);
            this.shadowPanel.TabIndex = 14;
            this.shadowPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.shadowPanel_Paint);
            this.shadowPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.shadowPanel_MouseDown);
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.pnlMain);
            this.panelControl.Location = new System.Drawing.Point(392, 47);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(466, 418);
            this.panelControl.TabIndex = 17;
            // 
            // cbFavourite
            // 
            this.cbFavourite.AutoSize = true;
            this.cbFavourite.Location = new System.Drawing.Point(26, 17);
            this.cbFavourite.Name = "cbFavourite";
            this.cbFavourite.Size = new System.Drawing.Size(127, 17);
            this.cbFavourite.TabIndex = 16;
            this.cbFavourite.Text = "Oznacz jako ulubiony";
            this.cbFavourite.UseVisualStyleBackColor = true;
            this.cbFavourite.CheckedChanged += new System.EventHandler(this.cbFavorite_CheckedChanged);
            // 
            // galleryControl
            // 
            this.galleryControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.galleryControl.Controls.Add(this.galleryControlClient1);
            this.galleryControl.DesignGalleryGroupIndex = 0;
            this.galleryControl.DesignGalleryItemIndex = 0;
            // 
            // 
            // 
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Disabled.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Disabled.Options.UseFont = true;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseFont = true;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseFont = true;
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseFont = true;
            this.galleryControl.Gallery.BackColor = System.Drawing.Color.Transparent;
            galleryItemGroup1.Caption = "Group1";
            galleryItem1.Caption = "Utwórz dokument";
            galleryItem1.Image = global::VELVENEX.Editor.Word.Properties.Resources.New32;
            galleryItem1.Tag = "0";
            galleryItem1.Value = "0";
            galleryItem2.Caption = "Utwórz jako nowy szablon";
            galleryItem2.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportWord32;
            galleryItem2.Tag = "1";
            galleryItem2.Value = "1";
            galleryItem3.Caption = "Edytuj treść szablonu";
            galleryItem3.Image = global::VELVENEX.Editor.Word.Properties.Resources.EditTemplate;
            galleryItem3.Tag = "2";
            galleryItem3.Value = "2";
            galleryItem4.Caption = "Edytuj dane szablonu";
            galleryItem4.Image = global::VELVENEX.Editor.Word.Properties.Resources.EditTemplateMetadadata;
            galleryItem4.Tag = "4";
            galleryItem4.Value = "4";
            galleryItem5.Caption = "Usuń szablon";
            galleryItem5.Image = global::VELVENEX.Editor.Word.Properties.Resources.RemoveTemplate;
            galleryItem5.Tag = "3";
            galleryItem5.Value = "3";
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem1,
            galleryItem2,
            galleryItem3,
            galleryItem4,
            galleryItem5});
            this.galleryControl.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.galleryControl.Gallery.ImageSize = new System.Drawing.Size(32, 32);
            this.galleryControl.Gallery.ItemAutoSizeMode = DevExpress.XtraBars.Ribbon.Gallery.GalleryItemAutoSizeMode.Vertical;
            this.galleryControl.Gallery.ItemImageLayout = DevExpress.Utils.Drawing.ImageLayoutMode.MiddleCenter;
            this.galleryControl.Gallery.ItemSize = new System.Drawing.Size(90, 80);
            this.galleryControl.Gallery.ShowGroupCaption = false;
            this.galleryControl.Gallery.ShowItemText = true;
            this.galleryControl.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Show;
            this.galleryControl.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryControlGallery1_ItemClick);
            this.galleryControl.Location = new System.Drawing.Point(391, 470);
            this.galleryControl.Name = "galleryControl";
            this.galleryControl.Size = new System.Drawing.Size(458, 83);
            this.galleryControl.TabIndex = 15;
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.galleryControl;
            this.galleryControlClient1.Location = new System.Drawing.Point(1, 1);
            this.galleryControlClient1.Size = new System.Drawing.Size(456, 81);
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = global::VELVENEX.Editor.Word.Properties.Resources.Close16;
            this.btnClose.Location = new System.Drawing.Point(836, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnClose.TabIndex = 14;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new System.EventHandler(this.img_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.img_MouseLeave);
            this.btnClose.MouseHover += new System.EventHandler(this.img_MouseHover);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.img_MouseMove);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(26, 47);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(359, 505);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // MagicTemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(875, 575);
            this.ControlBox = false;
            this.Controls.Add(this.shadowPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MagicTemplateForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.MagicTemplateForm_Load);
            this.shadowPanel.ResumeLayout(false);
            this.shadowPanel.PerformLayout();
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControl)).EndInit();
            this.galleryControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private System.Windows.Forms.Panel shadowPanel;
        private System.Windows.Forms.PictureBox btnClose;
        private DevExpress.XtraBars.Ribbon.GalleryControl galleryControl;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
        private System.Windows.Forms.CheckBox cbFavourite;
        private DevExpress.XtraEditors.XtraScrollableControl panelControl;
    }
}
