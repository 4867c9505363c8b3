namespace VELVENEX.Editor.Process.CommentsMerge.Forms
{
	partial class FilesListForm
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilesListForm));
			this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.btnAdd = new DevExpress.XtraBars.BarButtonItem();
			this.btnRemove = new DevExpress.XtraBars.BarButtonItem();
			this.btnCreateZipxWithMergedComments = new DevExpress.XtraBars.BarButtonItem();
			this.btnCreateExcelChangesTable = new DevExpress.XtraBars.BarButtonItem();
			this.btnCreateWordChangesTable = new DevExpress.XtraBars.BarButtonItem();
			this.rpMergeComments = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpgReports = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.filesListControl = new VELVENEX.Editor.Process.CommentsMerge.Controls.FilesListControl();
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
			this.SuspendLayout();
			// 
			// ribbon
			// 
			this.ribbon.ExpandCollapseItem.Id = 0;
			this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.ribbon.ExpandCollapseItem,
			this.btnAdd,
			this.btnRemove,
			this.btnCreateZipxWithMergedComments,
			this.btnCreateExcelChangesTable,
			this.btnCreateWordChangesTable});
			this.ribbon.Location = new System.Drawing.Point(0, 0);
			this.ribbon.MaxItemId = 6;
			this.ribbon.Name = "ribbon";
			this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
			this.rpMergeComments});
			this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
			this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowQatLocationSelector = false;
			this.ribbon.ShowToolbarCustomizeItem = false;
			this.ribbon.Size = new System.Drawing.Size(732, 143);
			this.ribbon.Toolbar.ShowCustomizeItem = false;
			this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
			// 
			// btnAdd
			// 
			this.btnAdd.Caption = "Dodaj";
			this.btnAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("btnAdd.Glyph")));
			this.btnAdd.Id = 1;
			this.btnAdd.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnAdd.LargeGlyph")));
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAdd_ItemClick);
			// 
			// btnRemove
			// 
			this.btnRemove.Caption = "Usuń";
			this.btnRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("btnRemove.Glyph")));
			this.btnRemove.Id = 2;
			this.btnRemove.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnRemove.LargeGlyph")));
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemove_ItemClick);
			// 
			// btnCreateZipxWithMergedComments
			// 
			this.btnCreateZipxWithMergedComments.Caption = "Scal w nowym dokumencie";
			this.btnCreateZipxWithMergedComments.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCreateZipxWithMergedComments.Glyph")));
			this.btnCreateZipxWithMergedComments.Id = 3;
			this.btnCreateZipxWithMergedComments.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnCreateZipxWithMergedComments.LargeGlyph")));
			this.btnCreateZipxWithMergedComments.Name = "btnCreateZipxWithMergedComments";
			this.btnCreateZipxWithMergedComments.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateZipxWithMergedComments_ItemClick);
			// 
			// btnCreateExcelChangesTable
			// 
			this.btnCreateExcelChangesTable.Caption = "Raport - komentarze i propozycje zmian";
			this.btnCreateExcelChangesTable.Id = 4;
			this.btnCreateExcelChangesTable.LargeGlyph = global::VELVENEX.Editor.Process.Properties.Resources.ChangesTableExcelReport32;
			this.btnCreateExcelChangesTable.Name = "btnCreateExcelChangesTable";
			this.btnCreateExcelChangesTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateExcelChangesTable_ItemClick);
			// 
			// btnCreateWordChangesTable
			// 
			this.btnCreateWordChangesTable.Caption = "Raport - komentarze i propozycje zmian";
			this.btnCreateWordChangesTable.Id = 5;
			this.btnCreateWordChangesTable.LargeGlyph = global::VELVENEX.Editor.Process.Properties.Resources.ChangesTableWordReport32;
			this.btnCreateWordChangesTable.Name = "btnCreateWordChangesTable";
			this.btnCreateWordChangesTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateWordChangesTable_ItemClick);
			// 
			// rpMergeComments
			// 
			this.rpMergeComments.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
			this.ribbonPageGroup1,
			this.ribbonPageGroup2,
			this.rpgReports});
			this.rpMergeComments.Name = "rpMergeComments";
			this.rpMergeComments.Text = "Scalanie dokumenty";
			// 
			// ribbonPageGroup1
			// 
			this.ribbonPageGroup1.ItemLinks.Add(this.btnAdd);
			this.ribbonPageGroup1.ItemLinks.Add(this.btnRemove);
			this.ribbonPageGroup1.Name = "ribbonPageGroup1";
			this.ribbonPageGroup1.ShowCaptionButton = false;
			this.ribbonPageGroup1.Text = "Plik";
			// 
			// ribbonPageGroup2
			// 
			this.ribbonPageGroup2.ItemLinks.Add(this.btnCreateZipxWithMergedComments);
			this.ribbonPageGroup2.Name = "ribbonPageGroup2";
			this.ribbonPageGroup2.ShowCaptionButton = false;
			this.ribbonPageGroup2.Text = "Scalanie";
			// 
			// rpgReports
			// 
			this.rpgReports.ItemLinks.Add(this.btnCreateExcelChangesTable);
			this.rpgReports.ItemLinks.Add(this.btnCreateWordChangesTable);
			this.rpgReports.Name = "rpgReports";
			this.rpgReports.ShowCaptionButton = false;
			this.rpgReports.Text = "Raporty";
			// 
			// filesListControl
			// 
			this.filesListControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filesListControl.Location = new System.Drawing.Point(0, 143);
			this.filesListControl.Name = "filesListControl";
			this.filesListControl.Size = new System.Drawing.Size(732, 331);
			this.filesListControl.TabIndex = 1;
			// 
			// FilesListForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Controls.Add(this.filesListControl);
			this.Controls.Add(this.ribbon);
			this.Name = "FilesListForm";
			this.Ribbon = this.ribbon;
			this.Text = "FilesListForm";
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
		private DevExpress.XtraBars.Ribbon.RibbonPage rpMergeComments;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
		private VELVENEX.Editor.Process.CommentsMerge.Controls.FilesListControl filesListControl;
		private DevExpress.XtraBars.BarButtonItem btnAdd;
		private DevExpress.XtraBars.BarButtonItem btnRemove;
		private DevExpress.XtraBars.BarButtonItem btnCreateZipxWithMergedComments;
		private DevExpress.XtraBars.BarButtonItem btnCreateExcelChangesTable;
		private DevExpress.XtraBars.BarButtonItem btnCreateWordChangesTable;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgReports;
	}
}
