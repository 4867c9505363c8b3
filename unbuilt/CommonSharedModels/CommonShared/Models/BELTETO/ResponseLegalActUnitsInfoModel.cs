/*
 * Extends the amendments response with act infos that include XML and with act changes. Because
 * the base constructor runs first, all four lists start empty.
 */
using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    public class ResponseLegalActUnitsInfoModel : ResponseAmendmentsWithActualChangesInfoModel
    {
        public List<LegalActWithXmlBeltetoModel> LegalActInfos { get; set; }
        public List<LegalActChangeBeltetoModel> LegalActChanges { get; set; }

        public ResponseLegalActUnitsInfoModel()
        {
            LegalActInfos = new List<LegalActWithXmlBeltetoModel>();
            LegalActChanges = new List<LegalActChangeBeltetoModel>();
        }
    }
}
