/*
 * Builds the configuration objects that describe a legal-act package in three ways: as fresh
 * defaults for a new document, as an assembly of supplied parts, or as parts read one by one from
 * an opened package. Defaults come from the editor settings, default legislative body and
 * formatting in the injected configuration-file controller. ConfigFile is read at call time, so
 * the defaults reflect whatever configuration is loaded then. Every configuration produced is
 * constructed with this controller and that configuration-file controller.
 */
using System;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.Properties.WordFormatting;

namespace Legislator.Configuration.Controllers
{
    public class ZipxConfigurationControllerSingleton : IZipxConfigurationControllerSingleton
    {
        /// <summary>
        /// Set only by the constructor. Every method here reads configuration through it.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        public ZipxConfigurationControllerSingleton(IConfigFileControllerSingleton configFileController)
        {
            this.ConfigFileController = configFileController;
        }

        /// <summary>
        /// Releases nothing and leaves the injected configuration-file controller undisposed.
        /// </summary>
        public void Dispose()
        {
        }

        public IZipxConfiguration GetDefaultSettings(string id = null)
        {
            // A missing or empty id is replaced by a generated one. The same id is then stamped on
            // every part below, which keeps them matched to one document.
            if (id.IsNullOrEmpty())
            {
                id = CommonSharedStringExtensions.GenerateId(string.Empty);
            }

            var editorSettings = ConfigFileController.ConfigFile.EditorSettings;
            var legislativeBody = ConfigFileController.ConfigFile.LegislativeBodies.GetDefault();
            // The configuration may name no default body. The model's own default then supplies
            // the nominative and genitive names used in the title.
            if (legislativeBody == null)
            {
                legislativeBody = Models.LegislativeBodyData.GetDefault();
            }

            // Settings copies the editor flags one by one, and Logic is converted by a numeric
            // cast between the two enum types. Mark starts unfrozen, unsigned, as local law, with
            // default type, status and source. It carries one title number of default type with
            // empty text, one legislative body and one modification entry stamped now.
            // DocumentOptions takes the configuration's Formatting object instead of a new one.
            var zipxConfiguration = new ZipxConfiguration(this, ConfigFileController)
            {
                Settings = new Settings
                {
                    Id = id,
                    Logic = (SettingsLogic)editorSettings.Logic,
                    SpellCheckAsYouType = editorSettings.SpellCheckAsYouType,
                    UseSpellChecker = editorSettings.UseSpellChecker,
                    AllowParagraphs = editorSettings.AllowParagraphs,
                    AllowAttachmentsParagraphs = editorSettings.AllowAttachmentsParagraphs,
                    GenerateSimpleXmlInAttachments = editorSettings.GenerateSimpleXmlInAttachments,
                    AppendSignatureListToPdf = editorSettings.AppendSignatureListToPdf,
                },
                Mark = new Mark
                {
                    Id = id,
                    DocDate = DateTime.Now,
                    DocType = default(Solmeren.Common.Enumerations.LegalAct.LegalActDocumentType),
                    Status = default(Solmeren.Common.LegalActXml.Enumerations.LegalActStatus),
                    IsFrozen = false,
                    IsSigned = false,
                    LocalLaw = true,
                    Source = default(LegalActSource),
                    FullTitle = new MarkFullTitle
                    {
                        Visible = true,
                        Date = editorSettings.CreateDocumentsWithEmptyDate ? DateTime.MinValue : DateTime.Now,
                        Title = "w sprawie ",
                        Type = (CommonShared.Enumerations.LegalActType)2,
                        Numbers = new MarkNumbers().Add(default(MarkNumberType), string.Empty),
                        LegislativeBodies = new MarkLegislativeBodies().Add(legislativeBody.NameNominative, legislativeBody.NameGenitive),
                    },

                    Modifications = new MarkModifications().Add(
                        true,
                        DateTime.Now,
                        ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false)),
                },
                ExternalRelations = new ExternalRelations
                {
                    Id = id,
                },
                InternalRelations = new InternalRelations
                {
                    Id = id,
                },
                DocumentOptions = ConfigFileController.ConfigFile.Formatting,
                Footnotes = new Footnotes
                {
                    Id = id,
                },
                Descriptions = new Notes
                {
                    Id = id,
                },
                WorkingFolder = new AmendmentWorkingFolder
                {
                    Id = id,
                },
                Comments = new Comments
                {
                    Id = id,
                },
                UnitAnnotations = new UnitAnnotations
                {
                    Id = id,
                },
                UnitTrackingChanges = new UnitTrackingChanges
                {
                    Id = id,
                },
                WordFormatting = new Formatting
                {
                    Id = id,
                }
            };

            return zipxConfiguration;
        }

        /// <summary>
        /// Returns a configuration with no parts assigned; LoadZipxConf fills one in afterwards.
        /// </summary>
        public IZipxConfiguration CreateZipxConf()
        {
            return new ZipxConfiguration(this, ConfigFileController);
        }

        /// <summary>
        /// Parameter names differ from properties: notes goes to Descriptions and formatting to
        /// DocumentOptions. Comments, UnitAnnotations, UnitTrackingChanges and WordFormatting are
        /// not assigned here, so they keep whatever ZipxConfiguration's constructor leaves.
        /// </summary>
        public IZipxConfiguration CreateZipxConf(
            Mark mark,
            Settings settings,
            Footnotes footnotes,
            Notes notes,
            DocumentOptionsData formatting,
            ExternalRelations externalRelations,
            InternalRelations internalRelations,
            AmendmentWorkingFolder workingFolder)
        {            
            var zipxConfiguration = new ZipxConfiguration(this, ConfigFileController)
            {
                Mark = mark,
                Settings = settings,
                Footnotes = footnotes,
                Descriptions = notes,
                DocumentOptions = formatting,
                ExternalRelations = externalRelations,
                InternalRelations = internalRelations,
                WorkingFolder = workingFolder,
            };  
            
            return zipxConfiguration;
        }

        /// <summary>
        /// Starts from a bare configuration and reads each of the twelve parts from the package by
        /// its type. Notes lands in Descriptions, and Formatting lands in WordFormatting, apart
        /// from DocumentOptionsData.
        /// </summary>
        public IZipxConfiguration LoadZipxConf(IZipxFileController zipx)
        {
            IZipxConfiguration zipxConfiguration = this.CreateZipxConf();
            zipxConfiguration.WorkingFolder = zipx.GetConfigFile<AmendmentWorkingFolder>();
            zipxConfiguration.Comments = zipx.GetConfigFile<Comments>();
            zipxConfiguration.Descriptions = zipx.GetConfigFile<Notes>();
            zipxConfiguration.DocumentOptions = zipx.GetConfigFile<DocumentOptionsData>();
            zipxConfiguration.ExternalRelations = zipx.GetConfigFile<ExternalRelations>();
            zipxConfiguration.Footnotes = zipx.GetConfigFile<Footnotes>();
            zipxConfiguration.InternalRelations = zipx.GetConfigFile<InternalRelations>();
            zipxConfiguration.Mark = zipx.GetConfigFile<Mark>();
            zipxConfiguration.Settings = zipx.GetConfigFile<Settings>();
            zipxConfiguration.UnitAnnotations = zipx.GetConfigFile<UnitAnnotations>();
            zipxConfiguration.UnitTrackingChanges = zipx.GetConfigFile<UnitTrackingChanges>();
            zipxConfiguration.WordFormatting = zipx.GetConfigFile<Formatting>();
            return zipxConfiguration;
        }        
    }
}
