/*
 * Holds the editor's options and saves and restores them as an XML element named EditorSettings.
 * GetData writes every option, encrypting the four Bestia connection values, and LoadData reads
 * them back into the same instance and returns it. While loading, it fills in built-in acceptance
 * lists and GML texts when the stored ones are empty or too short. The remaining methods work out
 * the user's name and initials from stored values, a per-user registry key or the operating-system
 * account, check the data needed for tracked changes, test the Bestia SQL connection and copy a
 * subset of options into a package Settings object.
 */
using Solmeren.Common.Cryptography;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using CommonShared.Enumerations;
using Legislator.DependencyInjection;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// One instance is both the live settings object and its own serializer: the IConfigFileItem
    /// contract is met by ElementName, Default, GetData and LoadData, and LoadData overwrites this
    /// instance rather than creating a new one.
    /// </summary>
    public class EditorSettingsData : IConfigFileItem<EditorSettingsData>
    {
        #region Constants

        /// <summary>
        /// Written in when the stored GML legal-basis text is missing, has no item children or is
        /// shorter than this constant. Lines are separated by CRLF, which matches the separator
        /// GetData splits on.
        /// </summary>
        public const string DEFAULT_GML_LEGALBASIS_TEXT = "art. 20 ust. 1 ustawy z dnia 27 marca 2003 roku o planowaniu i zagospodarowaniu przestrzennym\r\nart. 20 ust. 1 ustawy z dnia 27 marca 2003 r. o planowaniu i zagospodarowaniu przestrzennym\r\nart. 42 ust. 1 ustawy z dnia 27 marca 2003 r. o planowaniu i zagospodarowaniu przestrzennym\r\nart. 42 ust. 1 ustawy z dnia 27 marca 2003 roku o planowaniu i zagospodarowaniu przestrzennym\r\nart. 13d ust. 1 ustawy z 11 sierpnia 2001 r. o szczególnych zasadach odbudowy, remontów i rozbiórek obiektów budowlanych zniszczonych lub uszkodzonych w wyniku działania żywiołu\r\nart. 13d ust. 1 ustawy z 11 sierpnia 2001 roku o szczególnych zasadach odbudowy, remontów i rozbiórek obiektów budowlanych zniszczonych lub uszkodzonych w wyniku działania żywiołu";
        /// <summary>
        /// Used by LoadData whenever the stored GmlTitleText is null or empty.
        /// </summary>
        public const string DEFAULT_GML_TITLE_TEXT = "Dane przestrzenne, o których mowa w art. 67a ust. 3 i 5 ustawy z dnia 27 marca 2003 r. o planowaniu i zagospodarowaniu przestrzennym (j.t. Dz.U. z 2020 r. poz. 293 z późn. zm.) ujawnione zostaną po kliknięciu w ikonę";

        #endregion

        #region Properties

        /// <summary>
        /// The root element name GetData writes and LoadData requires; an element with any other
        /// local name is ignored on load.
        /// </summary>
        public string ElementName => "EditorSettings";
        /// <summary>
        /// Cast directly to SettingsLogic in GetSettings, so it must hold a value that enum
        /// defines.
        /// </summary>
        public int Logic { get; set; }
        public int ParagraphAlignmentLogic { get; set; }
        public bool UseSpellChecker { get; set; }
        public bool SpellCheckAsYouType { get; set; }
        public bool AllowParagraphs { get; set; }
        public bool AllowAttachmentsParagraphs { get; set; }
        public bool GenerateSimpleXmlInAttachments { get; set; }
        public bool UseLegalBasisFinder { get; set; }
        public bool RunMeltazaWithDocument { get; set; }
        public bool AppendSignatureListToPdf { get; set; }
        public bool OpenPdfInPreviewWindow { get; set; }
        public bool CreateDocumentsWithEmptyDate { get; set; }
        public bool DisableRemovingOrphansAndWidows { get; set; }
        public int DefaultTab { get; set; }
        public bool UseMicrosoftEdge { get; set; }
        public string UserName { get; set; }
        public string Initials { get; set; }
        public string UserFunction { get; set; }
        public string UserOrganizationalUnit { get; set; }
        public string UserPhone { get; set; }
        /// <summary>
        /// The four Bestia values are plain text in memory and encrypted only inside the XML that
        /// GetData produces.
        /// </summary>
        public string BestiaDatabaseServer { get; set; }
        public string BestiaDatabaseUserId { get; set; }
        public string BestiaDatabasePassword { get; set; }
        public string BestiaDatabaseName { get; set; }
        public string WizjaConfigLocation { get; set; }
        public string RequestFirstName { get; set; }
        public string RequestSurname { get; set; }
        public string RequestFunction { get; set; }
        /// <summary>
        /// Saved by enum name, not by number, so renaming an enum member breaks loading of existing
        /// files.
        /// </summary>
        public LegalActType LastLegalActType { get; set; }
        public bool ShowMeltaza { get; set; }
        public bool ShowMeltazaInsideEditor { get; set; }
        public bool RebuildLegalBasisWithoutFootnotes { get; set; }
        /// <summary>
        /// Default is 4. It is saved and loaded as a plain integer, with no range check here.
        /// </summary>
        public int RebuildLegalBasisWithoutFootnotesCount { get; set; }
        public string MeltazaKey { get; set; }
        public bool AppendConsolidationInfoWhenRebuildLegalBasis { get; set; }
        /// <summary>
        /// Saved by enum name, unlike DefaultLegalBasisFinishText, which is saved as a number.
        /// </summary>
        public LegalBasisChangesInfoText AppendLegalBasisChangesInfoText { get; set; }
        public bool IpMeltazaAccess { get; set; }
        public bool OpenMeltazaInDefaultBrowser { get; set; }
        /// <summary>
        /// Saved as its integer value and cast back on load, so the numeric values of the enum
        /// members must stay stable.
        /// </summary>
        public DefaultLegalBasisFinishText DefaultLegalBasisFinishText { get; set; }
        public bool OpenObservatoryInPopup { get; set; }
        public bool DisabledWord { get; set; }
        public bool ShowDocumentContentWhenLocked { get; set; }
        public bool DisableCrmNotifications { get; set; }
        public bool StructurePaneVisibility { get; set; }
        public bool AllStylesPaneVisibility { get; set; }
        public bool ShortFootnotesInConsolidationAndUnified { get; set; }
        public int AmendmentTitleStartWith { get; set; }
        public bool GetUserDataFromAD { get; set; }
        /// <summary>
        /// Created empty by the constructor and replaced on load. If it is still empty after
        /// loading, LoadData fills it with six built-in entries.
        /// </summary>
        public AcceptanceTypesData AcceptanceTypes { get; set; }
        /// <summary>
        /// Created empty by the constructor and replaced on load. If it is still empty after
        /// loading, LoadData fills it with seven built-in entries.
        /// </summary>
        public DocumentAcceptanceTypesData DocumentAcceptanceTypes { get; set; }
        public UnitTrackingChangesStrategy DeafultUnitTrackingChangesStrategy { get; set; }
        public bool DoNotAppendThisText { get; set; }
        public bool AllowAnyFormatOfBinaryAttachments { get; set; }
        public bool DoNotAskToConvertBinaryAttachmentsToPdf { get; set; }
        /// <summary>
        /// CRLF-separated lines. GetData writes each non-empty line as an item child, and LoadData
        /// joins them again with a trailing CRLF after each.
        /// </summary>
        public string GmlLegalBasisText { get; set; }
        public string GmlTitleText { get; set; }
        public bool SecurePdfFiles { get; set; }
        #endregion

        /// <summary>
        /// The collections are created up front because LoadData calls LoadData on the existing
        /// AcceptanceTypes and DocumentAcceptanceTypes instances and would fail on null.
        /// </summary>
        public EditorSettingsData()
        {
            this.AcceptanceTypes = new AcceptanceTypesData();
            this.DocumentAcceptanceTypes = new DocumentAcceptanceTypesData();
        }

        #region Helpers

        /// <summary>
        /// JsonIgnore keeps Newtonsoft.Json from serializing this property. Each read builds a new
        /// instance whose own Default builds another, so following it would never end. The GML
        /// texts are empty here, so the built-in GML constants take effect only through LoadData.
        /// The two binary-attachment flags are not listed and stay false.
        /// </summary>
        [JsonIgnore]
        public EditorSettingsData Default => new EditorSettingsData
        {
            AllowAttachmentsParagraphs = true,
            AllowParagraphs = false,
            AppendConsolidationInfoWhenRebuildLegalBasis = true,
            AppendLegalBasisChangesInfoText = LegalBasisChangesInfoText.Default,
            AppendSignatureListToPdf = false,
            BestiaDatabaseName = string.Empty,
            BestiaDatabasePassword = string.Empty,
            BestiaDatabaseServer = string.Empty,
            BestiaDatabaseUserId = string.Empty,
            CreateDocumentsWithEmptyDate = false,
            DisableCrmNotifications = false,
            DisabledWord = false,
            DisableRemovingOrphansAndWidows = false,
            DefaultTab = 0,
            UseMicrosoftEdge = false,
            GenerateSimpleXmlInAttachments = false,
            Initials = string.Empty,
            IpMeltazaAccess = false,
            LastLegalActType = LegalActType.ustawa,
            MeltazaKey = string.Empty,
            Logic = 0,
            OpenMeltazaInDefaultBrowser = false,
            OpenPdfInPreviewWindow = false,
            ParagraphAlignmentLogic = 0,
            RebuildLegalBasisWithoutFootnotes = true,
            RebuildLegalBasisWithoutFootnotesCount = 4,
            RequestFirstName = string.Empty,
            RequestFunction = string.Empty,
            RequestSurname = string.Empty,
            RunMeltazaWithDocument = false,
            ShowDocumentContentWhenLocked = true,
            ShowMeltaza = true,
            ShowMeltazaInsideEditor = false,
            SpellCheckAsYouType = false,
            UseLegalBasisFinder = true,
            UserFunction = string.Empty,
            UserName = string.Empty,
            UserPhone = string.Empty,
            UserOrganizationalUnit = string.Empty,
            UseSpellChecker = true,
            WizjaConfigLocation = string.Empty,
            StructurePaneVisibility = false,
            AllStylesPaneVisibility = false,
            ShortFootnotesInConsolidationAndUnified = false,
            GetUserDataFromAD = false,
            AmendmentTitleStartWith = 0,
            DefaultLegalBasisFinishText = DefaultLegalBasisFinishText.Full,
            OpenObservatoryInPopup = false,
            DocumentAcceptanceTypes = new DocumentAcceptanceTypesData().Default,
            AcceptanceTypes = new AcceptanceTypesData().Default,
            DeafultUnitTrackingChangesStrategy = UnitTrackingChangesStrategy.AuthorAcceptAndRejectChanges,
            DoNotAppendThisText = false,
            GmlLegalBasisText = string.Empty,
            GmlTitleText = string.Empty,
            SecurePdfFiles = false
        };

        #endregion

        #region Public methods


        /// <summary>
        /// GmlLegalBasisText must be non-null here, because Split is called on it. With
        /// StringSplitOptions.RemoveEmptyEntries, the text "a\r\n\r\nb\r\n" becomes two items, "a"
        /// and "b", and an empty string produces a GmlLegalBasisText element with no children.
        /// </summary>
        public XElement GetData()
        {
            var textLines = this.GmlLegalBasisText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            var elGmlLegalBasisText = new XElement("GmlLegalBasisText");

            foreach (var textLine in textLines)
            {
                elGmlLegalBasisText.Add(new XElement("item", textLine));
            }

            // Element order does not matter on load, because LoadData looks each child up by name.
            // Bool and int values are turned into text by XElement itself (for example "true" or
            // "4"). Most string values fall back to string.Empty so the element is written as
            // empty rather than omitted.
            return new XElement(ElementName,
                new XElement("Logic", Logic),
                new XElement("ParagraphAlignmentLogic", ParagraphAlignmentLogic),
                new XElement("SpellCheckAsYouType", this.SpellCheckAsYouType),
                new XElement("UseSpellChecker", UseSpellChecker),
                new XElement("UseLegalBasisFinder", UseLegalBasisFinder),
                new XElement("RunMeltazaWithDocument", RunMeltazaWithDocument),
                new XElement("BestiaDatabaseServer", CryptographyProvider.Encrypt(BestiaDatabaseServer) ?? string.Empty),
                new XElement("BestiaDatabaseUserId", CryptographyProvider.Encrypt(BestiaDatabaseUserId) ?? string.Empty),
                new XElement("BestiaDatabasePassword", CryptographyProvider.Encrypt(BestiaDatabasePassword) ?? string.Empty),
                new XElement("BestiaDatabaseName", CryptographyProvider.Encrypt(BestiaDatabaseName) ?? string.Empty),
                new XElement("WizjaConfigLocation", WizjaConfigLocation ?? string.Empty),
                new XElement("LastLegalActType", LastLegalActType.ToString()),
                new XElement("RequestFirstName", RequestFirstName ?? string.Empty),
                new XElement("RequestSurname", RequestSurname ?? string.Empty),
                new XElement("RequestFunction", RequestFunction ?? string.Empty),
                new XElement("AllowParagraphs", AllowParagraphs),
                new XElement("AllowAttachmentsParagraphs", AllowAttachmentsParagraphs),
                new XElement("GenerateSimpleXmlInAttachments", GenerateSimpleXmlInAttachments),
                new XElement("GetUserDataFromAD", GetUserDataFromAD),
                new XElement("UserName", UserName ?? string.Empty),
                new XElement("Initials", Initials ?? string.Empty),
                new XElement("UserFunction", UserFunction ?? string.Empty),
                new XElement("UserPhone", UserPhone ?? string.Empty),
                new XElement("UserOrganizationalUnit", UserOrganizationalUnit ?? string.Empty),
                new XElement("MeltazaKey", MeltazaKey ?? string.Empty),
                new XElement("AppendSignatureListToPdf", AppendSignatureListToPdf),
                new XElement("OpenPdfInPreviewWindow", OpenPdfInPreviewWindow),
                new XElement("CreateDocumentsWithEmptyDate", CreateDocumentsWithEmptyDate),
                new XElement("DisableRemovingOrphansAndWidows", DisableRemovingOrphansAndWidows),
                new XElement("DefaultTab", this.DefaultTab),
                new XElement("UseMicrosoftEdge", this.UseMicrosoftEdge),
                new XElement("ShowMeltazaInsideEditor", this.ShowMeltazaInsideEditor),
                new XElement("RebuildLegalBasisWithoutFootnotes", this.RebuildLegalBasisWithoutFootnotes),
                new XElement("RebuildLegalBasisWithoutFootnotesCount", this.RebuildLegalBasisWithoutFootnotesCount),
                new XElement("AppendConsolidationInfoWhenRebuildLegalBasis", this.AppendConsolidationInfoWhenRebuildLegalBasis),
                new XElement("AppendLegalBasisChangesInfoText", this.AppendLegalBasisChangesInfoText.ToString()),
                new XElement("DisabledWord", this.DisabledWord),
                new XElement("ShowMeltaza", this.ShowMeltaza),
                new XElement("IpMeltazaAccess", this.IpMeltazaAccess),
                new XElement("OpenMeltazaInDefaultBrowser", this.OpenMeltazaInDefaultBrowser),
                new XElement("ShowDocumentContentWhenLocked", this.ShowDocumentContentWhenLocked),
                new XElement("DisableCrmNotifications", this.DisableCrmNotifications),
                new XElement("StructurePaneVisibility", this.StructurePaneVisibility),
                new XElement("AllStylesPaneVisibility", this.AllStylesPaneVisibility),
                new XElement("ShortFootnotesInConsolidationAndUnified", this.ShortFootnotesInConsolidationAndUnified),
                new XElement("AmendmentTitleStartWith", this.AmendmentTitleStartWith),
                new XElement("DefaultLegalBasisFinishText", (int)this.DefaultLegalBasisFinishText),
                new XElement("OpenObservatoryInPopup", this.OpenObservatoryInPopup),
                this.DocumentAcceptanceTypes.GetData(),
                this.AcceptanceTypes.GetData(),
                new XElement("DeafultUnitTrackingChangesStrategy", this.DeafultUnitTrackingChangesStrategy.ToString()),
                new XElement("DoNotAppendThisText", this.DoNotAppendThisText),
                new XElement("AllowAnyFormatOfBinaryAttachments", AllowAnyFormatOfBinaryAttachments),
                new XElement("DoNotAskToConvertBinaryAttachmentsToPdf", DoNotAskToConvertBinaryAttachmentsToPdf),
                elGmlLegalBasisText,
                new XElement("GmlTitleText", this.GmlTitleText),
                new XElement("SecurePdfFiles", this.SecurePdfFiles));
        }

        /// <summary>
        /// If e is null or its local name is not EditorSettings, nothing is changed and this
        /// instance is returned as it is. Otherwise every property is overwritten from the child
        /// element of the same name, using the same enum-name or number encoding GetData used.
        /// </summary>
        public EditorSettingsData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                Logic = e.Element("Logic").Value().ToInt();
                ParagraphAlignmentLogic = e.Element("ParagraphAlignmentLogic").Value().ToInt();
                SpellCheckAsYouType = e.Element("SpellCheckAsYouType").Value().ToBool();
                UseSpellChecker = e.Element("UseSpellChecker").Value().ToBool();
                UseLegalBasisFinder = e.Element("UseLegalBasisFinder").Value().ToBool();
                RunMeltazaWithDocument = e.Element("RunMeltazaWithDocument").Value().ToBool();
                // Decryption happens in the helper so that each value can fall back to its raw
                // text on its own when it cannot be decrypted.
                LoadBestiaSettings(e);
                WizjaConfigLocation = e.Element("WizjaConfigLocation").Value();
                LastLegalActType = e.Element("LastLegalActType").Value().GetEnumByName<LegalActType>();
                RequestFirstName = e.Element("RequestFirstName").Value();
                RequestSurname = e.Element("RequestSurname").Value();
                RequestFunction = e.Element("RequestFunction").Value();
                AllowParagraphs = e.Element("AllowParagraphs").Value().ToBool();
                AllowAttachmentsParagraphs = e.Element("AllowAttachmentsParagraphs").Value().ToBool();
                GenerateSimpleXmlInAttachments = e.Element("GenerateSimpleXmlInAttachments").Value().ToBool();
                GetUserDataFromAD = e.Element("GetUserDataFromAD").Value().ToBool();
                UserName = e.Element("UserName").Value();
                Initials = e.Element("Initials").Value();
                UserFunction = e.Element("UserFunction").Value();
                UserPhone = e.Element("UserPhone").Value();
                UserOrganizationalUnit = e.Element("UserOrganizationalUnit").Value();
                MeltazaKey = e.Element("MeltazaKey").Value();
                AppendSignatureListToPdf = e.Element("AppendSignatureListToPdf").Value().ToBool();
                OpenPdfInPreviewWindow = e.Element("OpenPdfInPreviewWindow").Value().ToBool();
                CreateDocumentsWithEmptyDate = e.Element("CreateDocumentsWithEmptyDate").Value().ToBool();
                DisableRemovingOrphansAndWidows = e.Element("DisableRemovingOrphansAndWidows").Value().ToBool();
                DefaultTab = e.Element("DefaultTab").Value().ToInt();
                UseMicrosoftEdge = e.Element("UseMicrosoftEdge").Value().ToBool();
                ShowMeltazaInsideEditor = e.Element("ShowMeltazaInsideEditor").Value().ToBool();
                RebuildLegalBasisWithoutFootnotes = e.Element("RebuildLegalBasisWithoutFootnotes").Value().ToBool();
                RebuildLegalBasisWithoutFootnotesCount = e.Element("RebuildLegalBasisWithoutFootnotesCount").Value().ToInt();
                AppendConsolidationInfoWhenRebuildLegalBasis = e.Element("AppendConsolidationInfoWhenRebuildLegalBasis").Value().ToBool();
                AppendLegalBasisChangesInfoText = e.Element("AppendLegalBasisChangesInfoText").Value().GetEnumByName<LegalBasisChangesInfoText>();
                DisabledWord = e.Element("DisabledWord").Value().ToBool();
                ShowMeltaza = e.Element("ShowMeltaza").Value().ToBool();
                IpMeltazaAccess = e.Element("IpMeltazaAccess").Value().ToBool();
                OpenMeltazaInDefaultBrowser = e.Element("OpenMeltazaInDefaultBrowser").Value().ToBool();
                ShowDocumentContentWhenLocked = e.Element("ShowDocumentContentWhenLocked").Value().ToBool();
                DisableCrmNotifications = e.Element("DisableCrmNotifications").Value().ToBool();
                StructurePaneVisibility = e.Element("StructurePaneVisibility").Value().ToBool();
                AllStylesPaneVisibility = e.Element("AllStylesPaneVisibility").Value().ToBool();
                ShortFootnotesInConsolidationAndUnified = e.Element("ShortFootnotesInConsolidationAndUnified").Value().ToBool();
                AmendmentTitleStartWith = e.Element("AmendmentTitleStartWith").Value().ToInt();
                // Read as a number, matching the (int) cast in GetData. Any integer is accepted by
                // the cast, even one with no named enum member.
                this.DefaultLegalBasisFinishText = (DefaultLegalBasisFinishText)e.Element("DefaultLegalBasisFinishText").Value().ToInt();
                this.OpenObservatoryInPopup = e.Element("OpenObservatoryInPopup").Value().ToBool();
                // The collection's own LoadData receives the AcceptanceTypes child, which may be
                // absent, and its result replaces the property.
                this.AcceptanceTypes = this.AcceptanceTypes.LoadData(e.Element("AcceptanceTypes"));

                // An empty result, whether from a missing element or a saved empty list, is always
                // re-seeded. This means an empty acceptance list cannot survive a save-and-load
                // cycle.
                if (this.AcceptanceTypes.Count == 0)
                {
                    // The six seeded entries are three with Kind Accepted and then three with Kind
                    // Rejected. Only the two Rejected entries other than the last one require a
                    // cause.
                    this.AcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name ="Akceptacja merytoryczna",
                        CauseRequired = false,
                        Description = string.Empty,
                        Kind = UnitTrackingChangeStatus.Accepted
                    });

                    this.AcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Akceptacja poprawności językowej",
                        CauseRequired = false,
                        Description = string.Empty,
                        Kind = UnitTrackingChangeStatus.Accepted
                    });

                    this.AcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Autopoprawka",
                        CauseRequired = false,
                        Description = string.Empty,
                        Kind = UnitTrackingChangeStatus.Accepted
                    });

                    this.AcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Brak podstaw merytorycznych",
                        CauseRequired = true,
                        Description = string.Empty,
                        Kind = UnitTrackingChangeStatus.Rejected
                    });

                    this.AcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Wada prawna",
                        CauseRequired = true,
                        Description = string.Empty,
                        Kind = UnitTrackingChangeStatus.Rejected
                    });

                    // This entry has the same name as the third Accepted entry but Kind Rejected,
                    // so names alone do not identify an entry in this list.
                    this.AcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Autopoprawka",
                        CauseRequired = false,
                        Description = string.Empty,
                        Kind = UnitTrackingChangeStatus.Rejected
                    });
                }

                // Handled the same way as AcceptanceTypes: the loaded list replaces the property,
                // and an empty result is seeded with defaults.
                this.DocumentAcceptanceTypes = this.DocumentAcceptanceTypes.LoadData(e.Element("DocumentAcceptanceTypes"));

                if (this.DocumentAcceptanceTypes.Count == 0)
                {
                    // All seven seeded document entries require a cause: the first five have Kind
                    // Accepted and the last two have Kind Rejected.
                    this.DocumentAcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Akceptacja formalno-prawna",
                        CauseRequired = true,
                        Description = "Sprawdzono zgodność z wymogami formalnymi i prawnymi",
                        Kind = UnitTrackingChangeStatus.Accepted
                    });

                    this.DocumentAcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Akceptacja organizacyjno-prawna",
                        CauseRequired = true,
                        Description = "Sprawdzono zgodność z wymogami organizacyjnymi",
                        Kind = UnitTrackingChangeStatus.Accepted
                    });

                    this.DocumentAcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Akceptacja poprawności merytorycznej",
                        CauseRequired = true,
                        Description = "Dokument został sprawdzony pod kątem zgodności z przedmiotem regulacji i komplementarności przepisów",
                        Kind = UnitTrackingChangeStatus.Accepted
                    });

                    this.DocumentAcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Akceptacja zgodności z ZTP",
                        CauseRequired = true,
                        Description = "Dokument został sprawdzony pod kątem zgodności z Zasadami Technik Prawodawczych",
                        Kind = UnitTrackingChangeStatus.Accepted
                    });

                    this.DocumentAcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Akceptacja poprawności językowej",
                        CauseRequired = true,
                        Description = "Dokument został sprawdzony pod kątem poprawności ortograficznej i gramatycznej ",
                        Kind = UnitTrackingChangeStatus.Accepted
                    });

                    this.DocumentAcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Odrzucenie wynikające z braku podstaw merytorycznych",
                        CauseRequired = true,
                        Description = "Treść dokumentu jest niezgodna z przedmiotem regulacji",
                        Kind = UnitTrackingChangeStatus.Rejected
                    });

                    this.DocumentAcceptanceTypes.Add(new AcceptanceTypeData
                    {
                        Name = "Odrzucenie wynikające z wad prawnych",
                        CauseRequired = true,
                        Description = "Treść dokumentu jest niezgodna z obowiązującym prawem",
                        Kind = UnitTrackingChangeStatus.Rejected
                    });
                }

                // Read by enum name, matching the ToString call in GetData.
                this.DeafultUnitTrackingChangesStrategy = e.Element("DeafultUnitTrackingChangesStrategy").Value().GetEnumByName<Solmeren.Zipx.Package.Properties.NotesElements.UnitTrackingChangesStrategy>();
                this.DoNotAppendThisText = e.Element("DoNotAppendThisText").Value().ToBool();
                AllowAnyFormatOfBinaryAttachments = e.Element("AllowAnyFormatOfBinaryAttachments").Value().ToBool();
                DoNotAskToConvertBinaryAttachmentsToPdf = e.Element("DoNotAskToConvertBinaryAttachmentsToPdf").Value().ToBool();

                // Each item is appended to the value the property already holds, followed by CRLF.
                // For example, items "x" and "y" on a fresh instance give "x\r\ny\r\n".
                if (e.Element("GmlLegalBasisText").IsNotNull() && e.Element("GmlLegalBasisText").HasElements)
                {
                    foreach (var item in e.Element("GmlLegalBasisText").Elements())
                    {
                        GmlLegalBasisText += item.Value() + "\r\n";
                    }
                }
                else
                {
                    GmlLegalBasisText = DEFAULT_GML_LEGALBASIS_TEXT;
                }

                // The length check also replaces stored text that is too short. For example, a
                // single item "art. 1" loads as "art. 1\r\n", which is shorter than the constant,
                // so the constant is used instead. The constant itself survives a save-and-load
                // cycle, because it comes back two characters longer with a trailing CRLF.
                if (GmlLegalBasisText.Length < DEFAULT_GML_LEGALBASIS_TEXT.Length)
                {
                    GmlLegalBasisText = DEFAULT_GML_LEGALBASIS_TEXT;
                }

                // GetData writes GmlTitleText without a null fallback, and XElement ignores null
                // content, so a null title is saved as an empty element and reloads here as the
                // default title.
                GmlTitleText = e.Element("GmlTitleText").Value();

                if (GmlTitleText.IsNullOrEmpty())
                {
                    GmlTitleText = DEFAULT_GML_TITLE_TEXT;
                }

                SecurePdfFiles = e.Element("SecurePdfFiles").Value().ToBool();
            }

            return this;
        }

        /// <summary>
        /// Gives each of the four connection values its own decrypt attempt, so one value that
        /// cannot be decrypted does not affect the others.
        /// </summary>
        private void LoadBestiaSettings(XElement e)
        {
            this.BestiaDatabaseServer = LoadBestiaSettings(e, "BestiaDatabaseServer");
            this.BestiaDatabaseUserId = LoadBestiaSettings(e, "BestiaDatabaseUserId");
            this.BestiaDatabasePassword = LoadBestiaSettings(e, "BestiaDatabasePassword");
            this.BestiaDatabaseName = LoadBestiaSettings(e, "BestiaDatabaseName");
        }

        /// <summary>
        /// A missing element or an empty value yields string.Empty. Otherwise the value is
        /// decrypted, and if Decrypt throws, the stored text is returned unchanged, so values saved
        /// without encryption still load.
        /// </summary>
        private string LoadBestiaSettings(XElement e, string name)
        {
            if (e.Element(name).IsNotNull())
            {
                var value = e.Element(name).Value();

                if (value.IsNotNullOrEmpty())
                {
                    try
                    {
                        return CryptographyProvider.Decrypt(value);
                    }
                    catch
                    {
                        return value;
                    }
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// Uses the stored name first, then the registry, then the operating-system login. The
        /// fallback is written into UserName, so the next GetData saves it.
        /// </summary>
        public string GetUserName()
        {
            if (this.UserName.IsNullOrWhiteSpace())
            {
                this.GetOfficeUserData();
            }

            // Checked again because the registry step may find nothing or may only set an empty
            // string.
            if (this.UserName.IsNullOrWhiteSpace())
            {
                this.UserName = Environment.UserName;
            }

            return this.UserName;
        }

        /// <summary>
        /// Returns true or throws; it never returns false. The fields are checked in a fixed order
        /// (name, then job title, then organizational unit), and only the first missing one is
        /// reported.
        /// </summary>
        public bool ValidateTrackingChangesUserName()
        {
            if (this.UserName.IsNullOrWhiteSpace())
            {
                throw new TrackingChangesMissingUserDataException("Nie wprowadzono imienia i nazwiska w opcjach programu w zakładce 'Ogólne'!");
            }


            if (this.UserFunction.IsNullOrWhiteSpace())
            {
                throw new TrackingChangesMissingUserDataException("Nie wprowadzono nazwy stanowiska w opcjach programu w zakładce 'Ogólne'!");
            }


            if (this.UserOrganizationalUnit.IsNullOrWhiteSpace())
            {
                throw new TrackingChangesMissingUserDataException("Nie wprowadzono nazwy komórki organizacyjnej w opcjach programu w zakładce 'Ogólne'!");
            }

            return true;
        }

        /// <summary>
        /// With validate set to true, missing data is rethrown. With validate set to false, it
        /// gives string.Empty instead. For example, job title "F", name "N", unit "U" and login "L"
        /// produce "F N, U (L)".
        /// </summary>
        public string GetTrackingChangesUserName(bool validate = true)
        {
            bool userCorrect = false;
            try
            {
                userCorrect = this.ValidateTrackingChangesUserName();
            }
            catch (TrackingChangesMissingUserDataException ex)
            {
                // Only TrackingChangesMissingUserDataException is caught; any other exception from
                // validation propagates whatever validate is set to.
                if (validate)
                {
                    throw ex;
                }
            }

            return userCorrect ? this.UserFunction + " " + this.UserName + ", " + this.UserOrganizationalUnit + " (" + Environment.UserName + ")" : string.Empty;
        }

        /// <summary>
        /// Works like GetUserName: stored value first, then registry, then a value derived from the
        /// operating-system login, which is stored back into Initials.
        /// </summary>
        public string GetInitials()
        {
            if (this.Initials.IsNullOrWhiteSpace())
            {
                this.GetOfficeUserData();
            }

            if (this.Initials.IsNullOrWhiteSpace())
            {
                this.Initials = Environment.UserName.GetFirstLetterUpperCase();
            }

            return this.Initials;
        }

        /// <summary>
        /// Fills only fields that are null or empty. Callers test for whitespace, so a
        /// whitespace-only value is skipped here and falls through to the caller's login fallback.
        /// Any exception, such as a registry access error, is swallowed and the fields stay as they
        /// were.
        /// </summary>
        private void GetOfficeUserData()
        {
            try
            {
                if (this.Initials.IsNullOrEmpty())
                {
                    // Registry.GetValue returns null when the key does not exist and the given
                    // default (string.Empty) when the value name does not exist. In the second
                    // case Initials becomes empty and the caller's fallback still applies.
                    var initials = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\Common\UserInfo", "UserInitials", string.Empty);
                    if (initials.IsNotNull())
                    {
                        this.Initials = initials.ToString();
                    }
                }

                if (this.UserName.IsNullOrEmpty())
                {
                    var userName = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\Common\UserInfo", "UserName", string.Empty);
                    if (userName.IsNotNull())
                    {
                        this.UserName = userName.ToString();
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Builds a SQL-authentication connection string from the decrypted values, with null
        /// values treated as empty. It opens a connection and disposes it straight away, returning
        /// false on any exception, including an invalid builder value or a failed login.
        /// </summary>
        public bool ValidateBestiaConnectionSettings()
        {
            try
            {
                var builder = new SqlConnectionStringBuilder
                {
                    DataSource = this.BestiaDatabaseServer ?? string.Empty,
                    InitialCatalog = this.BestiaDatabaseName ?? string.Empty,
                    UserID = this.BestiaDatabaseUserId ?? string.Empty,
                    Password = this.BestiaDatabasePassword ?? string.Empty,
                    ConnectTimeout = 5
                };

                using (SqlConnection con = new SqlConnection(builder.ConnectionString))
                {
                    con.Open();
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies only the document-related flags into a new package Settings, tagged with the
        /// caller's id. IsFormatted is always false, and Logic is cast from its stored integer
        /// without a range check.
        /// </summary>
        public Settings GetSettings(string id)
        {
            return new Settings
            {
                AllowAttachmentsParagraphs = this.AllowAttachmentsParagraphs,
                AllowParagraphs = this.AllowParagraphs,
                GenerateSimpleXmlInAttachments = this.GenerateSimpleXmlInAttachments,
                IsFormatted = false,
                Logic = (SettingsLogic)this.Logic,
                SpellCheckAsYouType = this.SpellCheckAsYouType,
                UseSpellChecker = this.UseSpellChecker,
                UseLegalBasisFinder = this.UseLegalBasisFinder,
                Id = id,
                AppendSignatureListToPdf = this.AppendSignatureListToPdf
            };
        }
        #endregion
    }
}
