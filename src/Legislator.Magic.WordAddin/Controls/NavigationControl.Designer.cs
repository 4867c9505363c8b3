namespace Legislator.Magic.WordAddin.Controls
{
    partial class NavigationControl
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationControl));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnRefreshTree = new DevExpress.XtraBars.BarButtonItem();
            this.btnExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnLevel1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnLevel2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnLevel3 = new DevExpress.XtraBars.BarButtonItem();
            this.btnLevel4 = new DevExpress.XtraBars.BarButtonItem();
            this.btnLevel5 = new DevExpress.XtraBars.BarButtonItem();
            this.btnLevel6 = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.btnRefreshAdditionalLinks = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddAdditionalLink = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveAdditionalLink = new DevExpress.XtraBars.BarButtonItem();
            this.btnCloseAdditionalLinksPanel = new DevExpress.XtraBars.BarButtonItem();
            this.additionalLinksStandaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.btnRecognize = new DevExpress.XtraBars.BarButtonItem();
            this.btnUpdateFromBeltetoSolmeren = new DevExpress.XtraBars.BarButtonItem();
            this.btnRebuildLegalBasis = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddToLegalBasis = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowAdditionalLinks = new DevExpress.XtraBars.BarCheckItem();
            this.legislatorAsistantStandaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.tabXmlDocumentStructure = new DevExpress.XtraTab.XtraTabPage();
            this.documentStructureTable = new DevExpress.Utils.Layout.TablePanel();
            this.searchControl1 = new DevExpress.XtraEditors.SearchControl();
            this.documentStructureTreeList = new Legislator.Magic.WordAddin.Controls.SolmerenTreeList();
            this.dsCol1 = ((DevExpress.XtraTreeList.Columns.TreeListColumn)(new DevExpress.XtraTreeList.Columns.TreeListColumn()));
            this.tabLegislatorAsistant = new DevExpress.XtraTab.XtraTabPage();
            this.legislatorAsistantTable = new DevExpress.Utils.Layout.TablePanel();
            this.additionalLinksTreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName2 = ((DevExpress.XtraTreeList.Columns.TreeListColumn)(new DevExpress.XtraTreeList.Columns.TreeListColumn()));
            this.colNameMemo2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colCount2 = ((DevExpress.XtraTreeList.Columns.TreeListColumn)(new DevExpress.XtraTreeList.Columns.TreeListColumn()));
            this.colCountLink2 = new DevExpress.XtraEditors.Repository.SolmerenRepositoryItemHyperLinkEdit();
            this.legislatorAsistantTreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName = ((DevExpress.XtraTreeList.Columns.TreeListColumn)(new DevExpress.XtraTreeList.Columns.TreeListColumn()));
            this.colNameMemo = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colCount = ((DevExpress.XtraTreeList.Columns.TreeListColumn)(new DevExpress.XtraTreeList.Columns.TreeListColumn()));
            this.colCountLink = new DevExpress.XtraEditors.Repository.SolmerenRepositoryItemHyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabXmlDocumentStructure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentStructureTable)).BeginInit();
            this.documentStructureTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentStructureTreeList)).BeginInit();
            this.tabLegislatorAsistant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.legislatorAsistantTable)).BeginInit();
            this.legislatorAsistantTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.additionalLinksTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colNameMemo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colCountLink2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.legislatorAsistantTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colNameMemo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colCountLink)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockControls.Add(this.additionalLinksStandaloneBarDockControl);
            this.barManager.DockControls.Add(this.standaloneBarDockControl2);
            this.barManager.DockControls.Add(this.legislatorAsistantStandaloneBarDockControl);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnRefreshTree,
            this.barStaticItem1,
            this.btnRefreshAdditionalLinks,
            this.btnAddAdditionalLink,
            this.btnRemoveAdditionalLink,
            this.btnRecognize,
            this.btnUpdateFromBeltetoSolmeren,
            this.btnRebuildLegalBasis,
            this.btnAddToLegalBasis,
            this.btnShowAdditionalLinks,
            this.btnCloseAdditionalLinksPanel,
            this.btnExpandAll,
            this.btnCollapseAll,
            this.btnLevel1,
            this.btnLevel2,
            this.btnLevel3,
            this.btnLevel4,
            this.btnLevel5,
            this.btnLevel6});
            this.barManager.MaxItemId = 21;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(2918, 229);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnRefreshTree, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExpandAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCollapseAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLevel1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLevel2),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLevel3),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLevel4),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLevel5),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLevel6)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl2;
            this.bar1.Text = "Struktura dokumentu";
            // 
            // btnRefreshTree
            // 
            this.btnRefreshTree.Caption = "Odśwież";
            this.btnRefreshTree.Id = 0;
            this.btnRefreshTree.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRefreshTree.ImageOptions.SvgImage")));
            this.btnRefreshTree.Name = "btnRefreshTree";
            this.btnRefreshTree.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRefreshTree_ItemClick);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.Caption = "Rozwiń wszystkie";
            this.btnExpandAll.Id = 13;
            this.btnExpandAll.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnExpandAll.ImageOptions.SvgImage")));
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnExpandAll_ItemClick);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.Caption = "Zwiń wszystkie";
            this.btnCollapseAll.Id = 14;
            this.btnCollapseAll.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCollapseAll.ImageOptions.SvgImage")));
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCollapseAll_ItemClick);
            // 
            // btnLevel1
            // 
            this.btnLevel1.Caption = "1";
            this.btnLevel1.Id = 15;
            this.btnLevel1.Name = "btnLevel1";
            this.btnLevel1.Tag = "1";
            this.btnLevel1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnLevel1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLevel1_ItemClick);
            // 
            // btnLevel2
            // 
            this.btnLevel2.Caption = "2";
            this.btnLevel2.Id = 16;
            this.btnLevel2.Name = "btnLevel2";
            this.btnLevel2.Tag = "2";
            this.btnLevel2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnLevel2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLevel1_ItemClick);
            // 
            // btnLevel3
            // 
            this.btnLevel3.Caption = "3";
            this.btnLevel3.Id = 17;
            this.btnLevel3.Name = "btnLevel3";
            this.btnLevel3.Tag = "3";
            this.btnLevel3.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnLevel3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLevel1_ItemClick);
            // 
            // btnLevel4
            // 
            this.btnLevel4.Caption = "4";
            this.btnLevel4.Id = 18;
            this.btnLevel4.Name = "btnLevel4";
            this.btnLevel4.Tag = "4";
            this.btnLevel4.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnLevel4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLevel1_ItemClick);
            // 
            // btnLevel5
            // 
            this.btnLevel5.Caption = "5";
            this.btnLevel5.Id = 19;
            this.btnLevel5.Name = "btnLevel5";
            this.btnLevel5.Tag = "5";
            this.btnLevel5.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnLevel5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLevel1_ItemClick);
            // 
            // btnLevel6
            // 
            this.btnLevel6.Caption = "6";
            this.btnLevel6.Id = 20;
            this.btnLevel6.Name = "btnLevel6";
            this.btnLevel6.Tag = "6";
            this.btnLevel6.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnLevel6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLevel1_ItemClick);
            // 
            // standaloneBarDockControl2
            // 
            this.standaloneBarDockControl2.CausesValidation = false;
            this.documentStructureTable.SetColumn(this.standaloneBarDockControl2, 0);
            this.standaloneBarDockControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.standaloneBarDockControl2.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl2.Manager = this.barManager;
            this.standaloneBarDockControl2.Margin = new System.Windows.Forms.Padding(0);
            this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
            this.documentStructureTable.SetRow(this.standaloneBarDockControl2, 0);
            this.standaloneBarDockControl2.Size = new System.Drawing.Size(493, 23);
            this.standaloneBarDockControl2.Text = "standaloneBarDockControl2";
            // 
            // bar2
            // 
            this.bar2.BarName = "Przepisy powiązane";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar2.FloatLocation = new System.Drawing.Point(2852, 238);
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRefreshAdditionalLinks),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddAdditionalLink),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveAdditionalLink),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCloseAdditionalLinksPanel)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.StandaloneBarDockControl = this.additionalLinksStandaloneBarDockControl;
            this.bar2.Text = "Przepisy powiązane";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem1.Caption = "Przepisy powiązane";
            this.barStaticItem1.Id = 1;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // btnRefreshAdditionalLinks
            // 
            this.btnRefreshAdditionalLinks.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnRefreshAdditionalLinks.Caption = "Pobierz aktualne informacje o przepisach z Obserwatorium zmian prawa";
            this.btnRefreshAdditionalLinks.Id = 2;
            this.btnRefreshAdditionalLinks.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRefreshAdditionalLinks.ImageOptions.SvgImage")));
            this.btnRefreshAdditionalLinks.Name = "btnRefreshAdditionalLinks";
            this.btnRefreshAdditionalLinks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefreshAdditionalLinks_ItemClick);
            // 
            // btnAddAdditionalLink
            // 
            this.btnAddAdditionalLink.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnAddAdditionalLink.Caption = "Dodaj powiązany przepis";
            this.btnAddAdditionalLink.Id = 3;
            this.btnAddAdditionalLink.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAddAdditionalLink.ImageOptions.SvgImage")));
            this.btnAddAdditionalLink.Name = "btnAddAdditionalLink";
            this.btnAddAdditionalLink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddAdditionalLink_ItemClick);
            // 
            // btnRemoveAdditionalLink
            // 
            this.btnRemoveAdditionalLink.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnRemoveAdditionalLink.Caption = "Usuń powiązany przepis";
            this.btnRemoveAdditionalLink.Id = 4;
            this.btnRemoveAdditionalLink.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRemoveAdditionalLink.ImageOptions.SvgImage")));
            this.btnRemoveAdditionalLink.Name = "btnRemoveAdditionalLink";
            this.btnRemoveAdditionalLink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveAdditionalLink_ItemClick);
            // 
            // btnCloseAdditionalLinksPanel
            // 
            this.btnCloseAdditionalLinksPanel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnCloseAdditionalLinksPanel.Caption = "Zamknij";
            this.btnCloseAdditionalLinksPanel.Id = 10;
            this.btnCloseAdditionalLinksPanel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCloseAdditionalLinksPanel.ImageOptions.SvgImage")));
            this.btnCloseAdditionalLinksPanel.Name = "btnCloseAdditionalLinksPanel";
            this.btnCloseAdditionalLinksPanel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCloseAdditionalLinksPanel_ItemClick);
            // 
            // additionalLinksStandaloneBarDockControl
            // 
            this.additionalLinksStandaloneBarDockControl.CausesValidation = false;
            this.legislatorAsistantTable.SetColumn(this.additionalLinksStandaloneBarDockControl, 0);
            this.additionalLinksStandaloneBarDockControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.additionalLinksStandaloneBarDockControl.Location = new System.Drawing.Point(0, 396);
            this.additionalLinksStandaloneBarDockControl.Manager = this.barManager;
            this.additionalLinksStandaloneBarDockControl.Margin = new System.Windows.Forms.Padding(0);
            this.additionalLinksStandaloneBarDockControl.Name = "additionalLinksStandaloneBarDockControl";
            this.legislatorAsistantTable.SetRow(this.additionalLinksStandaloneBarDockControl, 2);
            this.additionalLinksStandaloneBarDockControl.Size = new System.Drawing.Size(493, 26);
            this.additionalLinksStandaloneBarDockControl.Text = "standaloneBarDockControl1";
            // 
            // bar3
            // 
            this.bar3.BarName = "Asystent Legislatora";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar3.FloatLocation = new System.Drawing.Point(3024, 159);
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRecognize),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUpdateFromBeltetoSolmeren),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnRebuildLegalBasis, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnAddToLegalBasis, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnShowAdditionalLinks, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar3.OptionsBar.DisableClose = true;
            this.bar3.OptionsBar.DisableCustomization = true;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.StandaloneBarDockControl = this.legislatorAsistantStandaloneBarDockControl;
            this.bar3.Text = "Asystent Legislatora";
            // 
            // btnRecognize
            // 
            this.btnRecognize.Caption = "Wyszukaj ponownie";
            this.btnRecognize.Id = 5;
            this.btnRecognize.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRecognize.ImageOptions.SvgImage")));
            this.btnRecognize.Name = "btnRecognize";
            this.btnRecognize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRecognize_ItemClick);
            // 
            // btnUpdateFromBeltetoSolmeren
            // 
            this.btnUpdateFromBeltetoSolmeren.Caption = "Sprawdź aktualność przepisów";
            this.btnUpdateFromBeltetoSolmeren.Id = 6;
            this.btnUpdateFromBeltetoSolmeren.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnUpdateFromBeltetoSolmeren.ImageOptions.SvgImage")));
            this.btnUpdateFromBeltetoSolmeren.Name = "btnUpdateFromBeltetoSolmeren";
            this.btnUpdateFromBeltetoSolmeren.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUpdateFromBeltetoSolmeren_ItemClick);
            // 
            // btnRebuildLegalBasis
            // 
            this.btnRebuildLegalBasis.Caption = "Popraw";
            this.btnRebuildLegalBasis.Id = 7;
            this.btnRebuildLegalBasis.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnRebuildLegalBasis.ImageOptions.SvgImage")));
            this.btnRebuildLegalBasis.Name = "btnRebuildLegalBasis";
            this.btnRebuildLegalBasis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRebuildLegalBasis_ItemClick);
            // 
            // btnAddToLegalBasis
            // 
            this.btnAddToLegalBasis.Caption = "Dodaj";
            this.btnAddToLegalBasis.Id = 8;
            this.btnAddToLegalBasis.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAddToLegalBasis.ImageOptions.SvgImage")));
            this.btnAddToLegalBasis.Name = "btnAddToLegalBasis";
            this.btnAddToLegalBasis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddToLegalBasis_ItemClick);
            // 
            // btnShowAdditionalLinks
            // 
            this.btnShowAdditionalLinks.BindableChecked = true;
            this.btnShowAdditionalLinks.Caption = "Powiązane";
            this.btnShowAdditionalLinks.Checked = true;
            this.btnShowAdditionalLinks.Id = 9;
            this.btnShowAdditionalLinks.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnShowAdditionalLinks.ImageOptions.SvgImage")));
            this.btnShowAdditionalLinks.Name = "btnShowAdditionalLinks";
            this.btnShowAdditionalLinks.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnShowAdditionalLinks_CheckedChanged);
            // 
            // legislatorAsistantStandaloneBarDockControl
            // 
            this.legislatorAsistantStandaloneBarDockControl.CausesValidation = false;
            this.legislatorAsistantTable.SetColumn(this.legislatorAsistantStandaloneBarDockControl, 0);
            this.legislatorAsistantStandaloneBarDockControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legislatorAsistantStandaloneBarDockControl.Location = new System.Drawing.Point(0, 0);
            this.legislatorAsistantStandaloneBarDockControl.Manager = this.barManager;
            this.legislatorAsistantStandaloneBarDockControl.Margin = new System.Windows.Forms.Padding(0);
            this.legislatorAsistantStandaloneBarDockControl.Name = "legislatorAsistantStandaloneBarDockControl";
            this.legislatorAsistantTable.SetRow(this.legislatorAsistantStandaloneBarDockControl, 0);
            this.legislatorAsistantStandaloneBarDockControl.Size = new System.Drawing.Size(493, 26);
            this.legislatorAsistantStandaloneBarDockControl.Text = "standaloneBarDockControl1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(495, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 727);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(495, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 727);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(495, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 727);
            // 
            // tabs
            // 
            this.tabs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabs.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(0, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabXmlDocumentStructure;
            this.tabs.Size = new System.Drawing.Size(495, 727);
            this.tabs.TabIndex = 6;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabXmlDocumentStructure,
            this.tabLegislatorAsistant});
            this.tabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.Tabs_SelectedPageChanged);
            // 
            // tabXmlDocumentStructure
            // 
            this.tabXmlDocumentStructure.Controls.Add(this.documentStructureTable);
            this.tabXmlDocumentStructure.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("tabXmlDocumentStructure.ImageOptions.SvgImage")));
            this.tabXmlDocumentStructure.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.tabXmlDocumentStructure.Margin = new System.Windows.Forms.Padding(0);
            this.tabXmlDocumentStructure.Name = "tabXmlDocumentStructure";
            this.tabXmlDocumentStructure.Size = new System.Drawing.Size(493, 699);
            this.tabXmlDocumentStructure.Text = "Struktura dokumentu";
            // 
            // documentStructureTable
            // 
            this.documentStructureTable.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.documentStructureTable.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.documentStructureTable.Controls.Add(this.searchControl1);
            this.documentStructureTable.Controls.Add(this.standaloneBarDockControl2);
            this.documentStructureTable.Controls.Add(this.documentStructureTreeList);
            this.documentStructureTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentStructureTable.Location = new System.Drawing.Point(0, 0);
            this.documentStructureTable.Margin = new System.Windows.Forms.Padding(0);
            this.documentStructureTable.Name = "documentStructureTable";
            this.documentStructureTable.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F)});
            this.documentStructureTable.Size = new System.Drawing.Size(493, 699);
            this.documentStructureTable.TabIndex = 1;
            // 
            // searchControl1
            // 
            this.searchControl1.Client = this.documentStructureTreeList;
            this.documentStructureTable.SetColumn(this.searchControl1, 0);
            this.searchControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchControl1.Location = new System.Drawing.Point(0, 23);
            this.searchControl1.Margin = new System.Windows.Forms.Padding(0);
            this.searchControl1.MenuManager = this.barManager;
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.searchControl1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl1.Properties.Client = this.documentStructureTreeList;
            this.searchControl1.Properties.NullValuePrompt = "Znajdź w strukturze dokumentu...";
            this.documentStructureTable.SetRow(this.searchControl1, 1);
            this.searchControl1.Size = new System.Drawing.Size(493, 26);
            this.searchControl1.TabIndex = 2;
            // 
            // documentStructureTreeList
            // 
            this.documentStructureTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.documentStructureTable.SetColumn(this.documentStructureTreeList, 0);
            this.documentStructureTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.dsCol1});
            this.documentStructureTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentStructureTreeList.Location = new System.Drawing.Point(0, 49);
            this.documentStructureTreeList.Margin = new System.Windows.Forms.Padding(0);
            this.documentStructureTreeList.Name = "documentStructureTreeList";
            this.documentStructureTreeList.OptionsBehavior.Editable = false;
            this.documentStructureTreeList.OptionsBehavior.ReadOnly = true;
            this.documentStructureTreeList.OptionsCustomization.AllowBandMoving = false;
            this.documentStructureTreeList.OptionsCustomization.AllowBandResizing = false;
            this.documentStructureTreeList.OptionsCustomization.AllowColumnMoving = false;
            this.documentStructureTreeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.documentStructureTreeList.OptionsView.ShowColumns = false;
            this.documentStructureTreeList.OptionsView.ShowHorzLines = false;
            this.documentStructureTreeList.OptionsView.ShowIndicator = false;
            this.documentStructureTreeList.OptionsView.ShowVertLines = false;
            this.documentStructureTable.SetRow(this.documentStructureTreeList, 2);
            this.documentStructureTreeList.Size = new System.Drawing.Size(493, 650);
            this.documentStructureTreeList.TabIndex = 0;
            this.documentStructureTreeList.TreeLevelWidth = 12;
            // 
            // dsCol1
            // 
            this.dsCol1.Caption = "Nazwa";
            this.dsCol1.FieldName = "Nazwa";
            this.dsCol1.Name = "dsCol1";
            this.dsCol1.Visible = true;
            this.dsCol1.VisibleIndex = 0;
            // 
            // tabLegislatorAsistant
            // 
            this.tabLegislatorAsistant.Controls.Add(this.legislatorAsistantTable);
            this.tabLegislatorAsistant.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("tabLegislatorAsistant.ImageOptions.SvgImage")));
            this.tabLegislatorAsistant.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.tabLegislatorAsistant.Margin = new System.Windows.Forms.Padding(0);
            this.tabLegislatorAsistant.Name = "tabLegislatorAsistant";
            this.tabLegislatorAsistant.Size = new System.Drawing.Size(493, 699);
            this.tabLegislatorAsistant.Text = "Asystent Legislatora";
            // 
            // legislatorAsistantTable
            // 
            this.legislatorAsistantTable.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.legislatorAsistantTable.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.legislatorAsistantTable.Controls.Add(this.legislatorAsistantStandaloneBarDockControl);
            this.legislatorAsistantTable.Controls.Add(this.additionalLinksTreeList);
            this.legislatorAsistantTable.Controls.Add(this.additionalLinksStandaloneBarDockControl);
            this.legislatorAsistantTable.Controls.Add(this.legislatorAsistantTreeList);
            this.legislatorAsistantTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legislatorAsistantTable.Location = new System.Drawing.Point(0, 0);
            this.legislatorAsistantTable.Margin = new System.Windows.Forms.Padding(0);
            this.legislatorAsistantTable.Name = "legislatorAsistantTable";
            this.legislatorAsistantTable.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 40F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 30F)});
            this.legislatorAsistantTable.Size = new System.Drawing.Size(493, 699);
            this.legislatorAsistantTable.TabIndex = 1;
            // 
            // additionalLinksTreeList
            // 
            this.additionalLinksTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.legislatorAsistantTable.SetColumn(this.additionalLinksTreeList, 0);
            this.additionalLinksTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName2,
            this.colCount2});
            this.additionalLinksTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.additionalLinksTreeList.Location = new System.Drawing.Point(0, 422);
            this.additionalLinksTreeList.Margin = new System.Windows.Forms.Padding(0);
            this.additionalLinksTreeList.Name = "additionalLinksTreeList";
            this.additionalLinksTreeList.OptionsBehavior.Editable = false;
            this.additionalLinksTreeList.OptionsBehavior.ReadOnly = true;
            this.additionalLinksTreeList.OptionsView.ShowColumns = false;
            this.additionalLinksTreeList.OptionsView.ShowHorzLines = false;
            this.additionalLinksTreeList.OptionsView.ShowIndicator = false;
            this.additionalLinksTreeList.OptionsView.ShowVertLines = false;
            this.additionalLinksTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.colNameMemo2,
            this.colCountLink2});
            this.legislatorAsistantTable.SetRow(this.additionalLinksTreeList, 3);
            this.additionalLinksTreeList.Size = new System.Drawing.Size(493, 277);
            this.additionalLinksTreeList.TabIndex = 2;
            this.additionalLinksTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.NodeCellStyle);
            this.additionalLinksTreeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeList_MouseDown);
            // 
            // colName2
            // 
            this.colName2.Caption = "Nazwa";
            this.colName2.ColumnEdit = this.colNameMemo2;
            this.colName2.FieldName = "Name";
            this.colName2.Name = "colName2";
            this.colName2.Visible = true;
            this.colName2.VisibleIndex = 0;
            this.colName2.Width = 425;
            // 
            // colNameMemo2
            // 
            this.colNameMemo2.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.colNameMemo2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.colNameMemo2.Name = "colNameMemo2";
            this.colNameMemo2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // colCount2
            // 
            this.colCount2.Caption = "Ilość";
            this.colCount2.ColumnEdit = this.colCountLink2;
            this.colCount2.FieldName = "Count";
            this.colCount2.Name = "colCount2";
            this.colCount2.Visible = true;
            this.colCount2.VisibleIndex = 1;
            this.colCount2.Width = 45;
            // 
            // colCountLink2
            // 
            this.colCountLink2.AutoHeight = false;
            this.colCountLink2.Name = "colCountLink2";
            this.colCountLink2.SingleClick = true;
            this.colCountLink2.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            // 
            // legislatorAsistantTreeList
            // 
            this.legislatorAsistantTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.legislatorAsistantTable.SetColumn(this.legislatorAsistantTreeList, 0);
            this.legislatorAsistantTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colCount});
            this.legislatorAsistantTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legislatorAsistantTreeList.Location = new System.Drawing.Point(0, 26);
            this.legislatorAsistantTreeList.Margin = new System.Windows.Forms.Padding(0);
            this.legislatorAsistantTreeList.Name = "legislatorAsistantTreeList";
            this.legislatorAsistantTreeList.OptionsBehavior.Editable = false;
            this.legislatorAsistantTreeList.OptionsBehavior.ReadOnly = true;
            this.legislatorAsistantTreeList.OptionsView.ShowColumns = false;
            this.legislatorAsistantTreeList.OptionsView.ShowHorzLines = false;
            this.legislatorAsistantTreeList.OptionsView.ShowIndicator = false;
            this.legislatorAsistantTreeList.OptionsView.ShowVertLines = false;
            this.legislatorAsistantTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.colNameMemo,
            this.colCountLink});
            this.legislatorAsistantTable.SetRow(this.legislatorAsistantTreeList, 1);
            this.legislatorAsistantTreeList.Size = new System.Drawing.Size(493, 370);
            this.legislatorAsistantTreeList.TabIndex = 2;
            this.legislatorAsistantTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.NodeCellStyle);
            this.legislatorAsistantTreeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeList_MouseDown);
            // 
            // colName
            // 
            this.colName.Caption = "Nazwa";
            this.colName.ColumnEdit = this.colNameMemo;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 425;
            // 
            // colNameMemo
            // 
            this.colNameMemo.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.colNameMemo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.colNameMemo.Name = "colNameMemo";
            this.colNameMemo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // colCount
            // 
            this.colCount.Caption = "Ilość";
            this.colCount.ColumnEdit = this.colCountLink;
            this.colCount.FieldName = "Count";
            this.colCount.Name = "colCount";
            this.colCount.OptionsColumn.ReadOnly = true;
            this.colCount.Visible = true;
            this.colCount.VisibleIndex = 1;
            this.colCount.Width = 45;
            // 
            // colCountLink
            // 
            this.colCountLink.AutoHeight = false;
            this.colCountLink.Name = "colCountLink";
            this.colCountLink.SingleClick = true;
            this.colCountLink.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            // 
            // NavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(495, 727);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabXmlDocumentStructure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentStructureTable)).EndInit();
            this.documentStructureTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentStructureTreeList)).EndInit();
            this.tabLegislatorAsistant.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.legislatorAsistantTable)).EndInit();
            this.legislatorAsistantTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.additionalLinksTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colNameMemo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colCountLink2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legislatorAsistantTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colNameMemo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colCountLink)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnRefreshTree;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage tabXmlDocumentStructure;
        private DevExpress.XtraTab.XtraTabPage tabLegislatorAsistant;
        private SolmerenTreeList documentStructureTreeList;
        private DevExpress.Utils.Layout.TablePanel legislatorAsistantTable;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem btnRefreshAdditionalLinks;
        private DevExpress.XtraBars.BarButtonItem btnAddAdditionalLink;
        private DevExpress.XtraBars.BarButtonItem btnRemoveAdditionalLink;
        private DevExpress.XtraBars.StandaloneBarDockControl additionalLinksStandaloneBarDockControl;
        private DevExpress.XtraTreeList.TreeList additionalLinksTreeList;
        private DevExpress.XtraTreeList.TreeList legislatorAsistantTreeList;
        private DevExpress.Utils.Layout.TablePanel documentStructureTable;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl2;
        private DevExpress.XtraBars.BarButtonItem btnCloseAdditionalLinksPanel;
        private DevExpress.XtraBars.StandaloneBarDockControl legislatorAsistantStandaloneBarDockControl;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarButtonItem btnRecognize;
        private DevExpress.XtraBars.BarButtonItem btnUpdateFromBeltetoSolmeren;
        private DevExpress.XtraBars.BarButtonItem btnRebuildLegalBasis;
        private DevExpress.XtraBars.BarButtonItem btnAddToLegalBasis;
        private DevExpress.XtraBars.BarCheckItem btnShowAdditionalLinks;
        private DevExpress.XtraTreeList.Columns.TreeListColumn dsCol1;
        private DevExpress.XtraEditors.SearchControl searchControl1;
        private DevExpress.XtraBars.BarButtonItem btnExpandAll;
        private DevExpress.XtraBars.BarButtonItem btnCollapseAll;
        private DevExpress.XtraBars.BarButtonItem btnLevel1;
        private DevExpress.XtraBars.BarButtonItem btnLevel2;
        private DevExpress.XtraBars.BarButtonItem btnLevel3;
        private DevExpress.XtraBars.BarButtonItem btnLevel4;
        private DevExpress.XtraBars.BarButtonItem btnLevel5;
        private DevExpress.XtraBars.BarButtonItem btnLevel6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit colNameMemo;
        private DevExpress.XtraEditors.Repository.SolmerenRepositoryItemHyperLinkEdit colCountLink;

        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit colNameMemo2;
        private DevExpress.XtraEditors.Repository.SolmerenRepositoryItemHyperLinkEdit colCountLink2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCount2;
    }
}
