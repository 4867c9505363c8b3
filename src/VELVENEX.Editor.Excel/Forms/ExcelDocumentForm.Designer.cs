namespace VELVENEX.Editor.Excel.Forms
{
    partial class ExcelDocumentForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnPdfExport = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportHTML = new DevExpress.XtraBars.BarButtonItem();
            this.rpFile = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.spreadsheetControl = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnPdfExport,
            this.btnExportHTML});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 3;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpFile});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.Size = new System.Drawing.Size(900, 143);
            // 
            // btnPdfExport
            // 
            this.btnPdfExport.Caption = "Zapisz jako PDF";
            this.btnPdfExport.Id = 1;
            this.btnPdfExport.Name = "btnPdfExport";
            this.btnPdfExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPdfExport_ItemClick);
            // 
            // btnExportHTML
            // 
            this.btnExportHTML.Caption = "Zapisz jako HTML";
            this.btnExportHTML.Id = 2;
            this.btnExportHTML.Name = "btnExportHTML";
            this.btnExportHTML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExportHTML_ItemClick);
            // 
            // rpFile
            // 
            this.rpFile.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgExport});
            this.rpFile.Name = "rpFile";
            this.rpFile.Text = "Plik";
            // 
            // rpgExport
            // 
            this.rpgExport.ItemLinks.Add(this.btnPdfExport);
            this.rpgExport.ItemLinks.Add(this.btnExportHTML);
            this.rpgExport.Name = "rpgExport";
            this.rpgExport.ShowCaptionButton = false;
            this.rpgExport.Text = "Eksport";
            // 
            // spreadsheetControl
            // 
            this.spreadsheetControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spreadsheetControl.Location = new System.Drawing.Point(0, 143);
            this.spreadsheetControl.Name = "spreadsheetControl";
            this.spreadsheetControl.Size = new System.Drawing.Size(900, 457);
            this.spreadsheetControl.TabIndex = 1;
            // 
            // ExcelDocumentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.spreadsheetControl);
            this.Controls.Add(this.ribbon);
            this.Name = "ExcelDocumentForm";
            this.Ribbon = this.ribbon;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExcelDocumentForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem btnPdfExport;
        private DevExpress.XtraBars.BarButtonItem btnExportHTML;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpFile;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgExport;
        private DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl;
    }
}
