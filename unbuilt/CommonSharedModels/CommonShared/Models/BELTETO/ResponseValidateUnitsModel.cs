/*
 * Extends the unit-info response with the units that were validated.
 */
using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    public class ResponseValidateUnitsModel : ResponseLegalActUnitsInfoModel
    {
        public List<LegalActUnitBaseBeltetoModel> ValidatedUnits { get; set; }

        /// <summary>
        /// The base constructors already create LegalActInfos, Amendments and ActualChanges, so
        /// these lines give them new empty lists. LegalActChanges keeps the list created by the
        /// base.
        /// </summary>
        public ResponseValidateUnitsModel()
        {
            LegalActInfos = new List<LegalActWithXmlBeltetoModel>();
            Amendments = new List<LegalActAmendmentInfoBeltetoModel>();
            ActualChanges = new List<LegalActUnitWithDatesBeltetoModel>();
            ValidatedUnits = new List<LegalActUnitBaseBeltetoModel>();
        }
    }
}
