using System;
using System.Collections.Generic;
using Solmeren.Common.LegalActXml.Enumerations;

namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// An issuing body of the configuration, in the nominative and the genitive.
    /// </summary>
    public interface ILegalActAuthor
    {
        string NameNominative { get; }

        string NameGenetive { get; }

        bool IsDefault { get; }
    }

    public class LegalActAuthor : ILegalActAuthor
    {
        public string NameNominative { get; set; }

        public string NameGenetive { get; set; }

        public bool IsDefault { get; set; }
    }

    /// <summary>
    /// The metric of a legal act: its type, issuing bodies, date, number, status and title.
    /// </summary>
    public interface ILegalActMetadata
    {
        string Type { get; }

        string TypeText { get; }

        IEnumerable<ILegalActAuthor> Authors { get; }

        DateTime Date { get; }

        string Number { get; }

        string Status { get; }

        string Title { get; }

        bool IsSigned { get; }

        bool IsFrozen { get; }
    }

    /// <summary>
    /// An issuing body as the mark of a document holds it.
    /// </summary>
    public class LegislativeBodyInfo
    {
        public string NameNominative { get; set; }

        public string NameGenitive { get; set; }

        /// <summary>
        /// The genitive under the name the add-in's drop-down lists read.
        /// </summary>
        public string Genetive => NameGenitive;
    }

    /// <summary>
    /// One number of an act.
    /// </summary>
    public class MarkNumberInfo
    {
        public string Number { get; set; }
    }

    /// <summary>
    /// The full title of an act in its mark: type, numbers, date, issuing bodies and subject.
    /// </summary>
    public class MarkFullTitleInfo
    {
        public string Type { get; set; }

        public string TypeText { get; set; }

        public DateTime Date { get; set; } = DateTime.MinValue;

        public string Title { get; set; }

        public List<MarkNumberInfo> Numbers { get; } = new List<MarkNumberInfo>();

        public List<LegislativeBodyInfo> LegislativeBodies { get; } = new List<LegislativeBodyInfo>();
    }

    /// <summary>
    /// The mark (Properties/mark.xml) of a document: its status and full title.
    /// </summary>
    public class MarkInfo
    {
        public LegalActStatus Status { get; set; }

        public MarkFullTitleInfo FullTitle { get; } = new MarkFullTitleInfo();
    }
}
