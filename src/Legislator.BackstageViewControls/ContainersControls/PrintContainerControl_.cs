/*
 * Shows a PDF in a viewer beside a left panel of print settings and sends it to a printer the user
 * picks. At run time OnShown calls LoadData, which fills the printer drop-down through
 * LoadPrinters. In LoadPrinters, WMI supplies each printer's name, default flag and duplex
 * support, and the shell Printers folder supplies display captions and icons that are matched to
 * printers by name. The selected PrinterInfo lives in btnPrinter.Tag and the sided mode lives in
 * btnDuplex.Tag as 1, 2 or 3. btnPrint_Click reads both tags, together with the copies and page
 * spinners set up by LoadPdf, to build the print settings.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPdfViewer;
using Legislator.Structures;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContainersControls
{
	/// <summary>
	/// Backstage page that previews a PDF and prints it to a printer chosen from the installed
	/// printers, with copies, a page range and a one- or two-sided mode.
	/// </summary>
	internal class PrintContainerControl_ : ContainersControlsBase, IPrintContainerControl, IDisposable
	{
		private System.ComponentModel.IContainer components;
		private PdfViewer pdfViewer;
		private Panel panelLeft;
		private SimpleButton btnPrint;
		private SpinEdit txtCopies;
		private LabelControl labelControl2;
		private LabelControl labelControl1;
		private DevExpress.Utils.ImageCollection imageCollection;
		private SpinEdit txtPageTo;
		private LabelControl labelControl5;
		private SpinEdit txtPageFrom;
		private LabelControl labelControl4;
		private LabelControl labelControl3;
		/// <summary>
		/// Its Tag holds the selected PrinterInfo, which btnPrint_Click and the properties link
		/// read; it stays null until a default printer is found or a menu item is picked.
		/// </summary>
		private DropDownButton btnPrinter;
		/// <summary>
		/// Drop-down of btnPrinter; each LoadPrinters call rebuilds it with one item per printer.
		/// </summary>
		private PopupMenu popupMenu;
		private BarButtonItem barButtonItem1;
		/// <summary>
		/// Owns every bar item; LoadPrinters removes all items whose Tag is not "Paper" before
		/// adding new printer items.
		/// </summary>
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private HyperlinkLabelControl lblPrinterProperties;
		/// <summary>
		/// Its Tag holds 1, 2 or 3, and btnPrint_Click casts that number to Duplex.
		/// </summary>
		private DropDownButton btnDuplex;
		private BarButtonItem btnSimplex;
		private BarButtonItem btnDuplexLong;
		private BarButtonItem btnDuplexShort;
		private PopupMenu popupMenuDuplex;
		private BarCheckItem barCheckItem1;

		/// <summary>
		/// Stays null when the control is built at design time or through the private constructor.
		/// </summary>
		public Legislator.Forms.Controllers.IMessageBoxControllerSingleton MessageBoxController { get; }

		public bool IsDocumentOpened => pdfViewer.IsDocumentOpened;

		/// <summary>
		/// Builds the designer layout only; the public constructor chains here before setting the
		/// controller.
		/// </summary>
		private PrintContainerControl_()
		{
			InitializeComponent();
		}

		public PrintContainerControl_(Legislator.Forms.Controllers.IMessageBoxControllerSingleton messageBoxController) : this()
		{
			// MessageBoxController is set only at run time, so the designer can build the control
			// without it.
			if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
			{
				this.MessageBoxController = messageBoxController;
			}
		}

		public void LoadPdf(string filePath)
		{
			// The page spinners are bounded by the loaded document's page count. The range starts
			// as the whole document, from 1 to PageCount.
			pdfViewer.LoadDocument(filePath);
			txtPageFrom.Value = 1;
			txtPageTo.Value = pdfViewer.PageCount;
			txtPageFrom.Properties.MinValue = 1;
			txtPageTo.Properties.MinValue = 1;
			// These maximums replace the designer's 1000, so for a 12-page document both spinners
			// allow only 1 to 12.
			txtPageFrom.Properties.MaxValue = pdfViewer.PageCount;
			txtPageTo.Properties.MaxValue = pdfViewer.PageCount;
		}

		/// <summary>
		/// Layout is suspended around loading and restyling so the panel is laid out once after
		/// both.
		/// </summary>
		protected override void OnShown(object sender, EventArgs e)
		{
			base.OnShown(sender, e);
			// Printers are loaded only at run time, because the WMI and shell queries are skipped
			// in the designer.
			if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
			{
				try
				{
					SuspendLayout();
					LoadData();
					// Runs after LoadData so the labels present by then receive the current skin
					// and colour.
					OnStyleChanged();
				}
				finally
				{
					ResumeLayout();
				}
			}
		}
		protected override void OnStyleChanged()
		{
			base.OnStyleChanged();
			// Each label returned by GetControls stops using the default look and feel, takes the
			// current default skin name and gets the fore colour from GetForeColor.
			this.GetControls<LabelControl>().ToList().ForEach(c =>
			{
				c.LookAndFeel.UseDefaultLookAndFeel = false;
				c.LookAndFeel.SkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
				c.Appearance.ForeColor = GetForeColor();
			});
		}
		/// <summary>
		/// Can be called again to refresh the printer list; the DataLoading flag stops nested calls
		/// during a load.
		/// </summary>
		public override void LoadData()
		{
			if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
			{
				// Guards against reentry while a load is in progress. The flag is reset in
				// finally, so a failed load does not block later calls.
				if (DataLoading)
					return;

				try
				{
					DataLoading = true;
					SuspendLayout();
					base.Dock = DockStyle.Fill;
					base.BackColor = Color.Transparent;
					LoadPrinters();
					// Each load resets the sided choice to one-sided, matching tag 1 set below.
					btnDuplex.Image = btnSimplex.Glyph;
					btnDuplex.Text = btnSimplex.Caption;
					// Tags 1, 2 and 3 are cast to System.Drawing.Printing.Duplex in
					// btnPrint_Click, giving Simplex, Vertical and Horizontal. Vertical flips on
					// the long edge and Horizontal on the short edge, so the tags must stay in
					// step with the three menu handlers.
					btnDuplex.Tag = 1;
					base.LoadData();
				}
				finally
				{
					DataLoading = false;
					ResumeLayout();
				}
			}
		}

		/// <summary>
		/// Builds the printer list from WMI, attaches shell captions and icons by name, selects the
		/// default printer and rebuilds the drop-down menu.
		/// </summary>
		private void LoadPrinters()
		{
			List<PrinterInfo> printersInfo = new List<PrinterInfo>();
			// Numbering starts at 1 and follows enumeration order; the fallback branch continues
			// the same counter.
			int index = 1;

			// Without WMI (Mono) the printers come from System.Drawing.Printing, named as the system
			// names them.
			try
			{
				ManagementObjectSearcher searcher =
					new ManagementObjectSearcher("SELECT * from Win32_Printer");

				foreach (ManagementObject queryObj in searcher.Get())
				{
					var shareName = queryObj.GetPropertyValue("ShareName").AsString();
					if (shareName.IsNullOrWhiteSpace())
						shareName = queryObj.GetPropertyValue("Caption").AsString();
					if (shareName.IsNullOrWhiteSpace())
						shareName = queryObj.GetPropertyValue("Name").AsString();
					bool canDuplex = false;
					// The code treats the value 3 in the WMI Capabilities array as duplex support. A
					// null or empty array leaves canDuplex false.
					ushort CAP_DUPLEX = 3;
					// A null property value casts to a null array, which the check below turns
					// into no duplex.
					ushort[] capabilities = (ushort[])queryObj.GetPropertyValue("Capabilities");
					if (capabilities.IsNotNull() && capabilities.Length > 0)
					{
						canDuplex = capabilities.Contains(CAP_DUPLEX);
					}
					// Caption and Image stay unset here and are filled later only if a shell entry
					// matches this printer.
					printersInfo.Add(new PrinterInfo
					{
						Name = queryObj.GetPropertyValue("Name").AsString(),
						ShareName = shareName,
						Default = queryObj.GetPropertyValue("Default").ToBool(),
						Index = index,
						CanDuplex = canDuplex
					});
					index++;
				}
			}
			catch (NotImplementedException)
			{
				// In this branch Caption starts as the installed name, so a printer has a caption
				// even when no shell entry matches it.
				foreach (string name in PrinterSettings.InstalledPrinters)
				{
					var settings = new PrinterSettings { PrinterName = name };
					printersInfo.Add(new PrinterInfo { Name = name, ShareName = name, Caption = name, Default = settings.IsDefaultPrinter, Index = index++, CanDuplex = settings.CanDuplex });
				}
			}

			// Reading Handle creates the window handle if it does not exist yet; the shell entries
			// are keyed by display name.
			Dictionary<String, Icon> printers = GetPrintersWithIcons(this.Handle);
			foreach (KeyValuePair<String, Icon> printer in printers)
			{
				// The shell's display name is matched to a WMI printer when it contains that
				// printer's ShareName, which falls back to Caption and then Name.
				PrinterInfo printerInfo = printersInfo.Where(x => printer.Key.Contains(x.ShareName)).FirstOrDefault();
				// FirstOrDefault takes the first printer in WMI order whose ShareName occurs in
				// the display name, so a later shell entry matching the same printer overwrites
				// its Caption and Image.
				if (printerInfo.IsNotNull())
				{
					printerInfo.Caption = printer.Key;
					printerInfo.Image = printer.Value.ToBitmap();
				}
				else
				{
					// Fallback for names holding a backslash: only the part after the last
					// backslash is matched. For example, the name "\\srv\Laser" is matched on
					// "Laser".
					printerInfo	= printersInfo.Where(x => (x.Name.LastIndexOf(@"\") != -1) && (printer.Key.Contains(x.Name.Substring(x.Name.LastIndexOf(@"\")+1)))).FirstOrDefault();
					if (printerInfo.IsNotNull())
					{ 
						printerInfo.Caption = printer.Key;
						printerInfo.Image = printer.Value.ToBitmap();
					}
				}
			}
			if (printersInfo.Count > 0)
			{
				// If no printer is flagged default, btnPrinter keeps its designer text and a null
				// Tag until the user picks a printer, and printing before that throws.
				var defPrinter = printersInfo.Where(x => x.Default).FirstOrDefault();
				if (defPrinter.IsNotNull())
				{
					btnPrinter.Image = defPrinter.Image;
					btnPrinter.Text = defPrinter.GetCaption();
					btnPrinter.Tag = defPrinter;
				}

				// Removes every bar item except the three tagged "Paper" (the one- and two-sided
				// choices), so calling this again does not add more printer items and the designer
				// placeholder item is dropped.
				BarItem[] toRemove = barManager.Items.Cast<BarItem>().Where(x => x.Tag.IsNull() || (x.Tag.IsNotNull() && !x.Tag.ToString().Equals("Paper"))).ToArray();
				// The items are collected into an array first, so the manager's collection is not
				// changed while it is being enumerated.
				for (int i = toRemove.Length - 1; i >= 0; i--)
					barManager.Items.Remove(toRemove[i]);

				popupMenu.ItemLinks.Clear();
				printersInfo.ForEach(x =>
				{
					// The constructor registers the item with barManager, and its Tag is a
					// PrinterInfo rather than "Paper", so the next LoadPrinters call removes it
					// again.
					BarButtonItem barItem = new BarButtonItem(barManager, x.GetCaption())
					{
						AllowHtmlText = DevExpress.Utils.DefaultBoolean.True,
						Glyph = x.Image,
						Tag = x
					};
					barItem.ItemInMenuAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
					// Each item's handler reads its PrinterInfo back from Tag instead of capturing
					// the loop variable.
					barItem.ItemClick += (sender, e) =>
					{
						var printerInfo = e.Item.Tag as PrinterInfo;
						if (printerInfo.IsNotNull())
						{
							btnPrinter.Image = printerInfo.Image;
							btnPrinter.Text = printerInfo.GetCaption();
							btnPrinter.Tag = printerInfo;
							// The two-sided choice is enabled only when the picked printer reports
							// duplex support.
							btnDuplex.Enabled = printerInfo.CanDuplex;
						}
					};
					popupMenu.AddItem(barItem);
				});
			}
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			var printerInfo = btnPrinter.Tag as PrinterInfo;
			if (printerInfo.IsNotNull())
			{
				// Copies is a spinner limited to 1..1000, so the value fits the short conversion
				// below.
				List<int> selectedPrintPages = new List<int>();
				// The range is inclusive. From 2 to 4 gives pages 2, 3 and 4, and a start above
				// the end gives no pages.
				for (int i = txtPageFrom.Value.ToInt(); i <= txtPageTo.Value.ToInt(); i++)
					selectedPrintPages.Add(i);

				// Starts from the printer's settings, so the choices confirmed in its settings dialog
				// are printed with.
				var printerSettings = printerInfo.Settings;
				printerSettings.Copies = txtCopies.Value.ToShort();
				// A printer without duplex support always gets Duplex.Default, whatever the menu
				// shows; for example, tag 3 on such a printer is ignored.
				printerSettings.Duplex = printerInfo.CanDuplex ? (Duplex)btnDuplex.Tag.ToInt() : Duplex.Default;
				// PageNumbers takes the explicit list, so a range from 2 to 4 becomes the array of
				// 2, 3 and 4, and a reversed range is passed as an empty array.
				pdfViewer.Print(new DevExpress.Pdf.PdfPrinterSettings(printerSettings) { PageNumbers = selectedPrintPages.ToArray() });
			}
			else
				throw new Exception("Nie wybrano żadnej drukarki!");
		}

		/// <summary>
		/// Lists the entries of the shell's Printers folder as display name to icon. If the folder
		/// location cannot be resolved, the result is empty.
		/// </summary>
		private Dictionary<String, Icon> GetPrintersWithIcons(IntPtr hwndOwner)
		{
			Dictionary<String, Icon> printersWithIcons = new Dictionary<string, Icon>();
			Shell32.IShellFolder packagesDesktopFolder;
			// Without the Windows shell (Mono) there is no printers folder either.
			try
			{
				// The desktop folder is the root from which the printers folder PIDL is bound
				// below.
				packagesDesktopFolder = Shell32.GetDesktopFolder();
			}
			catch (DllNotFoundException)
			{
				return printersWithIcons;
			}
			try
			{
				IntPtr ppidl;
				// SHGetFolderLocation returns an HRESULT. Only 0 continues; any other value
				// returns the empty dictionary after the desktop folder is released.
				var hResult = Shell32.SHGetFolderLocation(hwndOwner, (int)Shell32.CSIDL.CSIDL_PRINTERS, IntPtr.Zero, 0, out ppidl);
				if (hResult == 0)
				{
					try
					{
						// One buffer is reused for every entry, and its capacity is passed to
						// StrRetToBuf as the limit.
						StringBuilder szBuf = new StringBuilder(260);
						Guid iid = Shell32.IID_IShellFolder;
						IntPtr pUnknownPackagesFolder;
						// Binds the printers folder PIDL to an IShellFolder, which is returned as
						// a raw interface pointer and wrapped below.
						packagesDesktopFolder.BindToObject(
							ppidl,
							IntPtr.Zero,
							ref iid,
							out pUnknownPackagesFolder
							);

						// Wraps the raw pointer in a runtime callable wrapper of the given
						// interface type so its methods can be called and it can be released
						// later.
						Object objectPackagesFolder = Marshal.GetTypedObjectForIUnknown(pUnknownPackagesFolder, Shell32.ShellFolderType);
						try
						{
							Shell32.IShellFolder appPackagesFolder = (Shell32.IShellFolder)objectPackagesFolder;
							IntPtr pEnumIDListPackagesFolder = new IntPtr();
							// SHCONTF_NONFOLDERS lists only non-folder items of the printers
							// folder, so subfolders are not enumerated.
							appPackagesFolder.EnumObjects(
								hwndOwner,
								Shell32.ESHCONTF.SHCONTF_NONFOLDERS,
								out pEnumIDListPackagesFolder
								);
							Object objectEnumIDListPackagesFolder = Marshal.GetTypedObjectForIUnknown(pEnumIDListPackagesFolder, Shell32.EnumIDListType);

							try
							{
								Shell32.IEnumIDList enumIDListPackagesFolder = (Shell32.IEnumIDList)objectEnumIDListPackagesFolder;

								// A one-slot array, because Next is asked for a single item on
								// each call.
								IntPtr[] rgelt = new IntPtr[1];
								int pceltFetched;

								// Next returns 0 (S_OK) while items remain. A fetched count of 1
								// is also required before the one-slot buffer is read.
								while (enumIDListPackagesFolder.Next(1, rgelt, out pceltFetched) == 0 && pceltFetched == 1)
								{
									Shell32.STRRET pStrRet;
									// SHGDN_NORMAL gives the name shown in the shell, which
									// LoadPrinters later matches against ShareName and Name.
									appPackagesFolder.GetDisplayNameOf(rgelt[0], Shell32.ESHGDN.SHGDN_NORMAL, out pStrRet);

									// StrRetToBuf returns 0 on success. Entries whose names cannot
									// be converted are skipped and get no icon.
									if (Shell32.StrRetToBuf(ref pStrRet, rgelt[0], szBuf, (uint)szBuf.Capacity) == 0)
									{
										// SHGetFileInfo is called with the PIDL flag, so it needs
										// an absolute PIDL built from the printers folder PIDL and
										// the child item.
										IntPtr pidlPackage = Shell32.ILCombine(ppidl, rgelt[0]);
										String displayName = szBuf.ToString();

										Shell32.SHFILEINFO shFileInfo = new Shell32.SHFILEINFO();
										// Icon with AddOverlays asks for the item's icon together
										// with its overlay marks, and PIDL makes the first
										// argument a PIDL rather than a path.
										Shell32.SHGetFileInfo(pidlPackage, 0, out shFileInfo, (uint)Marshal.SizeOf(shFileInfo), Shell32.SHGFI.Icon | Shell32.SHGFI.PIDL | Shell32.SHGFI.AddOverlays);
										// The icon is cloned before the handle is destroyed, so
										// the cloned icon is used after the shell's handle is
										// freed.
										Icon ico = (System.Drawing.Icon)Icon.FromHandle(shFileInfo.hIcon).Clone();
										Shell32.DestroyIcon(shFileInfo.hIcon); // Cleanup
										// Dictionary.Add throws on a repeated key, so two shell
										// entries with the same display name would raise an
										// exception here.
										printersWithIcons.Add(displayName, ico);
									}
								}
							}
							finally
							{
								// The COM objects are released in reverse order of acquisition.
								// The enumerator goes first, then the printers folder, the PIDL
								// and the desktop folder.
								Marshal.ReleaseComObject(objectEnumIDListPackagesFolder);
							}
						}
						finally
						{
							Marshal.ReleaseComObject(objectPackagesFolder);
						}
					}
					finally
					{
						// Frees the folder PIDL returned by SHGetFolderLocation after every use of
						// it, including the ILCombine calls, is finished.
						Shell32.ILFree(ppidl);
					}
				}
			}
			finally
			{
				Marshal.ReleaseComObject(packagesDesktopFolder);
			}

			return printersWithIcons;
		}

		/// <summary>
		/// Opens the driver dialog for the selected printer's Settings object, and does nothing
		/// when no printer is selected.
		/// </summary>
		private void lblPrinterProperties_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
		{
			var printerInfo = btnPrinter.Tag as PrinterInfo;
			if (printerInfo.IsNotNull())
				PrinterPropertiesDialog.ShowDialog(this.Handle, printerInfo.Settings);
		}

		/// <summary>
		/// Each of the three handlers copies its item's glyph and HTML caption onto btnDuplex and
		/// stores its number in Tag; btnDuplex allows HTML drawing, so the caption shows formatted.
		/// </summary>
		private void btnSimplex_ItemClick(object sender, ItemClickEventArgs e)
		{
			btnDuplex.Image = btnSimplex.Glyph;
			btnDuplex.Text = btnSimplex.Caption;
			btnDuplex.Tag = 1;
		}

		private void btnDuplexLong_ItemClick(object sender, ItemClickEventArgs e)
		{
			btnDuplex.Image = btnDuplexLong.Glyph;
			btnDuplex.Text = btnDuplexLong.Caption;
			btnDuplex.Tag = 2;
		}

		private void btnDuplexShort_ItemClick(object sender, ItemClickEventArgs e)
		{
			btnDuplex.Image = btnDuplexShort.Glyph;
			btnDuplex.Text = btnDuplexShort.Caption;
			btnDuplex.Tag = 3;
		}

		/// <summary>
		/// components holds the two popup menus, the bar manager and the image collection that were
		/// created with it, so disposing it frees all of them.
		/// </summary>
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
		/// Wymagana metoda obsługi projektanta — nie należy modyfikować 
		/// zawartość tej metody z edytorem kodu.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintContainerControl_));
			this.pdfViewer = new DevExpress.XtraPdfViewer.PdfViewer();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.btnDuplex = new DevExpress.XtraEditors.DropDownButton();
			this.popupMenuDuplex = new DevExpress.XtraBars.PopupMenu(this.components);
			this.btnSimplex = new DevExpress.XtraBars.BarButtonItem();
			this.btnDuplexLong = new DevExpress.XtraBars.BarButtonItem();
			this.btnDuplexShort = new DevExpress.XtraBars.BarButtonItem();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.lblPrinterProperties = new DevExpress.XtraEditors.HyperlinkLabelControl();
			this.btnPrinter = new DevExpress.XtraEditors.DropDownButton();
			this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.txtPageTo = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.txtPageFrom = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.txtCopies = new DevExpress.XtraEditors.SpinEdit();
			this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
			this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
			this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
			this.panelLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuDuplex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPageTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPageFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCopies.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
			this.SuspendLayout();
			// 
			// pdfViewer
			// 
			this.pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pdfViewer.Location = new System.Drawing.Point(321, 0);
			this.pdfViewer.Name = "pdfViewer";
			this.pdfViewer.NavigationPaneInitialVisibility = DevExpress.XtraPdfViewer.PdfNavigationPaneVisibility.Expanded;
			this.pdfViewer.Size = new System.Drawing.Size(668, 725);
			this.pdfViewer.TabIndex = 0;
			this.pdfViewer.ZoomMode = DevExpress.XtraPdfViewer.PdfZoomMode.ActualSize;
			// 
			// panelLeft
			// 
			this.panelLeft.BackColor = System.Drawing.Color.Transparent;
			this.panelLeft.Controls.Add(this.btnDuplex);
			this.panelLeft.Controls.Add(this.lblPrinterProperties);
			this.panelLeft.Controls.Add(this.btnPrinter);
			this.panelLeft.Controls.Add(this.txtPageTo);
			this.panelLeft.Controls.Add(this.labelControl5);
			this.panelLeft.Controls.Add(this.txtPageFrom);
			this.panelLeft.Controls.Add(this.labelControl4);
			this.panelLeft.Controls.Add(this.labelControl3);
			this.panelLeft.Controls.Add(this.labelControl2);
			this.panelLeft.Controls.Add(this.labelControl1);
			this.panelLeft.Controls.Add(this.txtCopies);
			this.panelLeft.Controls.Add(this.btnPrint);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(321, 725);
			this.panelLeft.TabIndex = 1;
			// 
			// btnDuplex
			// 
			this.btnDuplex.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.btnDuplex.Appearance.Options.UseTextOptions = true;
			this.btnDuplex.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.btnDuplex.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.btnDuplex.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
			this.btnDuplex.DropDownControl = this.popupMenuDuplex;
			this.btnDuplex.Image = global::Legislator.BackstageViewControls.Properties.Resources.Authors32;
			this.btnDuplex.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.btnDuplex.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.btnDuplex.ImageToTextIndent = 10;
			this.btnDuplex.Location = new System.Drawing.Point(16, 299);
			this.btnDuplex.Name = "btnDuplex";
			this.btnDuplex.Size = new System.Drawing.Size(290, 43);
			this.btnDuplex.TabIndex = 14;
			this.btnDuplex.Text = "<b>dropDownButton1</b>\r\nOpis ble ble ble";
			// 
			// popupMenuDuplex
			// 
			this.popupMenuDuplex.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSimplex),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDuplexLong),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDuplexShort)});
			this.popupMenuDuplex.Manager = this.barManager;
			this.popupMenuDuplex.Name = "popupMenuDuplex";
			// 
			// btnSimplex
			// 
			this.btnSimplex.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
			this.btnSimplex.Caption = "<b>Druk jednostronny</b><br>Drukuj tylko na jednej stronie papieru";
			this.btnSimplex.Glyph = global::Legislator.BackstageViewControls.Properties.Resources.Simplex32;
			this.btnSimplex.Id = 1;
			this.btnSimplex.ItemInMenuAppearance.Normal.Options.UseTextOptions = true;
			this.btnSimplex.ItemInMenuAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.btnSimplex.Name = "btnSimplex";
			this.btnSimplex.Tag = "Paper";
			this.btnSimplex.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSimplex_ItemClick);
			// 
			// btnDuplexLong
			// 
			this.btnDuplexLong.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
			this.btnDuplexLong.Caption = "<b>Druk dwustronny</b><br>Przerzuć strony względem długiej krawędzi";
			this.btnDuplexLong.Glyph = global::Legislator.BackstageViewControls.Properties.Resources.Duplex32;
			this.btnDuplexLong.Id = 2;
			this.btnDuplexLong.ItemInMenuAppearance.Normal.Options.UseTextOptions = true;
			this.btnDuplexLong.ItemInMenuAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.btnDuplexLong.Name = "btnDuplexLong";
			this.btnDuplexLong.Tag = "Paper";
			this.btnDuplexLong.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDuplexLong_ItemClick);
			// 
			// btnDuplexShort
			// 
			this.btnDuplexShort.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
			this.btnDuplexShort.Caption = "<b>Druk dwustronny</b><br>Przerzuć strony względem krótkiej krawędzi";
			this.btnDuplexShort.Glyph = global::Legislator.BackstageViewControls.Properties.Resources.DuplexLong32;
			this.btnDuplexShort.Id = 3;
			this.btnDuplexShort.ItemInMenuAppearance.Normal.Options.UseTextOptions = true;
			this.btnDuplexShort.ItemInMenuAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.btnDuplexShort.Name = "btnDuplexShort";
			this.btnDuplexShort.Tag = "Paper";
			this.btnDuplexShort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDuplexShort_ItemClick);
			// 
			// barManager
			// 
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.btnSimplex,
            this.btnDuplexLong,
            this.btnDuplexShort,
            this.barCheckItem1});
			this.barManager.MaxItemId = 7;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(989, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 725);
			this.barDockControlBottom.Size = new System.Drawing.Size(989, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 725);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(989, 0);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 725);
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
			this.barButtonItem1.Caption = "<b>Drukarka</b>\r\nAla ma kota";
			this.barButtonItem1.Glyph = global::Legislator.BackstageViewControls.Properties.Resources.Sollalor32;
			this.barButtonItem1.Id = 0;
			this.barButtonItem1.ItemInMenuAppearance.Normal.Options.UseTextOptions = true;
			this.barButtonItem1.ItemInMenuAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// lblPrinterProperties
			// 
			this.lblPrinterProperties.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPrinterProperties.Location = new System.Drawing.Point(203, 209);
			this.lblPrinterProperties.Name = "lblPrinterProperties";
			this.lblPrinterProperties.Size = new System.Drawing.Size(98, 13);
			this.lblPrinterProperties.TabIndex = 13;
			this.lblPrinterProperties.Text = "Właściwości drukarki";
			this.lblPrinterProperties.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lblPrinterProperties_HyperlinkClick);
			// 
			// btnPrinter
			// 
			this.btnPrinter.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.btnPrinter.Appearance.Options.UseTextOptions = true;
			this.btnPrinter.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.btnPrinter.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.btnPrinter.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
			this.btnPrinter.DropDownControl = this.popupMenu;
			this.btnPrinter.Image = global::Legislator.BackstageViewControls.Properties.Resources.Authors32;
			this.btnPrinter.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.btnPrinter.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.btnPrinter.ImageToTextIndent = 10;
			this.btnPrinter.Location = new System.Drawing.Point(16, 160);
			this.btnPrinter.Name = "btnPrinter";
			this.btnPrinter.Size = new System.Drawing.Size(290, 43);
			this.btnPrinter.TabIndex = 12;
			this.btnPrinter.Text = "<b>dropDownButton1</b>\r\nOpis ble ble ble";
			// 
			// popupMenu
			// 
			this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
			this.popupMenu.Manager = this.barManager;
			this.popupMenu.Name = "popupMenu";
			// 
			// txtPageTo
			// 
			this.txtPageTo.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtPageTo.Location = new System.Drawing.Point(165, 271);
			this.txtPageTo.Name = "txtPageTo";
			this.txtPageTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.txtPageTo.Properties.IsFloatValue = false;
			this.txtPageTo.Properties.Mask.EditMask = "N00";
			this.txtPageTo.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.txtPageTo.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtPageTo.Size = new System.Drawing.Size(64, 20);
			this.txtPageTo.TabIndex = 10;
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(143, 274);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(16, 13);
			this.labelControl5.TabIndex = 9;
			this.labelControl5.Text = "do:";
			// 
			// txtPageFrom
			// 
			this.txtPageFrom.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtPageFrom.Location = new System.Drawing.Point(73, 271);
			this.txtPageFrom.Name = "txtPageFrom";
			this.txtPageFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.txtPageFrom.Properties.IsFloatValue = false;
			this.txtPageFrom.Properties.Mask.EditMask = "N00";
			this.txtPageFrom.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.txtPageFrom.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtPageFrom.Size = new System.Drawing.Size(64, 20);
			this.txtPageFrom.TabIndex = 8;
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(16, 274);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(51, 13);
			this.labelControl4.TabIndex = 7;
			this.labelControl4.Text = "Strony od:";
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
			this.labelControl3.Appearance.Options.UseFont = true;
			this.labelControl3.Location = new System.Drawing.Point(16, 234);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(101, 25);
			this.labelControl3.TabIndex = 6;
			this.labelControl3.Text = "Ustawienia";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Location = new System.Drawing.Point(16, 129);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(84, 25);
			this.labelControl2.TabIndex = 4;
			this.labelControl2.Text = "Drukarka";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(128, 12);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(30, 13);
			this.labelControl1.TabIndex = 3;
			this.labelControl1.Text = "Kopie:";
			// 
			// txtCopies
			// 
			this.txtCopies.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtCopies.Location = new System.Drawing.Point(168, 9);
			this.txtCopies.Name = "txtCopies";
			this.txtCopies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.txtCopies.Properties.IsFloatValue = false;
			this.txtCopies.Properties.Mask.EditMask = "N00";
			this.txtCopies.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.txtCopies.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.txtCopies.Size = new System.Drawing.Size(64, 20);
			this.txtCopies.TabIndex = 2;
			// 
			// btnPrint
			// 
			this.btnPrint.Image = global::Legislator.BackstageViewControls.Properties.Resources.print_32x32;
			this.btnPrint.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.btnPrint.Location = new System.Drawing.Point(16, 12);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(82, 86);
			this.btnPrint.TabIndex = 0;
			this.btnPrint.Text = "Drukuj";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// imageCollection
			// 
			this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
			// 
			// barCheckItem1
			// 
			this.barCheckItem1.Caption = "barCheckItem1";
			this.barCheckItem1.Id = 5;
			this.barCheckItem1.Name = "barCheckItem1";
			// 
			// PrintContainerControl
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pdfViewer);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "PrintContainerControl";
			this.Size = new System.Drawing.Size(989, 725);
			this.panelLeft.ResumeLayout(false);
			this.panelLeft.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuDuplex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPageTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPageFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCopies.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion


	}
}
