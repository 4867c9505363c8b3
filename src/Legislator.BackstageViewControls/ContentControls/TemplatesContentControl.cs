/*
 * Builds a backstage panel of tabs whose buttons create, import or process documents, run plugin
 * actions and open templates, passing each click on to the templates, plugin and template-file
 * controllers. The constructor only stores the controllers. Nothing is built until LoadData runs
 * after the control is shown. LoadData calls the tab builders in a fixed order: new documents,
 * import, process, then add-ins, and the templates tab is inserted at the front while the
 * new-documents tab is built. License state is read from the configuration file at build time and
 * captured by the click handlers, which throw WarningException for locked options.
 */
namespace Legislator.BackstageViewControls.ContentControls
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraBars.Ribbon;
	using Legislator;
	using Legislator.BackstageViewControls.Controllers;
	using Legislator.BackstageViewControls.Controls;
	using Legislator.BackstageViewControls.Properties;
	using Legislator.Forms;
	using Legislator.Forms.Controllers;
	using Legislator.Configuration;
	using Legislator.Configuration.Controllers;
	using Legislator.Configuration.Models;
	using Legislator.Security.Controllers;

	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	internal class TemplatesContentControl : LegislatorRecentItemControl
	{
		#region Private fields
		/// <summary>
		/// Only LoadData uses it, to fetch license information before the tab builders read the
		/// license keys from the configuration file.
		/// </summary>
		private IStartupControllerSingleton StartupController;
		#endregion Private fields

		#region Public props
		public IConfigFileControllerSingleton ConfigFileController { get; private set; }

		public VELVENEX.Editor.Plugins.Managment.IPluginManagerControllerSingleton PluginsController { get; private set; }

		public ILogFileControllerSingleton LogFileController { get; private set; }

		public ITemplatesControllerSingleton TemplatesController { get; private set; }

		public ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController { get; private set; }

		public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; }

		public ITemplateFilesControllerSingleton TemplateFilesController { get; }
		#endregion Public props

		#region Public constructor
		/// <summary>
		/// Chains to the private constructor for layout, then stores the controllers only outside
		/// design mode. In the designer they all stay null, and LoadData checks the same mode, so
		/// it never touches them there.
		/// </summary>
		public TemplatesContentControl(ITemplatesControllerSingleton templatesController,
									   VELVENEX.Editor.Plugins.Managment.IPluginManagerControllerSingleton pluginsController,
									   ILogFileControllerSingleton logFileController,
									   ILicenseKeyValidatorControllerSingleton licenseKeyValidatorController,
									   IZipxConfigurationControllerSingleton zipxConfigurationController,
									   ITemplateFilesControllerSingleton templateFilesController,
									   IStartupControllerSingleton startupController)
			: this()
		{
			if (!LicenseManager.UsageMode.IsDesignMode())
			{
				this.PluginsController = pluginsController;
				this.LogFileController = logFileController;
				this.TemplatesController = templatesController;
				this.LicenseKeyValidatorController = licenseKeyValidatorController;
				// The configuration controller is taken from the log controller rather than
				// injected. Every license check in the tab builders reads ConfigFile through it.
				this.ConfigFileController = logFileController.ConfigFileController;
				this.ZipxConfigurationController = zipxConfigurationController;
				this.TemplateFilesController = templateFilesController;

				this.StartupController = startupController;
			}
		}
		#endregion Public constructor

		#region Private constructor
		/// <summary>
		/// Sets appearance only: no title, fills its parent with no border, and indents the tab
		/// list 20 pixels from the left.
		/// </summary>
		private TemplatesContentControl()
		{
			this.ShowTitle = false;

			this.Dock = DockStyle.Fill;
			this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

			this.MainPanel.PanelPadding = new Padding(20, 0, 0, 0);
		}
		#endregion Private constructor

		#region Protected virtual methods - OnShown
		/// <summary>
		/// Building waits for the show event because LoadData does nothing while IsShown is false.
		/// </summary>
		protected override void OnShown(object sender, EventArgs e)
		{
			this.LoadData();
		}
		#endregion Protected virtual methods - OnShown

		#region Public methods
		/// <summary>
		/// Runs only once the control is shown and outside the designer. License info is fetched
		/// first so the key checks below see it. The templates tab is inserted at index 0 during
		/// NewFilesTabItem, so it ends up ahead of the new-documents tab, while the import, process
		/// and add-ins tabs are appended after it.
		/// </summary>
		public override void LoadData()
		{
			if (this.IsShown && !LicenseManager.UsageMode.IsDesignMode())
			{
				this.StartupController.GetLicenseInfo();

				this.NewFilesTabItem();
				this.ImportIntoNewFiles();
				this.ProcessButtonsTabItem();
				this.PluginButtonsTabItem();
			}
		}
		#endregion Public methods

		#region Private methods
		/// <summary>
		/// Builds the process tab with one merge-comments button. Unlike the other tabs, it shows
		/// the button even in the free version, but the click is refused there, because the access
		/// flag also requires IsFreeVersion to be false.
		/// </summary>
		private void ProcessButtonsTabItem()
		{
			const string IS_NOT_PROCESS_MESSAGE = "Opcja jest dostępna w wersji 'Premium Proces'! Skontaktuj się z naszym działem obsługi klienta w celu przygotowania dedykowanej oferty.";

			LegislatorRecentTabItem processButtonsTabItem = new LegislatorRecentTabItem
			{
				Name = "processButtonsTabItem",
				Caption = "Proces",
				Glyph = Legislator.BackstageViewControls.Properties.Resources.NewProcess32
			};
			MainPanel.Items.Add(processButtonsTabItem);

			// Check access to item on initialize
			Boolean isProcess = this.ConfigFileController.ConfigFile.Register.IsFreeVersion == false && this.ConfigFileController.ConfigFile.ProcessKey.Valid();
			RecentPinItem itemMergeComments = new RecentPinItem
			{
				Caption = "Scal komentarze i propozycje zmian do nowego pliku",
				Description = "Otwiera panel służący do scalania komentarzy i propozycji zmian z zablokowanych lub podpisanych plików przesłanych do konsultacji.",
				ShowDescription = true,
				Glyph = Legislator.BackstageViewControls.Properties.Resources.NewProcessComments32,
				PinButtonVisibility = RecentPinButtonVisibility.Never
			};

			// isProcess is computed once when the tab is built and captured here, so a key entered
			// later has no effect until the tabs are built again. The check comes before the try
			// block, so a refused click throws without calling BeginUpdateBackstageView or
			// EndUpdateBackstageView.
			itemMergeComments.ItemClick += (sender, e) =>
			{
				// Check access to item on Event ItemClick
				if (!isProcess)
				{
					throw new WarningException(IS_NOT_PROCESS_MESSAGE);
				}
				try
				{
					this.BeginUpdateBackstageView();

					TemplatesController.RaiseMergeCommentsItemClick(sender, e);
				}
				finally
				{
					this.EndUpdateBackstageView();
				}
			};
			processButtonsTabItem.TabPanel.Items.Add(itemMergeComments);
		}

		/// <summary>
		/// Builds the add-ins tab. In the free version it holds only an informational label.
		/// Otherwise it holds one group per plugin that has main-menu actions: a header label with
		/// the plugin's name and icon, followed by its action buttons.
		/// </summary>
		private void PluginButtonsTabItem()
		{
			const string FREEVERSION_MESSAGE = "Program został uruchomiony jako Przeglądarka Aktów Prawnych. W tym trybie nie można tworzyć nowych dokumentów. Wprowadź klucze produktów, aby tworzyć nowe dokumenty.";

			LegislatorRecentTabItem pluginsButtonsTabItem = new LegislatorRecentTabItem
			{
				Name = "pluginButtonsTabItem",
				Caption = "Dodatki",
				Glyph = Legislator.BackstageViewControls.Properties.Resources.NewAddins32
			};
			MainPanel.Items.Add(pluginsButtonsTabItem);
			if (this.ConfigFileController.ConfigFile.Register.IsFreeVersion)
			{
				pluginsButtonsTabItem.TabPanel.Items.Add(new RecentLabelItem
				{
					Glyph = Resources.Info32,
					Caption = FREEVERSION_MESSAGE,
					AllowSelect = DefaultBoolean.False
				});
			}
			else
			{
				try
				{
					// The outer catch covers a failure of GetPlugins itself. The inner catch logs
					// a failure for one plugin and moves on, so groups already added stay in place
					// and later plugins still load.
					foreach (var plugin in PluginsController.GetPlugins())
					{
						try
						{
							if (plugin.Actions.IsNotNull())
							{
								// Only main-menu actions are shown, in ascending ButtonOrder;
								// actions with orders 3, 1, 2 appear as 1, 2, 3. A plugin whose
								// Actions is null, or that has no such action, adds nothing, not
								// even a header.
								var actions = plugin.Actions
									.Where(x => x.ButtonLocation == VELVENEX.Editor.Plugins.Core.ActionButtonLocation.MainMenu)
									.OrderBy(y => y.ButtonOrder);

								//Add plugin menu item
								if (actions.Count() > 0)
								{
									//First plugin item cannt has separator
									if (plugin != PluginsController.GetPlugins().FirstOrDefault())
										pluginsButtonsTabItem.TabPanel.Items.Add(new RecentSeparatorItem());

									// The separator above is skipped only for the plugin that
									// matches the first item of a fresh GetPlugins call. If that
									// plugin has no main-menu actions, the first group shown
									// starts with a separator.
									pluginsButtonsTabItem.TabPanel.Items.Add(new RecentLabelItem
									{
										Caption = plugin.Plugin.PluginName,
										Glyph = plugin.Plugin.PluginIcon
									});

									//Add plugin action item
									foreach (var action in actions)
									{
										// Only actions implementing the extended action interface
										// can ask for a separator before them; for any other
										// action the flag is false.
										bool separatorBefore = action is VELVENEX.Editor.Plugins.Core.IPluginLegislatorActionEx && (action as VELVENEX.Editor.Plugins.Core.IPluginLegislatorActionEx).SeparatorBefore;
										if (separatorBefore == true)
											pluginsButtonsTabItem.TabPanel.Items.Add(new RecentSeparatorItem());


										// The Tag pairs the action with its plugin, and the click
										// handler reads it back to know what to execute. Items are
										// added even when action.Visible is false; they are just
										// hidden.
										var actionItem = new RecentPinItem<VELVENEX.Editor.Plugins.Managment.PluginActionInfo>(
											new VELVENEX.Editor.Plugins.Managment.PluginActionInfo { Action = action, PluginInfo = plugin })
										{
											Caption = action.Caption,
											Description = action.Description,
											ShowDescription = action.Description.IsNotNullOrEmpty(),
											Glyph = action.Icon32,
											PinButtonVisibility = RecentPinButtonVisibility.Never,
											Visible = action.Visible
										};

										// The handler takes the action from the clicked item's
										// Tag, not from the loop variable. It skips execution when
										// the Tag is null, and EndUpdateBackstageView still runs
										// in that case.
										actionItem.ItemClick += (sender, e) =>
										{
											try
											{
												BeginUpdateBackstageView();

												var actionInfo = (e.Item as RecentPinItem<VELVENEX.Editor.Plugins.Managment.PluginActionInfo>).Tag;
												if (actionInfo.IsNotNull())
												{
													PluginsController.ExecuteAction(actionInfo);
												}
											}
											finally
											{
												EndUpdateBackstageView();
											}
										};
										pluginsButtonsTabItem.TabPanel.Items.Add(actionItem);
									}
								}
							}
						}
						catch (Exception ex)
						{
							LogFileController.LogException(ex);
						}
					}
				}
				catch (Exception ex)
				{
					LogFileController.LogException(ex);
				}
			}
		}

		/// <summary>
		/// Builds the import tab with four buttons, for LAPX, XML, Word and EDAP sources, each
		/// raising the matching TemplatesController event. In the free version the tab holds only
		/// the informational label.
		/// </summary>
		private void ImportIntoNewFiles()
		{
			const string FREEVERSION_MESSAGE = "Program został uruchomiony jako Przeglądarka Aktów Prawnych. W tym trybie nie można tworzyć nowych dokumentów. Wprowadź klucze produktów, aby tworzyć nowe dokumenty.";

			LegislatorRecentTabItem importInNewFilesTabItem = new LegislatorRecentTabItem
			{
				Name = "importIntoNewFilesTabItem",
				Caption = "Importuj do nowych aktów",
				Glyph = Legislator.BackstageViewControls.Properties.Resources.Import32
			};
			MainPanel.Items.Add(importInNewFilesTabItem);

			if (this.ConfigFileController.ConfigFile.Register.IsFreeVersion)
			{
				importInNewFilesTabItem.TabPanel.Items.Add(new RecentLabelItem
				{
					Glyph = Resources.Info32,
					Caption = FREEVERSION_MESSAGE,
					AllowSelect = DefaultBoolean.False
				});
			}
			else
			{
				var projectItem = new RecentPinItem
				{
					Caption = "Importuj akt prawny z LAPX",
					Description = "Importuj akt prawny z pliku LAPX z poprzednich wersji Edytora Aktów Prawnych XML i VELVENEX XML Legislator.",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.ImportLapx32,
					PinButtonVisibility = RecentPinButtonVisibility.Never
				};

				// Each import handler passes the original sender and event args on unchanged, so
				// the controller receives the clicked backstage item.
				projectItem.ItemClick += (sender, e) =>
				{
					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewBasedLapxFileItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				importInNewFilesTabItem.TabPanel.Items.Add(projectItem);

				var xmlItem = new RecentPinItem
				{
					Caption = "Importuj akt prawny z XML",
					Description = "Importuj akt prawny z pliku XML np. Obwieszczenie Komisarza Wyborczego lub uchwałę budżetową utworzoną w innym programie.",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.ImportXml32,
					PinButtonVisibility = RecentPinButtonVisibility.Never
				};

				xmlItem.ItemClick += (sender, e) =>
				{
					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewBasedXmlFileItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				importInNewFilesTabItem.TabPanel.Items.Add(xmlItem);

				var wordItem = new RecentPinItem
				{
					Caption = "Importuj dokument Word",
					Description = "Importuj akt prawny z dokumentu tekstowego programu MS Word, OpenOffice, LibreOffice itp.",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.ImportWord32,
					PinButtonVisibility = RecentPinButtonVisibility.Never
				};

				wordItem.ItemClick += (sender, e) =>
				{
					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewBasedWordFileItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				importInNewFilesTabItem.TabPanel.Items.Add(wordItem);

				var edapItem = new RecentPinItem
				{
					Caption = "Importuj akt prawny z EDAP",
					Description = "Importuj archiwum ZIP rządowego programu EDAP jako nowy dokument programu Legislator.",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.ImportEdap32,
					PinButtonVisibility = RecentPinButtonVisibility.Never
				};

				edapItem.ItemClick += (sender, e) =>
				{
					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewBasedEdapFileItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				importInNewFilesTabItem.TabPanel.Items.Add(edapItem);
			}
		}

		/// <summary>
		/// Builds the new-documents tab. In the free version it holds only the informational label,
		/// and no templates tab is created. Otherwise it adds the unrestricted buttons and the
		/// templates tab, then two separated groups. The first holds the amendment, consolidation
		/// and technical-document buttons, which need a valid premium key. The second holds the
		/// Magic document button, which needs a valid Magic key.
		/// </summary>
		private void NewFilesTabItem()
		{
			const string FREEVERSION_MESSAGE = "Program został uruchomiony jako Przeglądarka Aktów Prawnych. W tym trybie nie można tworzyć nowych dokumentów. Wprowadź klucze produktów, aby tworzyć nowe dokumenty.";
			const string IS_NOT_PREMIUM_MESSAGE = "Opcja jest dostępna w wersji 'Premium'! Skontaktuj się z naszym działem obsługi klienta w celu przygotowania dedykowanej oferty.";
			const string IS_NOT_MAGIC_MESSAGE = "Opcja jest dostępna w wersji 'Magic'! Skontaktuj się z naszym działem obsługi klienta w celu przygotowania dedykowanej oferty.";

			LegislatorRecentTabItem newFilesTabItem = new LegislatorRecentTabItem
			{
				Name = "newFilesTabItem",
				Caption = "Utwórz nowe akty prawne",
				SuperTip = null,
				Glyph = Legislator.BackstageViewControls.Properties.Resources.New32
			};
			MainPanel.Items.Add(newFilesTabItem);
			if (this.ConfigFileController.ConfigFile.Register.IsFreeVersion)
			{
				// Add warning message if freeversion EditorAktówPrawnych
				newFilesTabItem.TabPanel.Items.Add(new RecentLabelItem
				{
					Glyph = Resources.Info32,
					Caption = FREEVERSION_MESSAGE,
					AllowSelect = DefaultBoolean.False
				});
			}
			else
			{
				// Add New Document Item
				var newItem = new RecentPinItem
				{
					Caption = "Nowy akt prawny",
					Description = "Utwórz nowy plik dokumentu aktu prawnego w formacie ZIPX. Dodawaj treść aktu, obrazy i tabele oraz inne zasoby.",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.NewEmpty32,
					PinButtonVisibility = RecentPinButtonVisibility.Never
				};

				// The new, based-on and attachment-mode buttons have no key check; any non-free
				// installation can use them.
				newItem.ItemClick += (sender, e) =>	
				{
					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewEmptyItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				newFilesTabItem.TabPanel.Items.Add(newItem);

				// Add Based On Document Item
				var basedOnItem = new RecentPinItem
				{
					Caption = "Nowy na podstawie…",
					Description = "Utwórz nowy plik dokumentu aktu prawnego w formacie ZIPX na podstawie wcześniej utworzonego dokumentu.",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.NewBasedOn32,
					PinButtonVisibility = RecentPinButtonVisibility.Never
				};

				basedOnItem.ItemClick += (sender, e) =>
				{
					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewFromExistingItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				// The templates tab is created right after this button. It is inserted at index 0
				// of MainPanel.Items, so it appears before this tab even though it is built later.
				newFilesTabItem.TabPanel.Items.Add(basedOnItem);

				// Add Template Files
				this.AddTabTemplateFiles();

				// Add Attachment Mode Document Item
				var attachmentModeDocumentItem = new RecentPinItem
				{
					Caption = "Nowy w trybie załącznika",
					Description = "Utwórz nowy plik dokumentu aktu prawnego zawierającego załączniki przeznaczone do włączenia w treść innego dokumentu za pomocą funkcji \"importuj zalączniki...\"",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.NewBasedOnAttachment32,
					PinButtonVisibility = RecentPinButtonVisibility.Never,
				};

				attachmentModeDocumentItem.ItemClick += (sender, e) =>
				{
					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewAttachmentModeDocumentItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				newFilesTabItem.TabPanel.Items.Add(attachmentModeDocumentItem);

				// Check access to item on initialize
				var isPremium = this.ConfigFileController.ConfigFile.PremiumKey.Valid();
				// Both keys are read once and captured by the handlers below. They are checked
				// without IsFreeVersion because this branch runs only when IsFreeVersion is false.
				var isMagic = this.ConfigFileController.ConfigFile.MagicKey.Valid();

				newFilesTabItem.TabPanel.Items.Add(new RecentSeparatorItem());

				// Add New Amendment Item
				var amendmentItem = new RecentPinItem
				{
					Caption = "Nowy akt zmieniający",
					Description = "Utwórz nowy plik dokumentu aktu prawnego zawierający zmiany do innych aktów prawnych.",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.NewAmendment32,
					PinButtonVisibility = RecentPinButtonVisibility.Never
				};

				// The premium check comes before the try block, so a refused click throws
				// WarningException without starting or ending a backstage update. The
				// consolidation and technical-document handlers follow the same pattern.
				amendmentItem.ItemClick += (sender, e) =>
				{
					// Check access to item on Event ItemClick
					if (!isPremium)
					{
						throw new WarningException(IS_NOT_PREMIUM_MESSAGE);
					}

					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewAmendmentItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				newFilesTabItem.TabPanel.Items.Add(amendmentItem);

				// Add New Consolidation Item
				var consolidationItem = new RecentPinItem
				{
					Caption = "Nowe obwieszczenie t.j.",
					Description = "Utwórz nowy plik dokumentu zawierający obwieszczenie o ogłoszeniu tekstu jednolitego aktu prawnego.",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.NewConsolidation32,
					PinButtonVisibility = RecentPinButtonVisibility.Never
				};

				consolidationItem.ItemClick += (sender, e) =>
				{
					// Check access to item on Event ItemClick
					if (!isPremium)
					{
						throw new WarningException(IS_NOT_PREMIUM_MESSAGE);
					}

					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewConsolidationItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				newFilesTabItem.TabPanel.Items.Add(consolidationItem);

				// Add New Technical Amendment Item
				var technicalAmentmentItem = new RecentPinItem
				{
					Caption = "Nowy dokument techniczny",
					Description = "Utwórz nowy dokument techniczny na potrzeby procesu nowelizacji np. dla rozstrzygnięć nadzorczych.",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.NewTechnicalAmendment32,
					PinButtonVisibility = RecentPinButtonVisibility.Never
				};

				technicalAmentmentItem.ItemClick += (sender, e) =>
				{
					// Check access to item on Event ItemClick
					if (!isPremium)
					{
						throw new WarningException(IS_NOT_PREMIUM_MESSAGE);
					}

					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewTechnicalAmendmentItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				newFilesTabItem.TabPanel.Items.Add(technicalAmentmentItem);

				newFilesTabItem.TabPanel.Items.Add(new RecentSeparatorItem());

				// Add New Magic File
				var addNewMagicFileItem = new RecentPinItem
				{
					Caption = "Nowy akt prawny Legislator Magic",
					Description = "Utwórz nowy plik dokumentu aktu prawnego w formacie ZIPX w module Magic (MS Word). Dodawaj treść aktu, obrazy i tabele oraz inne zasoby.",
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.NewMagic32,
					PinButtonVisibility = RecentPinButtonVisibility.Never
				};

				// Gated by the Magic key alone; a valid premium key without a valid Magic key
				// still gets the warning.
				addNewMagicFileItem.ItemClick += (sender, e) =>
				{
					// Check access to item on Event ItemClick
					if (!isMagic)
					{
						throw new WarningException(IS_NOT_MAGIC_MESSAGE);
					}

					try
					{
						this.BeginUpdateBackstageView();

						TemplatesController.RaiseNewMagicFileItemClick(sender, e);
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				newFilesTabItem.TabPanel.Items.Add(addNewMagicFileItem);
			}
		}

		/// <summary>
		/// Creates the templates tab and fills it. LoadTemplateFiles later finds the tab by its
		/// Name, so the two names must stay identical.
		/// </summary>
		private void AddTabTemplateFiles()
		{
			LegislatorRecentTabItem newTemplateFilesTabItem = new LegislatorRecentTabItem
			{
				Name = "newTemplateFilesTabItem",
				Caption = "Szablony",
				SuperTip = null,
				Glyph = Legislator.BackstageViewControls.Properties.Resources.NewBasedOnTemplate32
			};
			MainPanel.Items.Insert(0, newTemplateFilesTabItem);

			this.LoadTemplateFiles();
		}

		/// <summary>
		/// Shared by every template item. ItemPressed records whether the right mouse button was
		/// down, and the ItemClick that follows reads it to decide whether to open the template.
		/// </summary>
		private Boolean MouseButtonsRight = false;

		/// <summary>
		/// Rebuilds the templates tab from the controller's current list. Clearing the items first
		/// means a repeated call replaces the list rather than adding to it. The management form
		/// triggers such calls after every add, delete or rename.
		/// </summary>
		private void LoadTemplateFiles()
		{
			var newTemplateFilesTabItem = this.GetRecentTabItem("newTemplateFilesTabItem");

			newTemplateFilesTabItem.TabPanel.Items.Clear();

			// Add all template files
			var templates = this.TemplateFilesController.GetTemplates();
			foreach (var template in templates)
			{
				// The TemplateInfo itself becomes the item's Tag, and its file path becomes the
				// description, which the right-click handler passes to Explorer.
				var templateItem = new RecentPinItem<TemplateInfo>(template)
				{
					Caption = template.Title,
					Description = template.FilePath,
					ShowDescription = true,
					Glyph = Legislator.BackstageViewControls.Properties.Resources.LegislatorFile32,
					PinButtonChecked = false
				};
				templateItem.ItemPressed += (sender, e) =>
				{
					// Zaznaczenie prawy przycisk myszy
					if (MouseButtons == System.Windows.Forms.MouseButtons.Right)
					{
						MouseButtonsRight = true;

						// For a description of C:\Templates\a.zipx the arguments become /select,
						// "C:\Templates\a.zipx". This opens Explorer with that file selected, and
						// the quotes keep paths containing spaces whole.
						var parameters = String.Format("/select, \"{0}\"", (e.Item as RecentPinItem).Description);
						System.Diagnostics.Process.Start("Explorer.exe", parameters);
					}
					else
						MouseButtonsRight = false;
				};
				// After a right-button press Explorer has already opened, so the click creates
				// nothing. For any other button the item is deselected and a new document is
				// created from the template's file path.
				templateItem.ItemClick += (sender, e) =>
				{
					try
					{
						if (!MouseButtonsRight)
						{
							TemplateInfo template = (e.Item as RecentPinItem<TemplateInfo>).Tag;

							this.DeselectItem(e);
							this.BeginUpdateBackstageView();

							TemplatesController.RaiseNewBasedOnTemplateItemClick(sender, template.FilePath);
						}
					}
					finally
					{
						this.EndUpdateBackstageView();
					}
				};
				newTemplateFilesTabItem.TabPanel.Items.Add(templateItem);
			}

			// The separator between the templates and the management button appears only when at
			// least one template exists.
			if (templates.Count > 0)
            {
				newTemplateFilesTabItem.TabPanel.Items.Add(new RecentSeparatorItem());
			}

			var addTemplateItem = new RecentPinItem
			{
				Caption = "Szablony dokumentów",
				Description = "Twórz i zarządzaj szablonami dokumentów.",
				ShowDescription = true,
				Glyph = Legislator.BackstageViewControls.Properties.Resources.NewBasedOnTemplate32,
				PinButtonVisibility = RecentPinButtonVisibility.Never
			};
			// Opens the template management form as an MDI child of the main form, or brings an
			// already open one forward.
			addTemplateItem.ItemClick += (sender, e) =>
			{
				try
				{
					this.BeginUpdateBackstageView();

					// The same main form is used to search its MDI children and as the new form's
					// MdiParent.
					var mdiParentForm = this.MainForm();
					// When a TemplatesForm is already open, the backstage view closes and that
					// form is activated instead of opening a second one. The return still runs the
					// finally block.
					if (mdiParentForm.MdiChildren.Length > 0)
					{
						foreach (Form form in mdiParentForm.MdiChildren)
						{
							if (form is TemplatesForm)
							{
								this.CloseBackstageView();
								form.Activate();

								return;
							}
						}
					}

					// The form's new-based-on and edit events go straight to the templates
					// controller. Its add, delete and rename events rebuild this tab, so the list
					// follows the template files.
					TemplatesForm templatesForm = new TemplatesForm(this.TemplateFilesController);
					templatesForm.NewBasedOn += new OpenFileEventHandler(TemplatesController.RaiseNewBasedOnTemplateItemClick);
					templatesForm.EditTemplate += new OpenFileEventHandler(TemplatesController.RaiseEditTemplateItemClick);
					templatesForm.DeleteTemplate += (_sender, _e) =>
					{
						this.LoadTemplateFiles();
					};
					templatesForm.AddTemplate += (_sender, _e) =>
					{
						this.LoadTemplateFiles();
					};
					templatesForm.EditTemplateName += (_sender, _e) =>
					{
						this.LoadTemplateFiles();
					};
					templatesForm.MdiParent = mdiParentForm;
					templatesForm.Show();
				}
				finally
				{
					this.EndUpdateBackstageView();
				}
			};
			newTemplateFilesTabItem.TabPanel.Items.Add(addTemplateItem);
		}
		#endregion Private methods
	}
}
