/*
 * Manages template .zipx files in the configured templates directory. It lists them with metadata
 * read from each package and lets the user rename, add or delete them. Each changing method first
 * calls PasswordCheck, which prompts only when secure template editing is on and an admin password
 * is set. When running from a network share, adding copies and deleting removes a same-named file
 * in a templates folder under the global directory. Errors other than a bad package password, and
 * empty template names, reach the caller as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared.Extensions;
using Ionic.Zip;
using Legislator.Configuration.Controllers;

namespace Legislator.Forms.Controllers
{
	/// <summary>
	/// <see cref="ITemplateFilesControllerSingleton"/>
	/// </summary>
	public class TemplateFilesControllerSingleton : ITemplateFilesControllerSingleton
	{
		#region Properties

		/// <summary>
		/// <see cref="ITemplateFilesControllerSingleton.ZipxConfigurationController"/>
		/// </summary>
		public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; }

		/// <summary>
		/// <see cref="ITemplateFilesControllerSingleton.ConfigFileController"/>
		/// </summary>
		public IConfigFileControllerSingleton ConfigFileController { get; }

		/// <summary>
		/// <see cref="ITemplateFilesControllerSingleton.MessageBoxController"/>
		/// </summary>
		public IMessageBoxControllerSingleton MessageBoxController { get; }

		#endregion

		#region Constructors & Destructor

		/// <summary>
		/// <see cref="TemplateFilesControllerSingleton"/>
		/// </summary>
		public TemplateFilesControllerSingleton(IZipxConfigurationControllerSingleton zipxConfigurationController, IMessageBoxControllerSingleton messageBoxController)
		{
			ZipxConfigurationController = zipxConfigurationController;
			// Read from the zipx configuration controller, so a null zipxConfigurationController
			// throws here.
			ConfigFileController = zipxConfigurationController.ConfigFileController;
			MessageBoxController = messageBoxController;
		}

		/// <summary>
		/// <see cref="IDisposable.Dispose"/>
		/// </summary>
		public void Dispose()
		{
		}

		#endregion

		#region Other methods

		/// <summary>
		/// Tworzy listę szablonów
		/// </summary>
		public List<TemplateInfo> GetTemplates()
		{
		    List<TemplateInfo> templateFilesList = new List<TemplateInfo>();

			// A null result from DirectoryGetFiles leaves the returned list empty rather than
			// failing.
			string[] templateFiles = ConfigFileController.TemplatesDirectory.DirectoryGetFiles("*.zipx");
			if (templateFiles.IsNotNull())
			{
				foreach (var templateFile in templateFiles)
				{
					// Only BadPasswordException is handled per file; any other error while reading
					// a package stops the whole listing and propagates.
					try
					{
						using (var zipxFileController = ZipxFileController.Open(templateFile, null, true))
						{
							var zipxConf = ZipxConfigurationController.LoadZipxConf(zipxFileController);
							var fileData = zipxFileController.GetConfigFile<Solmeren.Zipx.Package.Properties.FileProperiesElements.FileProperties>();
                            var fileInfo = new System.IO.FileInfo(templateFile);
							// Number and LegislativeBody fall back to empty strings when the
							// package has no template number or no first legislative body;
							// ModifyDate comes from the file system, not the package.
							templateFilesList.Add(new TemplateInfo 
							{
								FilePath = templateFile,
								Title = zipxConf.Mark.TemplateName,
								Number = zipxConf.Mark.TemplateNumber.IsNotNull()? zipxConf.Mark.TemplateNumber : String.Empty,
								LegalActType = zipxConf.Mark.FullTitle.Type.GetDescription(),
								LegislativeBody = zipxConf.Mark.FullTitle.LegislativeBodies.First.IsNotNull() ? zipxConf.Mark.FullTitle.LegislativeBodies.First.Nominative : String.Empty,
								LegalActTitle = zipxConf.Mark.FullTitle.Title,
							    Creator = fileData.Creator,
							    Created = fileData.Created,
							    ModifyDate = fileInfo.LastAccessTime
							});
                        }
					}
					catch (BadPasswordException)
					{
						// A password-protected template still appears, but with only FilePath set,
						// so callers must expect null titles and default values.
						templateFilesList.Add(new TemplateInfo
						{
							FilePath = templateFile
						});
					}
				}
			}

			return templateFilesList;
		}

		/// <summary>
		/// Edycja nazwy szablonu
		/// </summary>
		public bool EditTemplateName(TemplateInfo templateInfo)
		{
			// PasswordCheck runs before the null test, so the password prompt appears even for a
			// null templateInfo; any failed condition returns false.
			if (PasswordCheck() && templateInfo.IsNotNull())
			{
				TemplateDialogForm templateDialogForm = new TemplateDialogForm();
				templateDialogForm.TemplateName = templateInfo.Title;
				templateDialogForm.TemplateNumber = templateInfo.Number;

				using (templateDialogForm)
				{
					if(templateDialogForm.ShowDialog() == DialogResult.OK)
					{
						// A blank or whitespace name throws after the dialog has closed, leaving
						// the package untouched.
						if (templateDialogForm.TemplateName.IsNullOrWhiteSpace())
						{
							throw new Exception("Nie wprowadzono nazwy szablonu!");
						}

						using (var zipxFileController = ZipxFileController.Open(templateInfo.FilePath))
						{
							var zipxConf = ZipxConfigurationController.LoadZipxConf(zipxFileController);
							zipxConf.Mark.TemplateName = templateDialogForm.TemplateName;
							zipxConf.Mark.TemplateNumber = templateDialogForm.TemplateNumber;
							// The edited mark is written back into the package and SaveAll
							// persists it; only this path returns true, while a cancelled dialog
							// ends in false.
							zipxConf.AddToZipx(zipxFileController, zipxConf.Mark);
							zipxFileController.SaveAll();

							return true;
						}
					}	
				}
			}

			return false;
		}

		/// <summary>
		/// Usuwanie pliku szablonu
		/// </summary>
		public bool DeleteTemplate(TemplateInfo templateInfo)
		{
			// Short-circuit order: the confirmation question is asked only after the password
			// check passes and templateInfo is non-null.
			if (PasswordCheck() && templateInfo.IsNotNull() && MessageBoxController.ShowQuestion("Czy na pewno usunąć ten szablon?") == DialogResult.Yes)
			{
				// The local file is deleted before any network-share handling, so it is gone even
				// when the method later returns false.
				templateInfo.FilePath.FileDelete();

				// On a network share, true is returned only when the same-named copy exists in the
				// global templates folder and is deleted; a missing global directory or copy
				// yields false.
				if (ConfigFileController.IsRunFromNetworkShare())
				{
					string globalDir = ConfigFileController.GetGlobalDir();
					if (globalDir.DirectoryExists())
					{
						string templatesGlobalDirPath = System.IO.Path.Combine(globalDir, ConfigFileController.ConfigurationDirectoryName, ConfigFileController.TemplatesDirectoryName);
						if (!templatesGlobalDirPath.DirectoryExists())
						{
							templatesGlobalDirPath.DirectoryCreate();
						}
						string destTemplateFilePath = System.IO.Path.Combine(templatesGlobalDirPath, templateInfo.FilePath.FileGetName());
						if (destTemplateFilePath.FileExists())
						{
							destTemplateFilePath.FileDelete();
							return true;
						}
					}
				}
				else
				{
					return true;
				}
			}

		    return false;
		}

		/// <summary>
		/// Dodawanie nowego pliku szablonu
		/// </summary>
		public bool AddTemplate()
		{
			if (PasswordCheck())
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				// The file dialog opens in the configured default directory and lists only .zipx
				// files.
				openFileDialog.InitialDirectory = ConfigFileController.ConfigFile.Administrative.DefaultDirectory.Value;
				openFileDialog.Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx";
				using (openFileDialog)
				{
					if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						string templateName = string.Empty;
						if (MessageBoxController.InputBox("Zapisz jako szablon", "Wprowadź nazwę szablonu:", ref templateName) == DialogResult.OK)
						{
							// Only an empty name is rejected here; a cancelled input box falls
							// through to false instead.
							if (templateName.IsNullOrEmpty())
							{
								throw new Exception("Nie podano nazwy szablonu");
							}
							// The copy gets a generated name plus .zipx, so the entered name lives
							// only in the package's Mark, not in the file name.
							string destinationTemplateFilePath = System.IO.Path.Combine(ConfigFileController.TemplatesDirectory, CommonSharedStringExtensions.GenerateId(string.Empty) + ".zipx");
							openFileDialog.FileName.FileCopy(destinationTemplateFilePath);

							// This controller is disposed before the copy below, like the other opens
							// in this class.
							using (var zipxFileConstroller = ZipxFileController.Open(destinationTemplateFilePath))
							{
								// The copy's Mark receives the entered name and is saved into that
								// copy; the selected source file is never opened.
								var templateMark = zipxFileConstroller.GetConfigFile<Mark>();
								templateMark.TemplateName = templateName;
								zipxFileConstroller.SaveConfig(templateMark, true);
							}
                            
							// On a network share the saved copy goes, under the same file name,
							// into the global templates folder, created if missing; without a
							// global directory nothing is copied, yet true is still returned.
							if (ConfigFileController.IsRunFromNetworkShare())
							{
								string globalDir = ConfigFileController.GetGlobalDir();
								if (globalDir.DirectoryExists())
								{
									string templatesGlobalDirPath = System.IO.Path.Combine(globalDir, ConfigFileController.ConfigurationDirectoryName, ConfigFileController.TemplatesDirectoryName);
									if (!templatesGlobalDirPath.DirectoryExists())
									{
										templatesGlobalDirPath.DirectoryCreate();
									}
									destinationTemplateFilePath.FileCopy(System.IO.Path.Combine(templatesGlobalDirPath, destinationTemplateFilePath.FileGetName()));
									MessageBoxController.ShowInformation("Ponieważ program uruchomiono z udziału sieciowego, szablon został zapisany jako globalny.");
								}
							}

							return true;
						}
					}
				}
			}

		    return false;
		}

		/// <summary>
		/// Jeśli jest zaznaczona opcja edycji szablonów zabezpieczoną hasłem, sprawdza poprawność hasła
		/// </summary>
		public bool PasswordCheck()
		{
		    // The admin password gates the prompt together with SecureEditingOfTemplates.
		    string adminPass = ConfigFileController.ConfigFile.Administrative.AdminPassword.Value;

            // With secure editing off or no password set, no prompt appears and the method returns
            // true.
            if (ConfigFileController.ConfigFile.Administrative.SecureEditingOfTemplates && adminPass.IsNotNullOrEmpty())
            {
                string password = string.Empty;
                // Uses the overload with password set to true; a cancelled prompt falls through to
                // false with no warning.
                if (MessageBoxController.InputBox("Wprowadź hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref password, true) == DialogResult.OK)
                {
                    // string.Equals compares ordinally, so case and every character must match
                    // exactly.
                    if (password.Equals(adminPass))
                    {
						return true;
					}
					else
					{
						MessageBoxController.ShowWarning("Wprowadzone hasło jest nieprawidłowe!");
						return false;
					}
                }
                return false;
            }
		    return true;
		}

		#endregion
	}
}
