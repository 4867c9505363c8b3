using System;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CommonShared.Extensions;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export
{
    /// <summary>
    /// The redaction settings read from the redaction XML (Properties\Redaction.xml of a zipx, the form 058's
    /// RedactionSettingsXmlService reads): the act's ActDate, ActNumber and ActType on the root with the journal's
    /// PrimaryIdentifier (a member of OfficialJournal, whose description and genitive give the journal's name and
    /// publisher), PublisherOfficeName, PublisherCity, PublishDate, Position, LastPageNumber, ManualPageHeader and
    /// ManualHeaderPiece; its LegalAct child with GenerateJustification and the legislative body's names; an optional
    /// MargeConfiguration child (KeepActFont, KeepActMargins) and the redaction's own DocumentOptionsData.
    /// </summary>
    public class RedactionSettings : IRedactionSettings, IHeaderPieceSettings
    {
        /// <summary>Office names longer than this are drawn in two lines.</summary>
        private const int OneLineOfficeNameLength = 45;

        public CancellationToken CancellationToken { get; set; }
        public bool GenerateJustification { get; set; }
        public DateTime ActDate { get; set; }
        public string ActNumber { get; set; }
        public string ActType { get; set; }
        public string LegislativeBodyGenetive { get; set; }
        public string LegislativeBodyNominative { get; set; }
        public OfficialJournal PrimaryIdentifier { get; set; }
        /// <summary>The journal's name without its publisher, e.g. "Dziennik Urzędowy".</summary>
        public string JournalName => PrimaryIdentifier.GetDescription().Replace(PrimaryIdentifier.GetGenitiveName(), string.Empty).Trim();

        /// <summary>The publisher as the header piece names it; by default the journal's publisher in the genitive.</summary>
        public string PublisherOfficeName
        {
            get => publisherOfficeName.IsNotNullOrEmpty() ? publisherOfficeName : PrimaryIdentifier.GetGenitiveName();
            set => publisherOfficeName = value;
        }

        private string publisherOfficeName;
        public string PublisherCity { get; set; }
        public DateTime PublishDate { get; set; }
        public string Position { get; set; }
        public int LastPageNumber { get; set; }
        public bool ManualPeageHeader { get; set; }
        public bool ManualHeaderPiece { get; set; }
        public bool HaseOnlyOneAttachment { get; set; }
        public IHeaderPieceSettings HeaderPieceSettings => this;
        public DocumentOptionsData RedactionDocumentOptionsData { get; set; }
        public MargeConfigurationOptions MargeConfigurationOptions { get; set; } = new MargeConfigurationOptions();

        /// <summary>The journal's publisher in the genitive, as the page headers write it after the journal's name.</summary>
        public string PublisherOfficeNameForPageHeader() => PrimaryIdentifier.GetGenitiveName();

        public bool DrawPublisherNameInToLine => (PublisherOfficeName ?? string.Empty).Length > OneLineOfficeNameLength;

        /// <summary>Up to 20 points, less for a name that would not fit the header piece's 14 cm line.</summary>
        public float GetJournalNameFontSize() => System.Math.Min(20f, 398f / (System.Math.Max(1, JournalName.Length) * 0.72f));

        public float GetOfficeFontSize() => DrawPublisherNameInToLine ? 12f : 14f;

        /// <summary>Splits the upper-cased office name at the word boundary nearest its middle.</summary>
        public void GetPublisherOfficeNameSplited(out string firstLine, out string secondLine)
        {
            string name = (PublisherOfficeName ?? string.Empty).ToUpper().Trim();
            int middle = name.Length / 2;
            int before = name.LastIndexOf(' ', middle);
            int after = name.IndexOf(' ', middle);
            int split = before < 0 ? after : after < 0 || middle - before <= after - middle ? before : after;
            firstLine = split < 0 ? name : name.Substring(0, split);
            secondLine = split < 0 ? string.Empty : name.Substring(split + 1);
        }

        /// <summary>
        /// Reads the settings; the redaction's document options are its DocumentOptionsData child, or the defaults, merged
        /// with the act's own options (zipxOptions) by the merge configuration.
        /// </summary>
        public static RedactionSettings Load(XElement xml, DocumentOptionsData zipxOptions)
        {
            var settings = new RedactionSettings();
            if (xml != null)
            {
                settings.ActDate = Date(xml, "ActDate");
                settings.ActNumber = (string)xml.Attribute("ActNumber");
                settings.ActType = (string)xml.Attribute("ActType");
                OfficialJournal journal;
                if (Enum.TryParse((string)xml.Attribute("PrimaryIdentifier"), out journal))
                    settings.PrimaryIdentifier = journal;
                settings.PublisherOfficeName = (string)xml.Attribute("PublisherOfficeName");
                settings.PublisherCity = (string)xml.Attribute("PublisherCity");
                settings.PublishDate = Date(xml, "PublishDate");
                settings.Position = (string)xml.Attribute("Position");
                settings.LastPageNumber = (int?)xml.Attribute("LastPageNumber") ?? 1;
                settings.ManualPeageHeader = (bool?)xml.Attribute("ManualPageHeader") ?? false;
                settings.ManualHeaderPiece = (bool?)xml.Attribute("ManualHeaderPiece") ?? false;
                var legalAct = xml.Element("LegalAct");
                if (legalAct != null)
                {
                    settings.GenerateJustification = (bool?)legalAct.Attribute("GenerateJustification") ?? false;
                    settings.LegislativeBodyGenetive = (string)legalAct.Attribute("LegislativeBodyGenetive");
                    settings.LegislativeBodyNominative = (string)legalAct.Attribute("LegislativeBodyNominative");
                }
                var marge = xml.Element("MargeConfiguration");
                if (marge != null)
                {
                    settings.MargeConfigurationOptions.KeepActFont = (bool?)marge.Attribute("KeepActFont") ?? false;
                    settings.MargeConfigurationOptions.KeepActMargins = (bool?)marge.Attribute("KeepActMargins") ?? false;
                }
            }
            var redactionOptions = DocumentOptionsData.Default;
            var optionsXml = xml?.Elements().FirstOrDefault(x => x.Name.LocalName == DocumentOptionsData.NAME);
            if (optionsXml != null)
                redactionOptions.LoadXml(optionsXml);
            settings.RedactionDocumentOptionsData = new VELVENEX.Export.Pdf.MargedRedactionDocumentOptionsService()
                .MargedRedactionDocumentOptionsData(redactionOptions, zipxOptions, settings.MargeConfigurationOptions);
            return settings;
        }

        private static DateTime Date(XElement xml, string name)
        {
            DateTime date;
            return DateTime.TryParse((string)xml.Attribute(name), out date) ? date : DateTime.MinValue;
        }
    }
}
