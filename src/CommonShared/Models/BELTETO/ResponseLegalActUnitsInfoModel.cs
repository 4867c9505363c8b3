using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Klasa reprezentująca model odpowiedzi na request wyciągający aktualne zmiany pojedyńczych jednostek tekstu oraz zmiany aktów wpływającyh na jednostki tekstu danego aktu
    /// </summary>
    public class ResponseLegalActUnitsInfoModel : ResponseAmendmentsWithActualChangesInfoModel
    {
        /// <summary>
        /// Lista informacji o akcie (plus xml aktu)
        /// </summary>
        public List<LegalActWithXmlBeltetoModel> LegalActInfos { get; set; }

        /// <summary>
        /// Lista aktów zmieniających dany akt
        /// </summary>
        public List<LegalActChangeBeltetoModel> LegalActChanges { get; set; }

        /// <summary>
        /// The base constructor runs first, so all four lists start empty.
        /// </summary>
        public ResponseLegalActUnitsInfoModel()
        {
            LegalActInfos = new List<LegalActWithXmlBeltetoModel>();
            LegalActChanges = new List<LegalActChangeBeltetoModel>();
        }
    }
}
