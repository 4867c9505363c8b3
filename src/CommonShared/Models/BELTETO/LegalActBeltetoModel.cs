/*
 * Carries one legal act with its identifiers, type, dates, journal publication, titles and
 * validity range. It also holds the consolidation and Meltaza flags, keyword ids, relations to
 * other acts and journal references.
 */
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Legal act as read from BELTETO, with its journal, validity and related data.
    /// </summary>
    public class LegalActBeltetoModel
    {
        public int PrimaryLegalActBeltetoSolmerenId { get; set; }
        public string BELTETOId { get; set; }
        public string BELTETODocumentId { get; set; }
        public LegalActType ActType { get; set; }
        public DateTime Date { get; set; }
        public DateTime PrimaryActDate { get; set; }
        public JournalBeltetoModel Journal { get; set; }
        public string Title { get; set; }
        public string ShortTitle { get; set; }
        public string LegislativeBody { get; set; }
        public string Number { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public bool IsConsolidationText { get; set; }
        public string EditorialTitle { get; set; }
        public bool FromMeltaza { get; set; }
        public string BeltetoMeltazaLink { get; set; }
        public int LegalActId { get; set; }
        public List<int> KeywordsIds { get; set; }
        public List<LegalActRelationBeltetoModel> Relations { get; set; }
        public List<JournalBeltetoSimpleModel> LegalActReferencesJournalInfos { get; set; }
        public bool IsLoading { get; set; }

        /// <summary>
        /// Journal is created empty so callers can fill its fields without a null check.
        /// KeywordsIds, Relations and LegalActReferencesJournalInfos are not created and stay null
        /// until assigned.
        /// </summary>
        public LegalActBeltetoModel()
        {
            Journal = new JournalBeltetoModel();
        }
    }
}
