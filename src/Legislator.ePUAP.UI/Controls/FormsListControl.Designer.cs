namespace Legislator.ePUAP.UI.Controls
{
    partial class FormsListControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormsListControl));
            this.recentItemControl = new DevExpress.XtraBars.Ribbon.RecentItemControl();
            this.recentStackPanel2 = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.recentStackPanel1 = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.tabRDU = new DevExpress.XtraBars.Ribbon.RecentTabItem();
            this.recentStackPanel3 = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.AN_F_W_MELBEREL = new DevExpress.XtraBars.Ribbon.RecentPinItem();
            this.tabEnadzor = new DevExpress.XtraBars.Ribbon.RecentTabItem();
            this.eNadzorRecentStackPanel = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.e_Nadzor = new DevExpress.XtraBars.Ribbon.RecentPinItem();
            this.e_Nadzor_Protocol = new DevExpress.XtraBars.Ribbon.RecentPinItem();
            this.tabRio = new DevExpress.XtraBars.Ribbon.RecentTabItem();
            this.rioRecentStackPanel = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.RioOpinion = new DevExpress.XtraBars.Ribbon.RecentPinItem();
            this.RioProtocol = new DevExpress.XtraBars.Ribbon.RecentPinItem();
            this.Rio = new DevExpress.XtraBars.Ribbon.RecentPinItem();
            this.tabRDU_Cancel = new DevExpress.XtraBars.Ribbon.RecentTabItem();
            this.rejectRecentStackPanel = new DevExpress.XtraBars.Ribbon.RecentStackPanel();
            this.AN_F_W_A_N = new DevExpress.XtraBars.Ribbon.RecentPinItem();
            this.recentSeparatorItem1 = new DevExpress.XtraBars.Ribbon.RecentSeparatorItem();
            this.btnOpen = new DevExpress.XtraBars.Ribbon.RecentPinItem();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.recentItemControl)).BeginInit();
            this.SuspendLayout();
            // 
            // recentItemControl
            // 
            this.recentItemControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.recentItemControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.recentItemControl.DefaultContentPanel = this.recentStackPanel2;
            this.recentItemControl.Location = new System.Drawing.Point(0, 49);
            this.recentItemControl.MainPanel = this.recentStackPanel1;
            this.recentItemControl.Name = "recentItemControl";
            this.recentItemControl.SelectedTab = this.tabEnadzor;
            this.recentItemControl.ShowTitle = false;
            this.recentItemControl.Size = new System.Drawing.Size(994, 610);
            this.recentItemControl.TabIndex = 0;
            this.recentItemControl.Title = "Lista formularzy";
            // 
            // recentStackPanel2
            // 
            this.recentStackPanel2.Name = "recentStackPanel2";
            this.recentStackPanel2.SelectedItem = null;
            // 
            // recentStackPanel1
            // 
            this.recentStackPanel1.Items.AddRange(new DevExpress.XtraBars.Ribbon.RecentItemBase[] {
            this.tabRDU,
            this.tabEnadzor,
            this.tabRio,
            this.tabRDU_Cancel,
            this.recentSeparatorItem1,
            this.btnOpen});
            this.recentStackPanel1.Name = "recentStackPanel1";
            this.recentStackPanel1.SelectedItem = this.tabEnadzor;
            // 
            // tabRDU
            // 
            this.tabRDU.Caption = "Publikacja w Dzienniku Urzędowym";
            this.tabRDU.Glyph = global::Legislator.ePUAP.UI.Properties.Resources.RDU;
            this.tabRDU.Name = "tabRDU";
            this.tabRDU.SuperTip = null;
            this.tabRDU.TabPanel = this.recentStackPanel3;
            // 
            // recentStackPanel3
            // 
            this.recentStackPanel3.Caption = "Publikacja w Dzienniku Urzędowym";
            this.recentStackPanel3.Glyph = global::Legislator.ePUAP.UI.Properties.Resources.RDU;
            this.recentStackPanel3.Items.AddRange(new DevExpress.XtraBars.Ribbon.RecentItemBase[] {
            this.AN_F_W_MELBEREL});
            this.recentStackPanel3.Name = "recentStackPanel3";
            this.recentStackPanel3.SelectedItem = null;
            // 
            // AN_F_W_MELBEREL
            // 
            this.AN_F_W_MELBEREL.Caption = "Wniosek o ogłoszenie aktów w Dzienniku Urzędowym Województwa (pliki ZIPX / ZIP)";
            this.AN_F_W_MELBEREL.Description = "AN_F.W.MELBEREL";
            this.AN_F_W_MELBEREL.Name = "AN_F_W_MELBEREL";
            this.AN_F_W_MELBEREL.PinButtonVisibility = DevExpress.XtraBars.Ribbon.RecentPinButtonVisibility.Always;
            this.AN_F_W_MELBEREL.ShowDescription = false;
            this.AN_F_W_MELBEREL.SuperTip = null;
            this.AN_F_W_MELBEREL.ItemClick += new DevExpress.XtraBars.Ribbon.RecentItemEventHandler(this.AN_F_W_MELBEREL_ItemClick);
            // 
            // tabEnadzor
            // 
            this.tabEnadzor.Caption = "Nadzór prawny Wojewody";
            this.tabEnadzor.Glyph = global::Legislator.ePUAP.UI.Properties.Resources.Enadzor;
            this.tabEnadzor.Name = "tabEnadzor";
            this.tabEnadzor.SuperTip = null;
            this.tabEnadzor.TabPanel = this.eNadzorRecentStackPanel;
            // 
            // eNadzorRecentStackPanel
            // 
            this.eNadzorRecentStackPanel.Appearance.Options.UseTextOptions = true;
            this.eNadzorRecentStackPanel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.eNadzorRecentStackPanel.Caption = "Nadzór prawny Wojewody";
            this.eNadzorRecentStackPanel.Glyph = global::Legislator.ePUAP.UI.Properties.Resources.Enadzor;
            this.eNadzorRecentStackPanel.Items.AddRange(new DevExpress.XtraBars.Ribbon.RecentItemBase[] {
            this.e_Nadzor,
            this.e_Nadzor_Protocol});
            this.eNadzorRecentStackPanel.Name = "eNadzorRecentStackPanel";
            this.eNadzorRecentStackPanel.SelectedItem = null;
            // 
            // e_Nadzor
            // 
            this.e_Nadzor.Caption = "Pismo z aktami do nadzoru prawnego Wojewody";
            this.e_Nadzor.Description = "e_Nadzor";
            this.e_Nadzor.Name = "e_Nadzor";
            this.e_Nadzor.PinButtonVisibility = DevExpress.XtraBars.Ribbon.RecentPinButtonVisibility.Always;
            this.e_Nadzor.ShowDescription = false;
            this.e_Nadzor.SuperTip = null;
            this.e_Nadzor.ItemClick += new DevExpress.XtraBars.Ribbon.RecentItemEventHandler(this.e_Nadzor_ItemClick);
            // 
            // e_Nadzor_Protocol
            // 
            this.e_Nadzor_Protocol.Appearances.ItemHovered.Options.UseTextOptions = true;
            this.e_Nadzor_Protocol.Appearances.ItemHovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.e_Nadzor_Protocol.Appearances.ItemNormal.Options.UseTextOptions = true;
            this.e_Nadzor_Protocol.Appearances.ItemNormal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.e_Nadzor_Protocol.Caption = "Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru Wojewody (np.: wyciąg z protokołu sesji rady)";
            this.e_Nadzor_Protocol.Description = "e_Nadzor_Protocol";
            this.e_Nadzor_Protocol.Name = "e_Nadzor_Protocol";
            this.e_Nadzor_Protocol.PinButtonVisibility = DevExpress.XtraBars.Ribbon.RecentPinButtonVisibility.Always;
            this.e_Nadzor_Protocol.ShowDescription = false;
            this.e_Nadzor_Protocol.SuperTip = null;
            this.e_Nadzor_Protocol.ItemClick += new DevExpress.XtraBars.Ribbon.RecentItemEventHandler(this.E_Nadzor_Protocol_ItemClick);
            // 
            // tabRio
            // 
            this.tabRio.Caption = "Nadzór prawny RIO";
            this.tabRio.Glyph = global::Legislator.ePUAP.UI.Properties.Resources.Rio;
            this.tabRio.Name = "tabRio";
            this.tabRio.SuperTip = null;
            this.tabRio.TabPanel = this.rioRecentStackPanel;
            // 
            // rioRecentStackPanel
            // 
            this.rioRecentStackPanel.Appearance.Options.UseTextOptions = true;
            this.rioRecentStackPanel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.rioRecentStackPanel.Caption = "Nadzór prawny RIO";
            this.rioRecentStackPanel.Glyph = global::Legislator.ePUAP.UI.Properties.Resources.Rio;
            this.rioRecentStackPanel.Items.AddRange(new DevExpress.XtraBars.Ribbon.RecentItemBase[] {
            this.RioOpinion,
            this.RioProtocol,
            this.Rio});
            this.rioRecentStackPanel.Name = "rioRecentStackPanel";
            this.rioRecentStackPanel.SelectedItem = null;
            // 
            // RioOpinion
            // 
            this.RioOpinion.Caption = "Pismo z aktami / innymi dokumentami do wydania Opinii RIO";
            this.RioOpinion.Description = "RioOpinion";
            this.RioOpinion.Name = "RioOpinion";
            this.RioOpinion.PinButtonVisibility = DevExpress.XtraBars.Ribbon.RecentPinButtonVisibility.Always;
            this.RioOpinion.ShowDescription = false;
            this.RioOpinion.SuperTip = null;
            this.RioOpinion.ItemClick += new DevExpress.XtraBars.Ribbon.RecentItemEventHandler(this.RioOpinion_ItemClick);
            // 
            // RioProtocol
            // 
            this.RioProtocol.Appearances.ItemHovered.Options.UseTextOptions = true;
            this.RioProtocol.Appearances.ItemHovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.RioProtocol.Appearances.ItemNormal.Options.UseTextOptions = true;
            this.RioProtocol.Appearances.ItemNormal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.RioProtocol.Caption = "Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru RIO (np.: wyciąg z protokołu sesji rady)";
            this.RioProtocol.Description = "RioProtocol";
            this.RioProtocol.Name = "RioProtocol";
            this.RioProtocol.PinButtonVisibility = DevExpress.XtraBars.Ribbon.RecentPinButtonVisibility.Always;
            this.RioProtocol.ShowDescription = false;
            this.RioProtocol.SuperTip = null;
            this.RioProtocol.ItemClick += new DevExpress.XtraBars.Ribbon.RecentItemEventHandler(this.RioProtocol_ItemClick);
            // 
            // Rio
            // 
            this.Rio.Caption = "Pismo z aktami do nadzoru prawnego Regionalnej Izby Obrachunkowej";
            this.Rio.Description = "Rio";
            this.Rio.Name = "Rio";
            this.Rio.PinButtonVisibility = DevExpress.XtraBars.Ribbon.RecentPinButtonVisibility.Always;
            this.Rio.ShowDescription = false;
            this.Rio.SuperTip = null;
            this.Rio.ItemClick += new DevExpress.XtraBars.Ribbon.RecentItemEventHandler(this.Rio_ItemClick);
            // 
            // tabRDU_Cancel
            // 
            this.tabRDU_Cancel.Caption = "Wycofanie aktów z publikacji";
            this.tabRDU_Cancel.Glyph = global::Legislator.ePUAP.UI.Properties.Resources.RDU_Cancel;
            this.tabRDU_Cancel.Name = "tabRDU_Cancel";
            this.tabRDU_Cancel.SuperTip = null;
            this.tabRDU_Cancel.TabPanel = this.rejectRecentStackPanel;
            // 
            // rejectRecentStackPanel
            // 
            this.rejectRecentStackPanel.Appearance.Options.UseTextOptions = true;
            this.rejectRecentStackPanel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.rejectRecentStackPanel.Caption = "Wycofanie aktów z publikacji";
            this.rejectRecentStackPanel.Glyph = global::Legislator.ePUAP.UI.Properties.Resources.RDU_Cancel;
            this.rejectRecentStackPanel.Items.AddRange(new DevExpress.XtraBars.Ribbon.RecentItemBase[] {
            this.AN_F_W_A_N});
            this.rejectRecentStackPanel.Name = "rejectRecentStackPanel";
            this.rejectRecentStackPanel.SelectedItem = null;
            // 
            // AN_F_W_A_N
            // 
            this.AN_F_W_A_N.Caption = "Wniosek o wycofanie aktów  z publikacji w Dz. Urz. / z nadzoru RIO / Wojewody";
            this.AN_F_W_A_N.Description = "AN_F.W.A.N";
            this.AN_F_W_A_N.Name = "AN_F_W_A_N";
            this.AN_F_W_A_N.PinButtonVisibility = DevExpress.XtraBars.Ribbon.RecentPinButtonVisibility.Always;
            this.AN_F_W_A_N.ShowDescription = false;
            this.AN_F_W_A_N.SuperTip = null;
            this.AN_F_W_A_N.ItemClick += new DevExpress.XtraBars.Ribbon.RecentItemEventHandler(this.AN_F_W_A_N_ItemClick);
            // 
            // recentSeparatorItem1
            // 
            this.recentSeparatorItem1.Name = "recentSeparatorItem1";
            this.recentSeparatorItem1.SuperTip = null;
            // 
            // btnOpen
            // 
            this.btnOpen.Caption = "Otwórz wniosek";
            this.btnOpen.Description = null;
            this.btnOpen.Glyph = ((System.Drawing.Image)(resources.GetObject("btnOpen.Glyph")));
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.PinButtonVisibility = DevExpress.XtraBars.Ribbon.RecentPinButtonVisibility.Always;
            this.btnOpen.SuperTip = null;
            this.btnOpen.ItemClick += new DevExpress.XtraBars.Ribbon.RecentItemEventHandler(this.btnOpen_ItemClick);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(13, 24);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(127, 19);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Wybór formularza";
            // 
            // FormsListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.recentItemControl);
            this.Name = "FormsListControl";
            this.Size = new System.Drawing.Size(994, 659);
            ((System.ComponentModel.ISupportInitialize)(this.recentItemControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RecentItemControl recentItemControl;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel recentStackPanel2;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel recentStackPanel1;
        private DevExpress.XtraBars.Ribbon.RecentTabItem tabRDU;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel recentStackPanel3;
        private DevExpress.XtraBars.Ribbon.RecentPinItem AN_F_W_MELBEREL;
        private DevExpress.XtraBars.Ribbon.RecentTabItem tabEnadzor;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel eNadzorRecentStackPanel;
        private DevExpress.XtraBars.Ribbon.RecentPinItem e_Nadzor;
        private DevExpress.XtraBars.Ribbon.RecentTabItem tabRio;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel rioRecentStackPanel;
        private DevExpress.XtraBars.Ribbon.RecentPinItem RioOpinion;
        private DevExpress.XtraBars.Ribbon.RecentPinItem RioProtocol;
        private DevExpress.XtraBars.Ribbon.RecentPinItem Rio;
        private DevExpress.XtraBars.Ribbon.RecentTabItem tabRDU_Cancel;
        private DevExpress.XtraBars.Ribbon.RecentStackPanel rejectRecentStackPanel;
        private DevExpress.XtraBars.Ribbon.RecentPinItem AN_F_W_A_N;
        private DevExpress.XtraBars.Ribbon.RecentSeparatorItem recentSeparatorItem1;
        private DevExpress.XtraBars.Ribbon.RecentPinItem btnOpen;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraBars.Ribbon.RecentPinItem e_Nadzor_Protocol;
    }
}
