/*
 * Plain data holder for ISIPLegalActInfo: a journal citation, two titles, two dates, a link and
 * several identifiers. It has no logic. The two dates are non-nullable, so an unset date reads as
 * DateTime.MinValue.
 */
using System;
using CommonShared;
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;

namespace Solmeren.Common.DocumentsRepository.Recognition.Regulations
{
    public class BELTETOLegalActInfo : ISIPLegalActInfo
    {
        #region Interfejs innych informacji

        public IJournal Journal { get; set; }

        public string OriginalTitle { get; set; }

        public string BELTETOEditorTitle { get; set; }

        public DateTime LegalActDate { get; set; }

        public DateTime SourceLegalActDate { get; set; }

        //link do beltetoXmlaksuDatabase
        public string BELTETOLink { get; set; }

        public string SIPID { get; set; }

        public string PublicationNr { get; set; }

        public string BELTETOIdentifier { get; set; }

        public string VersionBaseId { get; set; }

        #endregion
    }
}
