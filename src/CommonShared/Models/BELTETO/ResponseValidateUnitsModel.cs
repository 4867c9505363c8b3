using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Validation answer; adds the units that passed to the unit info answer.
    /// </summary>
    public class ResponseValidateUnitsModel : ResponseLegalActUnitsInfoModel
    {
        /// <summary>
        /// Jednostki, dla których można wygenerować link w momencie wysyłki obecnego requesta (w zależności od daty)
        /// </summary>
        public List<LegalActUnitBaseBeltetoModel> ValidatedUnits { get; set; }

        /// <summary>
        /// The base constructors already created these lists; here they are replaced by new empty
        /// ones.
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
