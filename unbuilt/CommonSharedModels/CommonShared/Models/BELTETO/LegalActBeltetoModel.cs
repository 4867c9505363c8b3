/*
 * Describes one legal act as exchanged with BELTETO: its ids, type, dates, publishing journal,
 * titles, number and validity range. It also carries keyword ids, relations to other acts, and the
 * journal addresses of acts it references.
 */
using System;
using System.Collections.Generic;
using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Legal act record exchanged with BELTETO, with its journal, validity range and relations.
    /// </summary>
    public class LegalActBeltetoModel
    {        
        public int PrimaryLegalActBeltetoSolmerenId { get; set; }

        [Obsolete("Nie pytamy już meltazaa po id - do wyrzucenia")]
        public string BELTETOId { get; set; }
        
        [Obsolete("Nie pytamy już meltazaa po id - do wyrzucenia")]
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
        /// <summary>
        /// ValidTo is nullable, unlike ValidFrom, so an act can carry a start of validity with no
        /// end.
        /// </summary>
        public DateTime? ValidTo { get; set; }
               
        public bool IsConsolidationText { get; set; }
        public string EditorialTitle { get; set; }        

        public bool FromMeltaza { get; set; }
        public string BeltetoMeltazaLink { get; set; }

        public int LegalActId { get; set; }

        /// <summary>
        /// Lista keywordId - nie objamy FK do tabelki bo są w innej bazie
        /// </summary>
        public List<int> KeywordsIds { get; set; }
        public List<LegalActRelationBeltetoModel> Relations { get; set; }
        public bool IsLoading { get; set; }
        /// <summary>
        /// These are simple journal addresses, so referenced acts are named by type, year, number
        /// and position, without the info string that the main Journal carries.
        /// </summary>
        public List<JournalBeltetoSimpleModel> LegalActReferencesJournalInfos { get; set; }
        

        /// <summary>
        /// Journal is created empty so callers can set its fields without a null check.
        /// KeywordsIds, Relations and LegalActReferencesJournalInfos stay null until assigned.
        /// </summary>
        public LegalActBeltetoModel()
        {
            Journal = new JournalBeltetoModel();
        }
    }

}
