/*
 * Validation request for units of the act named by the inherited id, as of a date and journal.
 */
using CommonShared.Models.BELTETO;
using System;
using System.Collections.Generic;

namespace CommonShared.Models.BELTETORequestModels
{
    public class ValidateLegalActRequestModel : LegalActRequestModel
    {
        public List<LegalActUnitBeltetoModel> UnitsToValidate { get; set; }
        public DateTime Date { get; set; }
        public JournalBeltetoModel Journal { get; set; }
        public bool GetLegalActContent { get; set; }

        /// <summary>
        /// GetLegalActContent defaults to true, while UnitsToValidate and Journal stay null until
        /// set.
        /// </summary>
        public ValidateLegalActRequestModel()
        {
            GetLegalActContent = true;
        }
    }
}
