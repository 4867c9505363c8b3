using Solmeren.Zipx.Package.Properties.NotesElements;
using Legislator.Configuration.Models;

namespace VELVENEX.Editor.Excel.Controls
{
	partial class ExcelAttachmentControl
	{
		#region Fields (15)

		private DevExpress.XtraBars.PopupMenu acceptPopupMenu;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.DropDownButton btnAcceptChanges;
		private DevExpress.XtraEditors.DropDownButton btnRejectChanges;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.PopupMenu rejectPopupMenu;
		private DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl;
		private System.Windows.Forms.Panel panelTrackingChanges;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelAttachmentControl));
            this.spreadsheetControl = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            this.panelTrackingChanges = new System.Windows.Forms.Panel();
            this.btnRejectChanges = new DevExpress.XtraEditors.DropDownButton();
            this.btnAcceptChanges = new DevExpress.XtraEditors.DropDownButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.acceptPopupMenu = new DevExpress.XtraBars.PopupMenu();
            this.rejectPopupMenu = new DevExpress.XtraBars.PopupMenu();
            this.panelTrackingChanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rejectPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // spreadsheetControl
            // 
            this.spreadsheetControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.spreadsheetControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spreadsheetControl.Location = new System.Drawing.Point(0, 0);
            this.spreadsheetControl.MenuManager = this.barManager;
            this.spreadsheetControl.Name = "spreadsheetControl";
            this.spreadsheetControl.Options.Behavior.Open = DevExpress.XtraSpreadsheet.DocumentCapability.Hidden;
            this.spreadsheetControl.Options.Behavior.Save = DevExpress.XtraSpreadsheet.DocumentCapability.Hidden;
            this.spreadsheetControl.Options.Behavior.SaveAs = DevExpress.XtraSpreadsheet.DocumentCapability.Hidden;
            this.spreadsheetControl.Options.Behavior.Worksheet.Delete = DevExpress.XtraSpreadsheet.DocumentCapability.Hidden;
            this.spreadsheetControl.Options.Behavior.Worksheet.Hide = DevExpress.XtraSpreadsheet.DocumentCapability.Hidden;
            this.spreadsheetControl.Options.Behavior.Worksheet.Insert = DevExpress.XtraSpreadsheet.DocumentCapability.Hidden;
            this.spreadsheetControl.Options.Behavior.Worksheet.Rename = DevExpress.XtraSpreadsheet.DocumentCapability.Hidden;
            this.spreadsheetControl.Options.Behavior.Worksheet.TabColor = DevExpress.XtraSpreadsheet.DocumentCapability.Hidden;
            this.spreadsheetControl.Options.Behavior.Worksheet.Unhide = DevExpress.XtraSpreadsheet.DocumentCapability.Hidden;
            this.spreadsheetControl.Options.Culture = new System.Globalization.CultureInfo("pl");
            this.spreadsheetControl.Options.TabSelector.Visibility = DevExpress.XtraSpreadsheet.SpreadsheetElementVisibility.Hidden;
            this.spreadsheetControl.Size = new System.Drawing.Size(889, 621);
            this.spreadsheetControl.TabIndex = 0;
            // 
            // panelTrackingChanges
            // 
            this.panelTrackingChanges.Controls.Add(this.btnRejectChanges);
            this.panelTrackingChanges.Controls.Add(this.btnAcceptChanges);
            this.panelTrackingChanges.Controls.Add(this.btnDelete);
            this.panelTrackingChanges.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTrackingChanges.Location = new System.Drawing.Point(0, 621);
            this.panelTrackingChanges.Name = "panelTrackingChanges";
            this.panelTrackingChanges.Size = new System.Drawing.Size(889, 36);
            this.panelTrackingChanges.TabIndex = 5;
            // 
            // btnRejectChanges
            // 
            this.btnRejectChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRejectChanges.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnRejectChanges.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.btnRejectChanges.DropDownControl = this.rejectPopupMenu;
            this.btnRejectChanges.Image = ((System.Drawing.Image)(resources.GetObject("btnRejectChanges.Image")));
            this.btnRejectChanges.Location = new System.Drawing.Point(724, 7);
            this.btnRejectChanges.Name = "btnRejectChanges";
            this.btnRejectChanges.Size = new System.Drawing.Size(91, 23);
            this.btnRejectChanges.TabIndex = 8;
            this.btnRejectChanges.Text = "Odrzuć";
            this.btnRejectChanges.Visible = false;
            // 
            // btnAcceptChanges
            // 
            this.btnAcceptChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAcceptChanges.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnAcceptChanges.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.btnAcceptChanges.DropDownControl = this.acceptPopupMenu;
            this.btnAcceptChanges.Image = ((System.Drawing.Image)(resources.GetObject("btnAcceptChanges.Image")));
            this.btnAcceptChanges.Location = new System.Drawing.Point(616, 6);
            this.btnAcceptChanges.Name = "btnAcceptChanges";
            this.btnAcceptChanges.Size = new System.Drawing.Size(102, 23);
            this.btnAcceptChanges.TabIndex = 7;
            this.btnAcceptChanges.Text = "Zaakceptuj ";
            this.btnAcceptChanges.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(821, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(60, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "Usuń";
            this.btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 8;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(889, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 621);
            this.barDockControlBottom.Size = new System.Drawing.Size(889, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 621);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(889, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 621);
            // 
            // acceptPopupMenu
            // 
            this.acceptPopupMenu.Manager = this.barManager;
            this.acceptPopupMenu.Name = "acceptPopupMenu";
            // 
            // rejectPopupMenu
            // 
            this.rejectPopupMenu.Manager = this.barManager;
            this.rejectPopupMenu.Name = "rejectPopupMenu";
            // 
            // ExcelAttachmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.spreadsheetControl);
            this.Controls.Add(this.panelTrackingChanges);
            this.Name = "ExcelAttachmentControl";
            this.Size = new System.Drawing.Size(889, 657);
            this.panelTrackingChanges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rejectPopupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion Fields
	} // class ExcelAttachmentControl
} // namespace VELVENEX.Editor.Excel.Controls
