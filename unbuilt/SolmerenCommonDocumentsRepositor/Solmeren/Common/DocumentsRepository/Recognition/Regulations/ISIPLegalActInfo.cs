using System;
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;

namespace Solmeren.Common.DocumentsRepository.Recognition.Regulations
{
    /// <summary>
    /// Information on a legal act as matched in BELTETO.
    /// </summary>
    public interface ISIPLegalActInfo
    {
        /// <summary>
        /// BELTETO Identifier
        /// </summary>
        string BELTETOIdentifier { get; set; }

        /// <summary>
        /// Official Journal
        /// </summary>
        IJournal Journal { get; set; }

        /// <summary>
        /// Used when the legal act document is not in BELTETO
        /// </summary>
        string OriginalTitle { get; set; }

        /// <summary>
        /// BELTETO Editor Title
        /// </summary>
        string BELTETOEditorTitle { get; set; }

        /// <summary>
        /// Legal act date
        /// </summary>
        DateTime LegalActDate { get; set; }

        /// <summary>
        /// LegalActDate is non-nullable, so an unknown date ends up as DateTime's default value.
        /// </summary>
        DateTime SourceLegalActDate { get; set; }

        /// <summary>
        /// BELTETO Link
        /// </summary>
        string BELTETOLink { get; set; }

        /// <summary>
        /// Raft version ID
        /// </summary>
        string SIPID { get; set; }

        /// <summary>
        /// Publication number form META TAG
        /// </summary>
        string PublicationNr { get; set; }

        /// <summary>
        /// Version basse ID
        /// </summary>
        string VersionBaseId { get; set; }
    }
}
