/*
 * Hosts a DevExpress spreadsheet that loads a workbook from a file path or from Xlsx bytes, lets
 * the user edit it, and writes it to a file, to a zip-type container or to PDF. Both public
 * constructors first run the private one, which builds the layout, sets the culture and limits
 * printing to the active sheet; they then store the collaborators and open the document. The
 * Delete, Accept and Reject buttons raise the class's events. The accept and reject menus are
 * built from the configured acceptance types on the first call to ShowTrackingChangesButtons that
 * passes its strategy check. IsLocked switches the buttons and the spreadsheet's read-only mode
 * together.
 */
using Solmeren.Core.UI.Views;
using Solmeren.WindowsForms.Dialogs.MessageBoxes;
using Solmeren.Zipx.Package.Properties.NotesElements;
using CommonShared;
using CommonShared.Extensions;
using CommonShared.Extensions.Collections;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VELVENEX.Editor.Excel.Controls
{
	/// <summary>
	/// Kontrolka z możliwością tworzenia, edycji i zapisu plików Excel
	/// </summary>
	public partial class ExcelAttachmentControl : DevExpress.XtraEditors.XtraUserControl,
		VELVENEX.Editor.Common.Controls.IBinaryAttachmentControl
	{
		#region Fields (5)

		/// <summary>
		/// Set once ShowTrackingChangesButtons has passed its strategy check, so the accept and
		/// reject menus and handlers are built on that call only.
		/// </summary>
		private bool itemLinksAdded;
		private bool isLocked;
		public event EventHandler Delete;
		public event EventHandler<AcceptanceTypeData> AcceptChanges;
		public event EventHandler<AcceptanceTypeData> RejectChanges;
		#endregion Fields

		#region Properties (6)
		public DevExpress.XtraSpreadsheet.SpreadsheetControl Spreadsheet
		{
			get { return spreadsheetControl; }
		}

		public Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelation InternalRelation
		{
			get;
			set;
		}

		public IMessageBoxControllerSingleton MessageBoxController
		{
			get;
		}

		public IConfigFileControllerSingleton ConfigFileController
		{
			get;
		}

		public Solmeren.Zipx.Package.Properties.IZipxConfiguration ZipxConf
		{
			get;
		}

		/// <summary>
		/// Write-only. True disables all three buttons and makes the spreadsheet read-only; false
		/// enables them again. Their visibility is not changed.
		/// </summary>
		public bool IsLocked
		{
			set
			{
				isLocked = value;
				btnAcceptChanges.Enabled = !value;
				btnDelete.Enabled = !value;
				btnRejectChanges.Enabled = !value;
				spreadsheetControl.ReadOnly = isLocked;
			}
		}

		#endregion Properties

		#region Constructors (3)

		/// <summary>
		/// Chained by both public constructors before they set the collaborator properties and open
		/// a document.
		/// </summary>
		private ExcelAttachmentControl()
		{
			InitializeComponent();
			
			// Copies the current thread culture with user overrides and forces a comma decimal
			// separator, replacing the fixed culture set in InitializeComponent. Numbers are then
			// shown with a comma whatever the user's settings.
			var cultureInfo = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name, true);
			cultureInfo.NumberFormat.NumberDecimalSeparator = ",";
			this.Spreadsheet.Options.Culture = cultureInfo;

			this.Spreadsheet.BeforePrintSheet += SpreadsheetControl_BeforePrintSheet;
		}

		/// <summary>
		/// Cancels every sheet except the active one, so only the sheet being viewed is printed.
		/// For example, with sheets 0, 1 and 2 and sheet 1 active, sheets 0 and 2 are skipped.
		/// </summary>
		private void SpreadsheetControl_BeforePrintSheet(object sender, DevExpress.Spreadsheet.BeforePrintSheetEventArgs e)
		{
			e.Cancel = !(this.Spreadsheet.ActiveWorksheet.Index == e.Index);
		}

		public ExcelAttachmentControl(string filePath, IMessageBoxControllerSingleton messageBoxController, Solmeren.Zipx.Package.Properties.IZipxConfiguration zipxConf)
			: this()
		{
			this.MessageBoxController = messageBoxController;
			// The config controller is reached through the message box controller, so a null
			// messageBoxController throws here, before any document is opened.
			this.ConfigFileController = MessageBoxController.LogFileController.ConfigFileController;
			this.ZipxConf = zipxConf;
			this.Open(filePath);
		}

		public ExcelAttachmentControl(byte[] fileData, IMessageBoxControllerSingleton messageBoxController, Solmeren.Zipx.Package.Properties.IZipxConfiguration zipxConf)
			: this()
		{
			this.MessageBoxController = messageBoxController;
			this.ConfigFileController = MessageBoxController.LogFileController.ConfigFileController;
			this.ZipxConf = zipxConf;
			this.Open(fileData);
		}

		#endregion Constructors
		#region VELVENEX.Editor.Common.Controls.IBinaryAttachmentControl Members (4)

		public void Open(string filePath)
		{
			this.Spreadsheet.LoadDocument(filePath);
			// Set after loading, so size and margin values later passed through the API, such as
			// those in ExportActiveWorksheetToPdf, are read as millimetres.
			this.Spreadsheet.Unit = DevExpress.Office.DocumentUnit.Millimeter;
		}

		public void Open(byte[] fileData)
		{
			// Bytes carry no file name, so the format is given explicitly as Xlsx.
			this.Spreadsheet.LoadDocument(fileData, DevExpress.Spreadsheet.DocumentFormat.Xlsx);
			this.Spreadsheet.Unit = DevExpress.Office.DocumentUnit.Millimeter;
		}

		public void ExportActiveWorksheetToPdf(string filePath)
		{
			// Defaults to portrait orientation.
			this.ExportActiveWorksheetToPdf(filePath, false);
		}

		public void ExportActiveWorksheetToPdf(string filePath, bool landscape)
		{
			var ws = Spreadsheet.ActiveWorksheet;
			// The print range runs from A1 to the last used cell. LastUsedIndex is zero-based, so
			// one is added to each index: a last used column index of 3 and row index of 9 give
			// column number 4 and row 10 for the end cell.
			var range = ws.Range["A1:{0}{1}".FormatString( //Excel Autofit
				(ws.Columns.LastUsedIndex + 1) /*not count from zero*/.GetExcelColumnName(),
				ws.Rows.LastUsedIndex + 1
				)];
			// Clearing first stops earlier print ranges from being added to this one.
			ws.ClearPrintRange(); //<-- Clear printing range
			ws.AddPrintRange(range); //<-- Add printing range
			ws.ActiveView.ShowHeadings = true; //<-- Show headers
			// Page setup is fixed to A4 in the chosen orientation, with no header or footer space.
			ws.ActiveView.PaperKind = PaperKind.A4;
			ws.ActiveView.Orientation = (landscape) ? DevExpress.Spreadsheet.PageOrientation.Landscape : DevExpress.Spreadsheet.PageOrientation.Portrait;
			ws.ActiveView.Margins.Left = 18; //0.64cm
			ws.ActiveView.Margins.Right = 18; //0.64cm
			ws.ActiveView.Margins.Footer = 0;
			ws.ActiveView.Margins.Header = 0;
			ws.ActiveView.Margins.Bottom = 17.5f; //0.62cm
			ws.ActiveView.Margins.Top = 25.0f; //0.88cm
			var options = ws.PrintOptions;
			// Prints in black and white without gridlines, scaled to fit the page, with cell
			// errors shown as dashes.
			options.BlackAndWhite = true;
			options.PrintGridlines = false;
			options.FitToPage = true;
			options.FitToWidth = 0;
			options.FitToHeight = 0;
			options.ErrorsPrintMode = DevExpress.Spreadsheet.ErrorsPrintMode.Dash;
			var exportOptions = new DevExpress.XtraPrinting.PdfExportOptions();
			exportOptions.DocumentOptions.Application = Application.ProductName;
			exportOptions.DocumentOptions.Author = string.Empty;
			// The export uses the print range set above and, through the BeforePrintSheet handler,
			// only the active worksheet.
			this.Spreadsheet.ExportToPdf(filePath);
		}
		#endregion VELVENEX.Editor.Common.Controls.IBinaryAttachmentControl Members
		#region VELVENEX.Editor.Common.Controls.IAttachmentControl Members (1)

		/// <summary>
		/// Always writes Xlsx, whatever the extension of filePath.
		/// </summary>
		public void Save(string filePath)
		{
			this.Spreadsheet.SaveDocument(filePath, DevExpress.Spreadsheet.DocumentFormat.Xlsx);
		}

		#endregion VELVENEX.Editor.Common.Controls.IAttachmentControl Members
		#region VELVENEX.Editor.Common.Controls.IDocumentZipController Members (1)

		/// <summary>
		/// Serialises the workbook to Xlsx in memory and hands the bytes to the container under
		/// fileName.
		/// </summary>
		public void Save(Solmeren.Zipx.IZipxFileController zipx, string fileName)
		{
			using (var stream = new MemoryStream())
			{
				this.Spreadsheet.SaveDocument(stream, DevExpress.Spreadsheet.DocumentFormat.Xlsx);
				zipx.Save(fileName, stream.ToArray(), true);
			}
		}
		#endregion VELVENEX.Editor.Common.Controls.IDocumentZipController Members
		#region Methods (3)

		public void ShowTrackingChangesButtons(bool flag)
		{
			// SingleUser requires the configured tracking user name to equal the change author,
			// and UserGroups always passes. BothUsers leaves isMy false, so that strategy never
			// shows the buttons.
			var isMy = false;
			switch (ZipxConf.UnitTrackingChanges.Strategy)
			{
				case UnitTrackingChangesStrategy.BothUsers:
					break;
				case UnitTrackingChangesStrategy.SingleUser:
					isMy = this.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(true).Equals(ZipxConf.UnitTrackingChanges.Author);
					break;
				case UnitTrackingChangesStrategy.UserGroups:
					isMy = true;
					break;
			}
			// This return comes before the try, so visibility is untouched and itemLinksAdded
			// stays false; a later call can still build the menus.
			if (isMy == false)
			{
				return;
			}
			try
			{
				this.btnAcceptChanges.Visible = flag;
				
				if (this.itemLinksAdded == false)
				{
					// When acceptance types are disabled, the button loses its drop-down, and a
					// plain click raises AcceptChanges with a built-in acceptance that needs no
					// cause.
					if (this.ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Disabled)
					{
						this.btnAcceptChanges.DropDownControl = null;
						this.btnAcceptChanges.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
						btnAcceptChanges.Click += (_sender, _e) =>
						{
							if (AcceptChanges.IsNotNull())
							{
								AcceptChanges(this, new AcceptanceTypeData { CauseRequired = false, Kind = UnitTrackingChangeStatus.ACCEPTED, Name = "Akceptacja" });
							}
						};
					}
					else
					{
						// Restores the designer's menu if it was removed, then adds one item per
						// ACCEPTED type. Each item's Tag holds its type, which is passed to
						// AcceptChanges on click; with no ACCEPTED types the menu stays empty.
						if (this.btnAcceptChanges.DropDownControl.IsNull())
						{
							this.btnAcceptChanges.DropDownControl = this.acceptPopupMenu;
						}
						this.btnAcceptChanges.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
						foreach (var item in ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Where(x => x.Kind == UnitTrackingChangeStatus.ACCEPTED))
						{
							var barButton = new DevExpress.XtraBars.BarButtonItem(this.barManager, item.Name);
							barButton.Tag = item;
							barButton.Glyph = this.btnAcceptChanges.Image;
							barButton.ItemClick += (object sender, DevExpress.XtraBars.ItemClickEventArgs e) => {
								if (AcceptChanges.IsNotNull())
								{
									AcceptChanges(this, e.Item.Tag as AcceptanceTypeData);
								}
							};
							this.acceptPopupMenu.AddItem(barButton);
						}
					}
				}
				// The reject side mirrors the accept side, except that its built-in rejection
				// requires a cause and its items come from the REJECTED types.
				this.btnRejectChanges.Visible = flag;
				if (this.itemLinksAdded == false)
				{
					if (this.ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Disabled)
					{
						this.btnRejectChanges.DropDownControl = null;
						this.btnRejectChanges.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
						btnRejectChanges.Click += (_sender, _e) =>
						{
							if (RejectChanges.IsNotNull())
							{
								RejectChanges(this, new AcceptanceTypeData { CauseRequired = true, Kind = UnitTrackingChangeStatus.REJECTED, Name = "Odrzucenie" });
							}
						};
					}
					else
					{
						if (this.btnRejectChanges.DropDownControl.IsNull())
						{
							this.btnRejectChanges.DropDownControl = this.rejectPopupMenu;
						}
						this.btnRejectChanges.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
						foreach (var item in ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Where(x => x.Kind == UnitTrackingChangeStatus.REJECTED))
						{
							var barButton = new DevExpress.XtraBars.BarButtonItem(this.barManager, item.Name);
							barButton.Tag = item;
							barButton.Glyph = this.btnRejectChanges.Image;
							barButton.ItemClick += (object sender, DevExpress.XtraBars.ItemClickEventArgs e) => {
								if (RejectChanges.IsNotNull())
								{
									RejectChanges(this, e.Item.Tag as AcceptanceTypeData);
								}
							};
							this.rejectPopupMenu.AddItem(barButton);
						}
					}
				}
			}
			finally
			{
				// Set in finally, so even if building a menu throws part-way, items and handlers
				// are never added a second time.
				this.itemLinksAdded = true;
			}
		}

		public void ShowDeleteButton(bool flag)
		{
			// Only enables or disables the button; it stays visible.
			this.btnDelete.Enabled = flag;
		}

		private void BtnDelete_Click(object sender, EventArgs e)
		{
			// With no subscribers, a click does nothing.
			if(Delete.IsNotNull())
			{
				this.Delete(this, e);
			}
		}

		#endregion Methods
	} // class ExcelAttachmentControl
} // namespace VELVENEX.Editor.Excel.Controls
