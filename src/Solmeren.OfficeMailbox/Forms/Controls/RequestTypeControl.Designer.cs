namespace Solmeren.OfficeMailbox.Forms.Controls
{
    partial class RequestTypeControl
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zasoby zarządzane powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod wygenerowany przez Projektanta składników

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequestTypeControl));
            this.grProposal_Withdraw = new DevExpress.XtraEditors.GroupControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.grProposal_Open = new DevExpress.XtraEditors.GroupControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.grProposal_Doc = new DevExpress.XtraEditors.GroupControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.grProposal_XML = new DevExpress.XtraEditors.GroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblMelberelProposalText = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxMELBEREL = new System.Windows.Forms.PictureBox();
            this.radRequestType = new DevExpress.XtraEditors.RadioGroup();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rioGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.rioDocumentPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelRioDocument = new DevExpress.XtraEditors.LabelControl();
            this.picRioDocument = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.grProposal_Withdraw)).BeginInit();
            this.grProposal_Withdraw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grProposal_Open)).BeginInit();
            this.grProposal_Open.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grProposal_Doc)).BeginInit();
            this.grProposal_Doc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grProposal_XML)).BeginInit();
            this.grProposal_XML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMELBEREL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRequestType.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rioGroupControl)).BeginInit();
            this.rioGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rioDocumentPanel)).BeginInit();
            this.rioDocumentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRioDocument)).BeginInit();
            this.SuspendLayout();
            // 
            // grProposal_Withdraw
            // 
            this.grProposal_Withdraw.Controls.Add(this.panelControl4);
            this.grProposal_Withdraw.Dock = System.Windows.Forms.DockStyle.Top;
            this.grProposal_Withdraw.Location = new System.Drawing.Point(26, 213);
            this.grProposal_Withdraw.Name = "grProposal_Withdraw";
            this.grProposal_Withdraw.ShowCaption = false;
            this.grProposal_Withdraw.Size = new System.Drawing.Size(761, 69);
            this.grProposal_Withdraw.TabIndex = 16;
            this.grProposal_Withdraw.Tag = "3";
            this.grProposal_Withdraw.Text = "Wniosek o wycofanie aktu";
            this.grProposal_Withdraw.Click += new System.EventHandler(this.grProposal_Click);
            this.grProposal_Withdraw.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.labelControl7);
            this.panelControl4.Controls.Add(this.pictureBox5);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(2, 2);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(757, 65);
            this.panelControl4.TabIndex = 4;
            this.panelControl4.Tag = "3";
            this.panelControl4.Click += new System.EventHandler(this.grProposal_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.AllowHtmlString = true;
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl7.Location = new System.Drawing.Point(45, 0);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(712, 65);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Tag = "3";
            this.labelControl7.Text = resources.GetString("labelControl7.Text");
            this.labelControl7.Click += new System.EventHandler(this.grProposal_Click);
            this.labelControl7.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox5.Image = global::Solmeren.OfficeMailbox.Forms.Properties.Resources.Wycofanie32;
            this.pictureBox5.Location = new System.Drawing.Point(0, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(45, 65);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox5.TabIndex = 1;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Tag = "3";
            this.pictureBox5.Click += new System.EventHandler(this.grProposal_Click);
            this.pictureBox5.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // grProposal_Open
            // 
            this.grProposal_Open.Controls.Add(this.panelControl3);
            this.grProposal_Open.Dock = System.Windows.Forms.DockStyle.Top;
            this.grProposal_Open.Location = new System.Drawing.Point(26, 145);
            this.grProposal_Open.Name = "grProposal_Open";
            this.grProposal_Open.ShowCaption = false;
            this.grProposal_Open.Size = new System.Drawing.Size(761, 68);
            this.grProposal_Open.TabIndex = 15;
            this.grProposal_Open.Tag = "2";
            this.grProposal_Open.Text = "Otwórz wniosek o ogłoszenie";
            this.grProposal_Open.Click += new System.EventHandler(this.grProposal_Click);
            this.grProposal_Open.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.labelControl6);
            this.panelControl3.Controls.Add(this.pictureBox4);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(2, 2);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(757, 64);
            this.panelControl3.TabIndex = 4;
            this.panelControl3.Tag = "2";
            this.panelControl3.Click += new System.EventHandler(this.grProposal_Click);
            this.panelControl3.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // labelControl6
            // 
            this.labelControl6.AllowHtmlString = true;
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl6.Location = new System.Drawing.Point(45, 0);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(712, 64);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Tag = "2";
            this.labelControl6.Text = "Służy do <b>otwierania istniejącego pliku wniosku</b> w formacie XML. Wniosek ta" +
    "ki mozna utworzyć za pomocą kreatora nowego wniosku o ogłoszenie.";
            this.labelControl6.Click += new System.EventHandler(this.grProposal_Click);
            this.labelControl6.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox4.Image = global::Solmeren.OfficeMailbox.Forms.Properties.Resources.otworz;
            this.pictureBox4.Location = new System.Drawing.Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(45, 64);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 1;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Tag = "2";
            this.pictureBox4.Click += new System.EventHandler(this.grProposal_Click);
            this.pictureBox4.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // grProposal_Doc
            // 
            this.grProposal_Doc.Controls.Add(this.panelControl2);
            this.grProposal_Doc.Dock = System.Windows.Forms.DockStyle.Top;
            this.grProposal_Doc.Location = new System.Drawing.Point(26, 73);
            this.grProposal_Doc.Name = "grProposal_Doc";
            this.grProposal_Doc.ShowCaption = false;
            this.grProposal_Doc.Size = new System.Drawing.Size(761, 72);
            this.grProposal_Doc.TabIndex = 14;
            this.grProposal_Doc.Tag = "1";
            this.grProposal_Doc.Text = "Nowy wniosek o ogłoszenie (Inne) - Uwaga! Niezgodne z rozporządzeniem w sprawie wa" +
    "runków technicznych";
            this.grProposal_Doc.Click += new System.EventHandler(this.grProposal_Click);
            this.grProposal_Doc.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelControl5);
            this.panelControl2.Controls.Add(this.pictureBox3);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(2, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(757, 68);
            this.panelControl2.TabIndex = 4;
            this.panelControl2.Tag = "1";
            this.panelControl2.Click += new System.EventHandler(this.grProposal_Click);
            this.panelControl2.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // labelControl5
            // 
            this.labelControl5.AllowHtmlString = true;
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl5.Location = new System.Drawing.Point(45, 0);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(712, 68);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Tag = "1";
            this.labelControl5.Text = resources.GetString("labelControl5.Text");
            this.labelControl5.Click += new System.EventHandler(this.grProposal_Click);
            this.labelControl5.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox3.Image = global::Solmeren.OfficeMailbox.Forms.Properties.Resources.PDF32;
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(45, 68);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 1;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Tag = "1";
            this.pictureBox3.Click += new System.EventHandler(this.grProposal_Click);
            this.pictureBox3.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // grProposal_XML
            // 
            this.grProposal_XML.Controls.Add(this.panelControl1);
            this.grProposal_XML.Dock = System.Windows.Forms.DockStyle.Top;
            this.grProposal_XML.Location = new System.Drawing.Point(26, 0);
            this.grProposal_XML.Name = "grProposal_XML";
            this.grProposal_XML.ShowCaption = false;
            this.grProposal_XML.Size = new System.Drawing.Size(761, 73);
            this.grProposal_XML.TabIndex = 13;
            this.grProposal_XML.Tag = "0";
            this.grProposal_XML.Text = "Nowy wniosek o ogłoszenie (XML)";
            this.grProposal_XML.Click += new System.EventHandler(this.grProposal_Click);
            this.grProposal_XML.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblMelberelProposalText);
            this.panelControl1.Controls.Add(this.pictureBoxMELBEREL);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(2, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(757, 69);
            this.panelControl1.TabIndex = 3;
            this.panelControl1.Tag = "0";
            this.panelControl1.Click += new System.EventHandler(this.grProposal_Click);
            this.panelControl1.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // lblMelberelProposalText
            // 
            this.lblMelberelProposalText.AllowHtmlString = true;
            this.lblMelberelProposalText.Appearance.Options.UseTextOptions = true;
            this.lblMelberelProposalText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblMelberelProposalText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMelberelProposalText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMelberelProposalText.Location = new System.Drawing.Point(45, 0);
            this.lblMelberelProposalText.Name = "lblMelberelProposalText";
            this.lblMelberelProposalText.Size = new System.Drawing.Size(712, 69);
            this.lblMelberelProposalText.TabIndex = 0;
            this.lblMelberelProposalText.Tag = "0";
            this.lblMelberelProposalText.Text = "Służy do tworzenia nowego wniosku o ogłoszenie aktów w Dzienniku Urzędowym.\r\nZa p" +
    "omocą tego kreatora można utworzyć wniosek <b>zawierający akty sporządzone\r\nw EA" +
    "P XML lub Legislator</b>";
            this.lblMelberelProposalText.Click += new System.EventHandler(this.grProposal_Click);
            this.lblMelberelProposalText.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // pictureBoxMELBEREL
            // 
            this.pictureBoxMELBEREL.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxMELBEREL.Image = global::Solmeren.OfficeMailbox.Forms.Properties.Resources.ZipxIcon;
            this.pictureBoxMELBEREL.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxMELBEREL.Name = "pictureBoxMELBEREL";
            this.pictureBoxMELBEREL.Size = new System.Drawing.Size(45, 69);
            this.pictureBoxMELBEREL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxMELBEREL.TabIndex = 1;
            this.pictureBoxMELBEREL.TabStop = false;
            this.pictureBoxMELBEREL.Tag = "0";
            this.pictureBoxMELBEREL.Click += new System.EventHandler(this.grProposal_Click);
            this.pictureBoxMELBEREL.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // radRequestType
            // 
            this.radRequestType.AutoSizeInLayoutControl = true;
            this.radRequestType.Location = new System.Drawing.Point(3, 4);
            this.radRequestType.Name = "radRequestType";
            this.radRequestType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radRequestType.Properties.Appearance.Options.UseBackColor = true;
            this.radRequestType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radRequestType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, ""),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, ""),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, ""),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, ""),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(7, "")});
            this.radRequestType.Size = new System.Drawing.Size(20, 347);
            this.radRequestType.TabIndex = 17;
            this.radRequestType.SelectedIndexChanged += new System.EventHandler(this.radRequestType_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.radRequestType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(26, 351);
            this.panel1.TabIndex = 18;
            // 
            // rioGroupControl
            // 
            this.rioGroupControl.Controls.Add(this.rioDocumentPanel);
            this.rioGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.rioGroupControl.Location = new System.Drawing.Point(26, 282);
            this.rioGroupControl.Name = "rioGroupControl";
            this.rioGroupControl.ShowCaption = false;
            this.rioGroupControl.Size = new System.Drawing.Size(761, 69);
            this.rioGroupControl.TabIndex = 19;
            this.rioGroupControl.Tag = "3";
            this.rioGroupControl.Text = "Wniosek o wycofanie aktu";
            // 
            // rioDocumentPanel
            // 
            this.rioDocumentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rioDocumentPanel.Controls.Add(this.labelRioDocument);
            this.rioDocumentPanel.Controls.Add(this.picRioDocument);
            this.rioDocumentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rioDocumentPanel.Location = new System.Drawing.Point(2, 2);
            this.rioDocumentPanel.Name = "rioDocumentPanel";
            this.rioDocumentPanel.Size = new System.Drawing.Size(757, 65);
            this.rioDocumentPanel.TabIndex = 4;
            this.rioDocumentPanel.Tag = "3";
            // 
            // labelRioDocument
            // 
            this.labelRioDocument.AllowHtmlString = true;
            this.labelRioDocument.Appearance.Options.UseTextOptions = true;
            this.labelRioDocument.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelRioDocument.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelRioDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRioDocument.Location = new System.Drawing.Point(45, 0);
            this.labelRioDocument.Name = "labelRioDocument";
            this.labelRioDocument.Size = new System.Drawing.Size(712, 65);
            this.labelRioDocument.TabIndex = 0;
            this.labelRioDocument.Tag = "4";
            this.labelRioDocument.Text = "Służy do tworzenia <b>pisma przewodniego</b> z dokumentami do wydania opinii RIO";
            this.labelRioDocument.Click += new System.EventHandler(this.grProposal_Click);
            this.labelRioDocument.DoubleClick += new System.EventHandler(this.grProposal_DoubleClick);
            // 
            // picRioDocument
            // 
            this.picRioDocument.Dock = System.Windows.Forms.DockStyle.Left;
            this.picRioDocument.Image = global::Solmeren.OfficeMailbox.Forms.Properties.Resources.Wycofanie32;
            this.picRioDocument.Location = new System.Drawing.Point(0, 0);
            this.picRioDocument.Name = "picRioDocument";
            this.picRioDocument.Size = new System.Drawing.Size(45, 65);
            this.picRioDocument.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picRioDocument.TabIndex = 1;
            this.picRioDocument.TabStop = false;
            this.picRioDocument.Tag = "3";
            this.picRioDocument.WaitOnLoad = true;
            // 
            // RequestTypeControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rioGroupControl);
            this.Controls.Add(this.grProposal_Withdraw);
            this.Controls.Add(this.grProposal_Open);
            this.Controls.Add(this.grProposal_Doc);
            this.Controls.Add(this.grProposal_XML);
            this.Controls.Add(this.panel1);
            this.Name = "RequestTypeControl";
            this.Size = new System.Drawing.Size(787, 351);
            ((System.ComponentModel.ISupportInitialize)(this.grProposal_Withdraw)).EndInit();
            this.grProposal_Withdraw.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grProposal_Open)).EndInit();
            this.grProposal_Open.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grProposal_Doc)).EndInit();
            this.grProposal_Doc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grProposal_XML)).EndInit();
            this.grProposal_XML.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMELBEREL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRequestType.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rioGroupControl)).EndInit();
            this.rioGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rioDocumentPanel)).EndInit();
            this.rioDocumentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picRioDocument)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grProposal_Withdraw;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private System.Windows.Forms.PictureBox pictureBox5;
        private DevExpress.XtraEditors.GroupControl grProposal_Open;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private System.Windows.Forms.PictureBox pictureBox4;
        private DevExpress.XtraEditors.GroupControl grProposal_Doc;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.PictureBox pictureBox3;
        private DevExpress.XtraEditors.GroupControl grProposal_XML;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lblMelberelProposalText;
        private System.Windows.Forms.PictureBox pictureBoxMELBEREL;
        private DevExpress.XtraEditors.RadioGroup radRequestType;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.GroupControl rioGroupControl;
        private DevExpress.XtraEditors.PanelControl rioDocumentPanel;
        private DevExpress.XtraEditors.LabelControl labelRioDocument;
        private System.Windows.Forms.PictureBox picRioDocument;
    }
}
