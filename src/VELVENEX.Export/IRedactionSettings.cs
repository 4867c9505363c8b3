using System;
using System.Threading;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export
{
    /// <summary>
    /// The settings of an act's redaction (its publication in an official journal): the act's date, number and type,
    /// the journal, the item's position and pages, the header piece, and the document options merged from the act and
    /// the redaction.
    /// </summary>
    public interface IRedactionSettings
    {
        CancellationToken CancellationToken { get; set; }

        bool GenerateJustification { get; }

        DateTime ActDate { get; }

        string ActNumber { get; }

        /// <summary>The act type's name as LegalActType spells it (for example "uchwala").</summary>
        string ActType { get; }

        string LegislativeBodyGenetive { get; }

        string LegislativeBodyNominative { get; }

        OfficialJournal PrimaryIdentifier { get; }

        /// <summary>The journal's full name, for example "Dziennik Urzędowy Województwa Mazowieckiego".</summary>
        string JournalName { get; }

        string PublisherOfficeName { get; }

        string PublisherCity { get; }

        DateTime PublishDate { get; }

        string Position { get; }

        /// <summary>The journal page on which the act begins; its later pages follow on.</summary>
        int LastPageNumber { get; }

        bool ManualPeageHeader { get; }

        bool ManualHeaderPiece { get; }

        bool HaseOnlyOneAttachment { get; }

        IHeaderPieceSettings HeaderPieceSettings { get; }

        DocumentOptionsData RedactionDocumentOptionsData { get; }

        MargeConfigurationOptions MargeConfigurationOptions { get; }

        string PublisherOfficeNameForPageHeader();
    }

    /// <summary>
    /// The header piece of the journal's first page: the sizes of its texts and the office name in one or two lines.
    /// </summary>
    public interface IHeaderPieceSettings
    {
        /// <summary>True when the publishing office's name is drawn in two lines.</summary>
        bool DrawPublisherNameInToLine { get; }

        float GetJournalNameFontSize();

        float GetOfficeFontSize();

        void GetPublisherOfficeNameSplited(out string firstLine, out string secondLine);
    }

    /// <summary>
    /// Which of the act's own document options win over the redaction's when the two are merged.
    /// </summary>
    public class MargeConfigurationOptions
    {
        /// <summary>The act keeps its own font family and size.</summary>
        public bool KeepActFont { get; set; }

        /// <summary>The act keeps its own page margins.</summary>
        public bool KeepActMargins { get; set; }
    }
}
