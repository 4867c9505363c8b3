namespace LegislatorWord.Configuration
{
    partial class frmFormattingSettings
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
            LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule paragraph_LineSpacingRule1 = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule();
            LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule paragraph_LineSpacingRule2 = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule();
            LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule paragraph_LineSpacingRule3 = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule();
            LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule paragraph_LineSpacingRule4 = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule();
            LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule paragraph_LineSpacingRule5 = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule();
            LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule paragraph_LineSpacingRule6 = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule();
            LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule paragraph_LineSpacingRule7 = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkUnitErrors = new System.Windows.Forms.CheckBox();
            this.chkAttachmentsBreak = new System.Windows.Forms.CheckBox();
            this.chkAttachmentBreak = new System.Windows.Forms.CheckBox();
            this.chkAttachments = new System.Windows.Forms.CheckBox();
            this.chkAttachment = new System.Windows.Forms.CheckBox();
            this.documentSettingsControl1 = new LegislatorWord.Configuration.DocumentSettingsControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mPrzedmiotRegulacji = new LegislatorWord.Configuration.MetricsSettingsControl();
            this.mData = new LegislatorWord.Configuration.MetricsSettingsControl();
            this.mOrgan = new LegislatorWord.Configuration.MetricsSettingsControl();
            this.mDokType = new LegislatorWord.Configuration.MetricsSettingsControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mOddzial = new LegislatorWord.Configuration.HigherOrderUnitWithTitleSettingsControl();
            this.mRozdzial = new LegislatorWord.Configuration.HigherOrderUnitWithTitleSettingsControl();
            this.mDzial = new LegislatorWord.Configuration.HigherOrderUnitWithTitleSettingsControl();
            this.mTytul = new LegislatorWord.Configuration.HigherOrderUnitWithTitleSettingsControl();
            this.mKsiega = new LegislatorWord.Configuration.HigherOrderUnitWithTitleSettingsControl();
            this.mCzesc = new LegislatorWord.Configuration.HigherOrderUnitWithTitleSettingsControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.mTiret = new LegislatorWord.Configuration.UnitSettingsControl();
            this.mLitera = new LegislatorWord.Configuration.UnitSettingsControl();
            this.mPunkt = new LegislatorWord.Configuration.UnitSettingsControl();
            this.mUstep = new LegislatorWord.Configuration.UnitSettingsControl();
            this.mPar = new LegislatorWord.Configuration.UnitSettingsControl();
            this.mArt = new LegislatorWord.Configuration.UnitSettingsControl();
            this.panel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numGlobalLeftIndent = new System.Windows.Forms.NumericUpDown();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.mPreambula = new LegislatorWord.Configuration.MetricsSettingsControl();
            this.mPodstawa = new LegislatorWord.Configuration.MetricsSettingsControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.chkWidows = new System.Windows.Forms.CheckBox();
            this.tabSettings.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGlobalLeftIndent)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSettings
            // 
            this.tabSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabSettings.Controls.Add(this.tabPage1);
            this.tabSettings.Controls.Add(this.tabPage2);
            this.tabSettings.Controls.Add(this.tabPage3);
            this.tabSettings.Controls.Add(this.tabPage4);
            this.tabSettings.Controls.Add(this.tabPage5);
            this.tabSettings.Location = new System.Drawing.Point(3, 3);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.ShowToolTips = true;
            this.tabSettings.Size = new System.Drawing.Size(865, 555);
            this.tabSettings.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.chkWidows);
            this.tabPage1.Controls.Add(this.chkUnitErrors);
            this.tabPage1.Controls.Add(this.chkAttachmentsBreak);
            this.tabPage1.Controls.Add(this.chkAttachmentBreak);
            this.tabPage1.Controls.Add(this.chkAttachments);
            this.tabPage1.Controls.Add(this.chkAttachment);
            this.tabPage1.Controls.Add(this.documentSettingsControl1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(857, 529);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "DOKUMENT";
            this.tabPage1.ToolTipText = "Ustawienia dokumentu";
            // 
            // chkUnitErrors
            // 
            this.chkUnitErrors.AutoSize = true;
            this.chkUnitErrors.Checked = true;
            this.chkUnitErrors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUnitErrors.Location = new System.Drawing.Point(10, 213);
            this.chkUnitErrors.Name = "chkUnitErrors";
            this.chkUnitErrors.Size = new System.Drawing.Size(141, 17);
            this.chkUnitErrors.TabIndex = 6;
            this.chkUnitErrors.Text = "formatuj treści przepisów";
            this.chkUnitErrors.UseVisualStyleBackColor = true;
            // 
            // chkAttachmentsBreak
            // 
            this.chkAttachmentsBreak.AutoSize = true;
            this.chkAttachmentsBreak.Location = new System.Drawing.Point(405, 160);
            this.chkAttachmentsBreak.Name = "chkAttachmentsBreak";
            this.chkAttachmentsBreak.Size = new System.Drawing.Size(225, 17);
            this.chkAttachmentsBreak.TabIndex = 5;
            this.chkAttachmentsBreak.Text = "wstaw znak podziału sekcji przed metryką";
            this.chkAttachmentsBreak.UseVisualStyleBackColor = true;
            // 
            // chkAttachmentBreak
            // 
            this.chkAttachmentBreak.AutoSize = true;
            this.chkAttachmentBreak.Location = new System.Drawing.Point(405, 137);
            this.chkAttachmentBreak.Name = "chkAttachmentBreak";
            this.chkAttachmentBreak.Size = new System.Drawing.Size(225, 17);
            this.chkAttachmentBreak.TabIndex = 4;
            this.chkAttachmentBreak.Text = "wstaw znak podziału sekcji przed metryką";
            this.chkAttachmentBreak.UseVisualStyleBackColor = true;
            // 
            // chkAttachments
            // 
            this.chkAttachments.AutoSize = true;
            this.chkAttachments.Checked = true;
            this.chkAttachments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAttachments.Location = new System.Drawing.Point(10, 160);
            this.chkAttachments.Name = "chkAttachments";
            this.chkAttachments.Size = new System.Drawing.Size(379, 17);
            this.chkAttachments.TabIndex = 3;
            this.chkAttachments.Text = "automatyczne generowanie metryki dla załączników dokumentu głównego";
            this.chkAttachments.UseVisualStyleBackColor = true;
            this.chkAttachments.CheckedChanged += new System.EventHandler(this.chkAttachments_CheckedChanged);
            // 
            // chkAttachment
            // 
            this.chkAttachment.AutoSize = true;
            this.chkAttachment.Checked = true;
            this.chkAttachment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAttachment.Location = new System.Drawing.Point(10, 137);
            this.chkAttachment.Name = "chkAttachment";
            this.chkAttachment.Size = new System.Drawing.Size(371, 17);
            this.chkAttachment.TabIndex = 2;
            this.chkAttachment.Text = "automatyczne generowanie metryki dla załącznika dokumentu głównego";
            this.chkAttachment.UseVisualStyleBackColor = true;
            this.chkAttachment.CheckedChanged += new System.EventHandler(this.chkAttachment_CheckedChanged);
            // 
            // documentSettingsControl1
            // 
            this.documentSettingsControl1.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified;
            this.documentSettingsControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.documentSettingsControl1.FontName = "Aharoni";
            this.documentSettingsControl1.FontSize = 0F;
            paragraph_LineSpacingRule1.Type = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule.SpacingType.One;
            paragraph_LineSpacingRule1.ValueInPoints = 0F;
            this.documentSettingsControl1.LineSpacing = paragraph_LineSpacingRule1;
            this.documentSettingsControl1.Location = new System.Drawing.Point(3, 3);
            this.documentSettingsControl1.Name = "documentSettingsControl1";
            this.documentSettingsControl1.Size = new System.Drawing.Size(851, 128);
            this.documentSettingsControl1.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(857, 529);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "TYTUŁ AKTU";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.mPrzedmiotRegulacji);
            this.panel1.Controls.Add(this.mData);
            this.panel1.Controls.Add(this.mOrgan);
            this.panel1.Controls.Add(this.mDokType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(851, 523);
            this.panel1.TabIndex = 0;
            // 
            // mPrzedmiotRegulacji
            // 
            this.mPrzedmiotRegulacji.BackColor = System.Drawing.Color.Transparent;
            this.mPrzedmiotRegulacji.Dock = System.Windows.Forms.DockStyle.Top;
            this.mPrzedmiotRegulacji.ElementType = Formatting_ElementStructure.ElementTypes.przedmiotRegulacji;
            this.mPrzedmiotRegulacji.Location = new System.Drawing.Point(0, 678);
            this.mPrzedmiotRegulacji.Name = "mPrzedmiotRegulacji";
            this.mPrzedmiotRegulacji.PanelName = "PRZEDMIOT REGULACJI";
            this.mPrzedmiotRegulacji.Size = new System.Drawing.Size(834, 228);
            this.mPrzedmiotRegulacji.TabIndex = 3;
            this.mPrzedmiotRegulacji.WithoutFormatting = false;
            // 
            // mData
            // 
            this.mData.BackColor = System.Drawing.Color.Transparent;
            this.mData.Dock = System.Windows.Forms.DockStyle.Top;
            this.mData.ElementType = Formatting_ElementStructure.ElementTypes.dataDokumentu;
            this.mData.Location = new System.Drawing.Point(0, 450);
            this.mData.Name = "mData";
            this.mData.PanelName = "DATA DOKUMENTU";
            this.mData.Size = new System.Drawing.Size(834, 228);
            this.mData.TabIndex = 2;
            this.mData.WithoutFormatting = false;
            // 
            // mOrgan
            // 
            this.mOrgan.BackColor = System.Drawing.Color.Transparent;
            this.mOrgan.Dock = System.Windows.Forms.DockStyle.Top;
            this.mOrgan.ElementType = Formatting_ElementStructure.ElementTypes.organWydajacy;
            this.mOrgan.Location = new System.Drawing.Point(0, 225);
            this.mOrgan.Name = "mOrgan";
            this.mOrgan.PanelName = "ORGAN WYDAJĄCY";
            this.mOrgan.Size = new System.Drawing.Size(834, 225);
            this.mOrgan.TabIndex = 1;
            this.mOrgan.WithoutFormatting = false;
            // 
            // mDokType
            // 
            this.mDokType.BackColor = System.Drawing.Color.Transparent;
            this.mDokType.Dock = System.Windows.Forms.DockStyle.Top;
            this.mDokType.ElementType = Formatting_ElementStructure.ElementTypes.typDokumentu;
            this.mDokType.Location = new System.Drawing.Point(0, 0);
            this.mDokType.Name = "mDokType";
            this.mDokType.PanelName = "TYP DOKUMENTU";
            this.mDokType.Size = new System.Drawing.Size(834, 225);
            this.mDokType.TabIndex = 0;
            this.mDokType.WithoutFormatting = false;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.White;
            this.tabPage3.Controls.Add(this.panel2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(857, 529);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "JEDN. WYŻSZEGO RZĘDU";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.mOddzial);
            this.panel2.Controls.Add(this.mRozdzial);
            this.panel2.Controls.Add(this.mDzial);
            this.panel2.Controls.Add(this.mTytul);
            this.panel2.Controls.Add(this.mKsiega);
            this.panel2.Controls.Add(this.mCzesc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(851, 523);
            this.panel2.TabIndex = 2;
            // 
            // mOddzial
            // 
            this.mOddzial.BackColor = System.Drawing.Color.Transparent;
            this.mOddzial.DisplaySymbols = "Oddział;ODDZIAŁ;oddział";
            this.mOddzial.Dock = System.Windows.Forms.DockStyle.Top;
            this.mOddzial.ElementTypeOfTitle = Formatting_ElementStructure.ElementTypes.oddzialTytul;
            this.mOddzial.ElementTypeOfUnit = Formatting_ElementStructure.ElementTypes.oddzial;
            this.mOddzial.Location = new System.Drawing.Point(0, 1200);
            this.mOddzial.Name = "mOddzial";
            this.mOddzial.PanelName = "ODDZIAŁ";
            this.mOddzial.Size = new System.Drawing.Size(834, 240);
            this.mOddzial.TabIndex = 5;
            this.mOddzial.WithoutFormatting = false;
            // 
            // mRozdzial
            // 
            this.mRozdzial.BackColor = System.Drawing.Color.Transparent;
            this.mRozdzial.DisplaySymbols = "Rozdział;ROZDZIAŁ;rozdział";
            this.mRozdzial.Dock = System.Windows.Forms.DockStyle.Top;
            this.mRozdzial.ElementTypeOfTitle = Formatting_ElementStructure.ElementTypes.rozdzialTytul;
            this.mRozdzial.ElementTypeOfUnit = Formatting_ElementStructure.ElementTypes.rozdzial;
            this.mRozdzial.Location = new System.Drawing.Point(0, 960);
            this.mRozdzial.Name = "mRozdzial";
            this.mRozdzial.PanelName = "ROZDZIAŁ";
            this.mRozdzial.Size = new System.Drawing.Size(834, 240);
            this.mRozdzial.TabIndex = 4;
            this.mRozdzial.WithoutFormatting = false;
            // 
            // mDzial
            // 
            this.mDzial.BackColor = System.Drawing.Color.Transparent;
            this.mDzial.DisplaySymbols = "Dział;DZIAŁ;dział";
            this.mDzial.Dock = System.Windows.Forms.DockStyle.Top;
            this.mDzial.ElementTypeOfTitle = Formatting_ElementStructure.ElementTypes.dzialTytul;
            this.mDzial.ElementTypeOfUnit = Formatting_ElementStructure.ElementTypes.dzial;
            this.mDzial.Location = new System.Drawing.Point(0, 720);
            this.mDzial.Name = "mDzial";
            this.mDzial.PanelName = "DZIAŁ";
            this.mDzial.Size = new System.Drawing.Size(834, 240);
            this.mDzial.TabIndex = 3;
            this.mDzial.WithoutFormatting = false;
            // 
            // mTytul
            // 
            this.mTytul.BackColor = System.Drawing.Color.Transparent;
            this.mTytul.DisplaySymbols = "Tytuł;TYTUŁ;tytuł";
            this.mTytul.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTytul.ElementTypeOfTitle = Formatting_ElementStructure.ElementTypes.tytulTytul;
            this.mTytul.ElementTypeOfUnit = Formatting_ElementStructure.ElementTypes.tytul;
            this.mTytul.Location = new System.Drawing.Point(0, 480);
            this.mTytul.Name = "mTytul";
            this.mTytul.PanelName = "TYTUŁ";
            this.mTytul.Size = new System.Drawing.Size(834, 240);
            this.mTytul.TabIndex = 2;
            this.mTytul.WithoutFormatting = false;
            // 
            // mKsiega
            // 
            this.mKsiega.BackColor = System.Drawing.Color.Transparent;
            this.mKsiega.DisplaySymbols = "Księga;KSIĘGA;księga";
            this.mKsiega.Dock = System.Windows.Forms.DockStyle.Top;
            this.mKsiega.ElementTypeOfTitle = Formatting_ElementStructure.ElementTypes.ksiegaTytul;
            this.mKsiega.ElementTypeOfUnit = Formatting_ElementStructure.ElementTypes.ksiega;
            this.mKsiega.Location = new System.Drawing.Point(0, 240);
            this.mKsiega.Name = "mKsiega";
            this.mKsiega.PanelName = "KSIĘGA";
            this.mKsiega.Size = new System.Drawing.Size(834, 240);
            this.mKsiega.TabIndex = 1;
            this.mKsiega.WithoutFormatting = false;
            // 
            // mCzesc
            // 
            this.mCzesc.BackColor = System.Drawing.Color.Transparent;
            this.mCzesc.DisplaySymbols = "Część;CZĘŚĆ;część";
            this.mCzesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.mCzesc.ElementTypeOfTitle = Formatting_ElementStructure.ElementTypes.czescTytul;
            this.mCzesc.ElementTypeOfUnit = Formatting_ElementStructure.ElementTypes.czesc;
            this.mCzesc.Location = new System.Drawing.Point(0, 0);
            this.mCzesc.Name = "mCzesc";
            this.mCzesc.PanelName = "CZĘŚĆ";
            this.mCzesc.Size = new System.Drawing.Size(834, 240);
            this.mCzesc.TabIndex = 0;
            this.mCzesc.WithoutFormatting = false;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.White;
            this.tabPage4.Controls.Add(this.panel3);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(857, 529);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "JEDNOSTKI REDAKCYJNE";
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.mTiret);
            this.panel3.Controls.Add(this.mLitera);
            this.panel3.Controls.Add(this.mPunkt);
            this.panel3.Controls.Add(this.mUstep);
            this.panel3.Controls.Add(this.mPar);
            this.panel3.Controls.Add(this.mArt);
            this.panel3.Controls.Add(this.panel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(851, 523);
            this.panel3.TabIndex = 0;
            // 
            // mTiret
            // 
            this.mTiret.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.left;
            this.mTiret.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTiret.ElementType = Formatting_ElementStructure.ElementTypes.tiret;
            paragraph_LineSpacingRule2.Type = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule.SpacingType.One;
            paragraph_LineSpacingRule2.ValueInPoints = 0F;
            this.mTiret.LineSpacing = paragraph_LineSpacingRule2;
            this.mTiret.Location = new System.Drawing.Point(0, 890);
            this.mTiret.Name = "mTiret";
            this.mTiret.PanelName = "TIRET";
            this.mTiret.Size = new System.Drawing.Size(834, 170);
            this.mTiret.SpaceAfter = 0F;
            this.mTiret.SpaceBefore = 0F;
            this.mTiret.TabIndex = 18;
            // 
            // mLitera
            // 
            this.mLitera.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.left;
            this.mLitera.Dock = System.Windows.Forms.DockStyle.Top;
            this.mLitera.ElementType = Formatting_ElementStructure.ElementTypes.litera;
            paragraph_LineSpacingRule3.Type = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule.SpacingType.One;
            paragraph_LineSpacingRule3.ValueInPoints = 0F;
            this.mLitera.LineSpacing = paragraph_LineSpacingRule3;
            this.mLitera.Location = new System.Drawing.Point(0, 720);
            this.mLitera.Name = "mLitera";
            this.mLitera.PanelName = "LITERA";
            this.mLitera.Size = new System.Drawing.Size(834, 170);
            this.mLitera.SpaceAfter = 0F;
            this.mLitera.SpaceBefore = 0F;
            this.mLitera.TabIndex = 17;
            // 
            // mPunkt
            // 
            this.mPunkt.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.left;
            this.mPunkt.Dock = System.Windows.Forms.DockStyle.Top;
            this.mPunkt.ElementType = Formatting_ElementStructure.ElementTypes.punkt;
            paragraph_LineSpacingRule4.Type = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule.SpacingType.One;
            paragraph_LineSpacingRule4.ValueInPoints = 0F;
            this.mPunkt.LineSpacing = paragraph_LineSpacingRule4;
            this.mPunkt.Location = new System.Drawing.Point(0, 550);
            this.mPunkt.Name = "mPunkt";
            this.mPunkt.PanelName = "PUNKT";
            this.mPunkt.Size = new System.Drawing.Size(834, 170);
            this.mPunkt.SpaceAfter = 0F;
            this.mPunkt.SpaceBefore = 0F;
            this.mPunkt.TabIndex = 16;
            // 
            // mUstep
            // 
            this.mUstep.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.left;
            this.mUstep.Dock = System.Windows.Forms.DockStyle.Top;
            this.mUstep.ElementType = Formatting_ElementStructure.ElementTypes.ustep;
            paragraph_LineSpacingRule5.Type = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule.SpacingType.One;
            paragraph_LineSpacingRule5.ValueInPoints = 0F;
            this.mUstep.LineSpacing = paragraph_LineSpacingRule5;
            this.mUstep.Location = new System.Drawing.Point(0, 380);
            this.mUstep.Name = "mUstep";
            this.mUstep.PanelName = "USTĘP";
            this.mUstep.Size = new System.Drawing.Size(834, 170);
            this.mUstep.SpaceAfter = 0F;
            this.mUstep.SpaceBefore = 0F;
            this.mUstep.TabIndex = 15;
            // 
            // mPar
            // 
            this.mPar.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.left;
            this.mPar.Dock = System.Windows.Forms.DockStyle.Top;
            this.mPar.ElementType = Formatting_ElementStructure.ElementTypes.paragraf;
            paragraph_LineSpacingRule6.Type = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule.SpacingType.One;
            paragraph_LineSpacingRule6.ValueInPoints = 0F;
            this.mPar.LineSpacing = paragraph_LineSpacingRule6;
            this.mPar.Location = new System.Drawing.Point(0, 210);
            this.mPar.Name = "mPar";
            this.mPar.PanelName = "PARAGRAF";
            this.mPar.Size = new System.Drawing.Size(834, 170);
            this.mPar.SpaceAfter = 0F;
            this.mPar.SpaceBefore = 0F;
            this.mPar.TabIndex = 14;
            // 
            // mArt
            // 
            this.mArt.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.left;
            this.mArt.Dock = System.Windows.Forms.DockStyle.Top;
            this.mArt.ElementType = Formatting_ElementStructure.ElementTypes.artykul;
            paragraph_LineSpacingRule7.Type = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule.SpacingType.One;
            paragraph_LineSpacingRule7.ValueInPoints = 0F;
            this.mArt.LineSpacing = paragraph_LineSpacingRule7;
            this.mArt.Location = new System.Drawing.Point(0, 40);
            this.mArt.Name = "mArt";
            this.mArt.PanelName = "ARTYKUŁ";
            this.mArt.Size = new System.Drawing.Size(834, 170);
            this.mArt.SpaceAfter = 0F;
            this.mArt.SpaceBefore = 0F;
            this.mArt.TabIndex = 0;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.label1);
            this.panel.Controls.Add(this.label5);
            this.panel.Controls.Add(this.numGlobalLeftIndent);
            this.panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(834, 40);
            this.panel.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Wcięcie pierwszego wiersza:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(234, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "cm";
            // 
            // numGlobalLeftIndent
            // 
            this.numGlobalLeftIndent.DecimalPlaces = 2;
            this.numGlobalLeftIndent.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numGlobalLeftIndent.Location = new System.Drawing.Point(179, 10);
            this.numGlobalLeftIndent.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numGlobalLeftIndent.Name = "numGlobalLeftIndent";
            this.numGlobalLeftIndent.Size = new System.Drawing.Size(50, 20);
            this.numGlobalLeftIndent.TabIndex = 11;
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.White;
            this.tabPage5.Controls.Add(this.mPreambula);
            this.tabPage5.Controls.Add(this.mPodstawa);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(857, 529);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "POZOSTAŁE JEDNOSTKI";
            // 
            // mPreambula
            // 
            this.mPreambula.BackColor = System.Drawing.Color.Transparent;
            this.mPreambula.Dock = System.Windows.Forms.DockStyle.Top;
            this.mPreambula.ElementType = Formatting_ElementStructure.ElementTypes.preambula;
            this.mPreambula.Location = new System.Drawing.Point(3, 222);
            this.mPreambula.Name = "mPreambula";
            this.mPreambula.PanelName = "PREAMBUŁA";
            this.mPreambula.Size = new System.Drawing.Size(851, 217);
            this.mPreambula.TabIndex = 1;
            this.mPreambula.WithoutFormatting = false;
            // 
            // mPodstawa
            // 
            this.mPodstawa.BackColor = System.Drawing.Color.Transparent;
            this.mPodstawa.Dock = System.Windows.Forms.DockStyle.Top;
            this.mPodstawa.ElementType = Formatting_ElementStructure.ElementTypes.podstawaPrawna;
            this.mPodstawa.Location = new System.Drawing.Point(3, 3);
            this.mPodstawa.Name = "mPodstawa";
            this.mPodstawa.PanelName = "PODSTAWA PRAWNA";
            this.mPodstawa.Size = new System.Drawing.Size(851, 219);
            this.mPodstawa.TabIndex = 0;
            this.mPodstawa.WithoutFormatting = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(789, 572);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(708, 572);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // chkWidows
            // 
            this.chkWidows.AutoSize = true;
            this.chkWidows.Checked = true;
            this.chkWidows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWidows.Location = new System.Drawing.Point(10, 236);
            this.chkWidows.Name = "chkWidows";
            this.chkWidows.Size = new System.Drawing.Size(133, 17);
            this.chkWidows.TabIndex = 7;
            this.chkWidows.Text = "usuwaj sieroty i wdowy";
            this.chkWidows.UseVisualStyleBackColor = true;
            // 
            // frmFormattingSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(871, 605);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFormattingSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ustawienia formatowania dokumentu";
            this.tabSettings.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGlobalLeftIndent)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabSettings;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel1;
    }
}
