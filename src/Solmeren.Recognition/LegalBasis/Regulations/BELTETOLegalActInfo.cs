/*
 * A plain data holder that implements ISIPLegalActInfo, so recognition code can fill in and pass
 * around the details of one legal act. It has no logic and no validation.
 */
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;
using Solmeren.Recognition.Shared.Models;
using System;

namespace Solmeren.Recognition.LegalBasis.Regulations
{
    public class BELTETOLegalActInfo : ISIPLegalActInfo
    {
        public IJournal Journal { get; set; }
        public string OriginalTitle { get; set; }
        public string BELTETOEditorTitle { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset date reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime LegalActDate { get; set; }
        public DateTime SourceLegalActDate { get; set; }
        public string BELTETOLink { get; set; }
        public string SIPID { get; set; }
        public string PublicationNr { get; set; }
        public string BELTETOIdentifier { get; set; }
        public string VersionBaseId { get; set; }
    }
}
