/*
 * Declares the settable details a legal act record exposes: journal, titles, dates, link and
 * identifiers. Callers can then read and write them without depending on the concrete class.
 */
using Solmeren.Recognition.Shared.Models;
using System;

namespace Solmeren.Recognition.LegalBasis.Regulations
{
    public interface ISIPLegalActInfo
    {
        string BELTETOIdentifier { get; set; }
        IJournal Journal { get; set; }
        string OriginalTitle { get; set; }
        string BELTETOEditorTitle { get; set; }
        DateTime LegalActDate { get; set; }
        DateTime SourceLegalActDate { get; set; }
        /// <summary>
        /// String and string name the same type, so the mixed spelling changes nothing.
        /// </summary>
        String BELTETOLink { get; set; }
        String SIPID { get; set; }
        String PublicationNr { get; set; }
        string VersionBaseId { get; set; }
    }
}
