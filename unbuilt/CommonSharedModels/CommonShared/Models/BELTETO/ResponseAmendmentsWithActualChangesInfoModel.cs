using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Klasa do response dla metody zwracającej aktualne lapy i w zmianie z podglądu (takie które mają taką samą datę ważności od i id zmiany na liście wszystkich jednostek w podglądzie i aktualnych)
    /// </summary>
    public class ResponseAmendmentsWithActualChangesInfoModel
    {
        /// <summary>
        /// Current amendment records.
        /// </summary>
        public List<LegalActAmendmentInfoBeltetoModel> Amendments { get; set; }

        /// <summary>
        /// Jednostki aktualne, które w podglądzie ukazała się w zmianie.
        /// </summary>
        public List<LegalActUnitWithDatesBeltetoModel> ActualChanges { get; set; }

        public ResponseAmendmentsWithActualChangesInfoModel()
        {
            ActualChanges = new List<LegalActUnitWithDatesBeltetoModel>();
            Amendments = new List<LegalActAmendmentInfoBeltetoModel>();
        }
    }
}
