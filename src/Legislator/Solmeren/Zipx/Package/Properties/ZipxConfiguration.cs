/*
 * Supplies package configuration defaults taken from the application's controllers instead of
 * built-in values. The two-controller constructor stores an IZipxConfigurationControllerSingleton
 * and an IConfigFileControllerSingleton. LoadDefaultSettings takes every part from the first
 * controller's default configuration, while the overridden default builders read Formatting and
 * EditorSettings from the second controller's ConfigFile. The formatting-only constructor leaves
 * both controllers null, and each of these methods then skips its controller step. Clone rebuilds
 * each part from its XML, so the copy does not share those part objects, yet it keeps the same two
 * controllers.
 */
using System;
using CommonShared;
using Solmeren.Zipx.Package.Properties.Formatting;
using Legislator.Configuration.Controllers;

    namespace Solmeren.Zipx.Package.Properties
    {
        internal class ZipxConfiguration : ZipxConfigurationBase, IZipxConfiguration
        {
            public IConfigFileControllerSingleton ConfigFileController { get; private set; }
            public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }

            public ZipxConfiguration(DocumentOptionsData formatting) :
                base(formatting)
            { }

            /// <summary>
            /// The base receives no formatting here; the override methods below consult the two
            /// controllers stored next instead.
            /// </summary>
            public ZipxConfiguration(IZipxConfigurationControllerSingleton controller, IConfigFileControllerSingleton configFileController) :
                base(null)
            {
                this.ZipxConfigurationController = controller;
                this.ConfigFileController = configFileController;
            }

            public override IZipxConfiguration LoadDefaultSettings()
            {
                // Without a controller nothing is replaced, and the current parts stay as they
                // are.
                if (ZipxConfigurationController.IsNotNull())
                {
                    // The null argument is passed straight to GetDefaultSettings. Each part is
                    // then assigned from the returned configuration rather than rebuilt from XML
                    // as Clone does.
                    IZipxConfiguration defaultConfig = ZipxConfigurationController.GetDefaultSettings(null);
                    Descriptions = defaultConfig.Descriptions;
                    DocumentOptions = defaultConfig.DocumentOptions;
                    ExternalRelations = defaultConfig.ExternalRelations;
                    Footnotes = defaultConfig.Footnotes;
                    InternalRelations = defaultConfig.InternalRelations;
                    Mark = defaultConfig.Mark;
                    Settings = defaultConfig.Settings;
                    WorkingFolder = defaultConfig.WorkingFolder;
                    Comments = defaultConfig.Comments;
                    UnitAnnotations = defaultConfig.UnitAnnotations;
                    UnitTrackingChanges = defaultConfig.UnitTrackingChanges;
                    WordFormatting = defaultConfig.WordFormatting;
                }
                return this;
            }

            protected override DocumentOptionsData GetDefaultDocumentOptionsData()
            {
                if (ConfigFileController.IsNotNull())
                {
                    // DocumentOptions is overwritten with the config file's Formatting as a side
                    // effect, but the value returned is still whatever the base implementation
                    // produces.
                    DocumentOptions = ConfigFileController.ConfigFile.Formatting;
                }
                return base.GetDefaultDocumentOptionsData();
            }

            protected override SettingsElements.Settings GetDefaultSettings()
            {
                if (ConfigFileController.IsNotNull())
                {
                    global::Legislator.Configuration.Models.EditorSettingsData s = ConfigFileController.ConfigFile.EditorSettings;
                    // Id is taken from Mark, so Mark must already be set before this runs; Logic
                    // is converted by an explicit cast from the editor settings type.
                    SettingsElements.Settings st = new SettingsElements.Settings()
                    {
                        Id = Mark.Id,
                        Logic = (SettingsElements.SettingsLogic)s.Logic,
                        SpellCheckAsYouType = s.SpellCheckAsYouType,
                        UseSpellChecker = s.UseSpellChecker,
                        AllowParagraphs = s.AllowParagraphs,
                        AllowAttachmentsParagraphs = s.AllowAttachmentsParagraphs,
                        GenerateSimpleXmlInAttachments = s.GenerateSimpleXmlInAttachments,
                        UseLegalBasisFinder = s.UseLegalBasisFinder,
                        AppendSignatureListToPdf = s.AppendSignatureListToPdf
                    };
                    // The new Settings object is stored on this instance as well as returned.
                    Settings = st;
                    return Settings;
                }
                return base.GetDefaultSettings();
            }

            public override IZipxConfiguration Clone()
            {
                // Each part goes through GetXml into a new instance, DocumentOptions uses its own
                // Clone, and WordFormatting is reloaded with Formatting.Load. Every part is
                // dereferenced here, so all of them must be non-null. The controllers are shared
                // with the original rather than copied.
                return new ZipxConfiguration(this.ZipxConfigurationController, this.ConfigFileController)
                {
                    Mark = new MarkElements.Mark(this.Mark.GetXml()),
                    Settings = new SettingsElements.Settings(this.Settings.GetXml()),
                    WorkingFolder = new AmendmentElements.AmendmentWorkingFolder(this.WorkingFolder.GetXml()),
                    Descriptions = new NotesElements.Notes(this.Descriptions.GetXml()),
                    ExternalRelations = new RelationsElements.ExternalRelations(this.ExternalRelations.GetXml()),
                    Footnotes = new FootnotesElements.Footnotes(this.Footnotes.GetXml()),
                    InternalRelations = new RelationsElements.InternalRelations(this.InternalRelations.GetXml()),
                    DocumentOptions = this.DocumentOptions.Clone(),
                    Comments = new NotesElements.Comments(this.Comments.GetXml()),
                    UnitAnnotations = new NotesElements.UnitAnnotations(this.UnitAnnotations.GetXml()),
                    UnitTrackingChanges = new NotesElements.UnitTrackingChanges(this.UnitTrackingChanges.GetXml()),
                    WordFormatting = Solmeren.Zipx.Package.Properties.WordFormatting.Formatting.Load(this.WordFormatting.GetXml())
                };
            }
        }
    }
