using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    //odpowiedź w momencie wpisania daty wejścia w życie przez użytkownika
    public class ResponseAmendmentsWithActualChangesInfoModel
    {
        /// <summary>
        /// Lista zmian w danej dacie
        /// </summary>
        public List<LegalActAmendmentInfoBeltetoModel> Amendments { get; set; }

        /// <summary>
        /// Lista jednostek tekstu, które ewentualnie zostały zreplikowane w dacie, przyjętej jako "Na dzień" 
        /// </summary>
        public List<LegalActUnitWithDatesBeltetoModel> ActualChanges { get; set; }

        /// <summary>
        /// Both lists start empty.
        /// </summary>
        public ResponseAmendmentsWithActualChangesInfoModel()
        {
            ActualChanges = new List<LegalActUnitWithDatesBeltetoModel>();
            Amendments = new List<LegalActAmendmentInfoBeltetoModel>();
        }
    }
}
