/*
 * Shows a ribbon window over a file list control and turns the listed documents into either a
 * merged document or a comments-and-changes report. The FilesMustBeLocked setter switches three
 * things together: the list control's mode, whether the report group is visible, and the window
 * title. Each action button disables itself, pumps pending messages, works on the list's Files,
 * and re-enables itself in a finally block even when it throws. The merged document is not opened
 * here; its path goes to the OpenZipxFile subscribers. Report files are started with the shell's
 * default program for their type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.Zipx;
using DevExpress.XtraBars.Ribbon;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System.IO;
using CommonShared;
using System.Diagnostics;
using VELVENEX.Editor.Process.CommentsMerge.Model;
using VELVENEX.Editor.Process.CommentsMerge.Services;
using VELVENEX.Editor.Process.Properties;

namespace VELVENEX.Editor.Process.CommentsMerge.Forms
{
	public partial class FilesListForm : RibbonForm
	{
		/// <summary>
		/// Resolved once in the constructor from the dependency injection container. Both report
		/// handlers use it to load the configuration of the first listed file.
		/// </summary>
		private IZipxConfigurationControllerSingleton ZipxConfigurationController;

		public event EventHandler<EventArgs<string>> OpenZipxFile;

		/// <summary>
		/// Setting true shows the Raporty group and setting false hides it, so the report buttons
		/// can only be reached in locked mode.
		/// </summary>
		public bool FilesMustBeLocked { 
			get { return filesListControl.FilesMustBeLocked; } 
			set { 
					filesListControl.FilesMustBeLocked = value; 
					this.rpgReports.Visible = value; 
					this.Text = value ? "Scal komentarze i propozycje zmian w zablokowanych dokumentach" : "Scal dokumenty procedowania gwiaździstego";

				}
		}

		public FilesListForm()
		{
			InitializeComponent();
			this.Icon = Resources.CommentsMerge;
			ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
		}

		/// <summary>
		/// Raises OpenZipxFile with the given file name. When nothing is subscribed, the call does
		/// nothing.
		/// </summary>
		public void DoOpenZipxFile(string fileName)
		{
			if (OpenZipxFile.IsNotNull())
			{
				OpenZipxFile(this, new EventArgs<string>(fileName));
			}
		}

		private void btnAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			filesListControl.Add();
		}

		private void btnRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Nothing is removed when the returned name is null or empty, for example when no row
			// is selected.
			var k = filesListControl.GetSelectedFileName();
			if (k.IsNotNullOrEmpty())
			{
				filesListControl.Remove(k);
			}
		}

		private void btnCreateZipxWithMergedComments_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
                btnCreateZipxWithMergedComments.Enabled = false;
				// Lets the disabled button repaint before the long-running work blocks the UI
				// thread.
				Application.DoEvents();

				// A null or empty list falls through to the exception below. That exception leaves
				// the handler after the finally block has re-enabled the button.
				if (filesListControl.Files.IsNotNull() && filesListControl.Files.Count > 0)
				{
					if (this.FilesMustBeLocked)
					{
						using (IMergeCommentsInNewZipxFileService service = DependencyInjectionController.Instance.GetInstance<IMergeCommentsInNewZipxFileService>())
						{
							var newZipxFileName = service.MergeCommentsInNewZipxFile(filesListControl.Files);
							// The result is opened only if the service returned the path of an
							// existing file; otherwise nothing visible happens.
							if (File.Exists(newZipxFileName))
							{
								DoOpenZipxFile(newZipxFileName);
							}
						}
					}
					else
					{
						MessageBox.Show("Hello!");
					}
					return;
				}

				throw new Exception("Nie dodano żadnych plików!");
			}
			finally
			{
                btnCreateZipxWithMergedComments.Enabled = true;
			}
		}

		private void btnCreateExcelChangesTable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
                btnCreateExcelChangesTable.Enabled = false;
				Application.DoEvents();

				if (filesListControl.Files.IsNotNull() && filesListControl.Files.Count > 0)
				{
					// Only the first listed file is opened, into a new temporary folder under the
					// system temp path, to read the configuration the report uses. The controller
					// is disposed once the service has finished.
					using (var zipxFileController = ZipxFileController.Open(this.filesListControl.Files.First().FilePath, dir: Path.Combine(Path.GetTempPath(), "Legislator", string.Empty.GenerateId())))
					{
						var zipxConf = this.ZipxConfigurationController.LoadZipxConf(zipxFileController);
						using (ICreateSpreadsheetCommentsTableService service = DependencyInjectionController.Instance.GetInstance<VELVENEX.Editor.Process.CommentsMerge.Services.ICreateSpreadsheetCommentsTableService>())
						{
							var tableFileName = service.CreateSpreadsheetCommentsTable(this.filesListControl.Files, zipxFileController, zipxConf);
							if (File.Exists(tableFileName))
							{
								System.Diagnostics.Process.Start(tableFileName);
							}
							else
							{
								// A missing output file is reported to the user as no changes
								// found.
								throw new Exception("Nie znaleziono żadnych zmian!");
							}
						}
					}

					return;
				}

				throw new Exception("Nie dodano żadnych plików!");
			}
			finally
			{
                btnCreateExcelChangesTable.Enabled = true;
			}
		}

		private void btnCreateWordChangesTable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            try
            {
                btnCreateWordChangesTable.Enabled = false;
                Application.DoEvents();

                if (filesListControl.Files.IsNotNull() && filesListControl.Files.Count > 0)
                {
                    using (var zipxFileController = ZipxFileController.Open(this.filesListControl.Files.First().FilePath, dir: Path.Combine(Path.GetTempPath(), "Legislator", string.Empty.GenerateId())))
                    {
                        var zipxConf = this.ZipxConfigurationController.LoadZipxConf(zipxFileController);
                        using (ICreateWordCommentsTableService service = DependencyInjectionController.Instance.GetInstance<VELVENEX.Editor.Process.CommentsMerge.Services.ICreateWordCommentsTableService>())
                        {
                            // Unlike the spreadsheet report, this service receives only the
                            // configuration, not the opened file controller.
                            var tableFileName = service.CreateWordCommentsTable(this.filesListControl.Files, zipxConf);
                            if (File.Exists(tableFileName))
                            {
                                System.Diagnostics.Process.Start(tableFileName);
                            }
                            else
                            {
                                throw new Exception("Nie znaleziono żadnych zmian!");
                            }
                        }
                    }

                    return;
                }

                throw new Exception("Nie dodano żadnych plików!");
            }
            finally
            {
                btnCreateWordChangesTable.Enabled = true;
            }
        }
	}
}
