/*
 * Request to validate units of a legal act on a date against a journal reference.
 * GetLegalActContent starts true, and UnitsToValidate stays null until assigned.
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
        public ValidateLegalActRequestModel()
        {
            GetLegalActContent = true;
        }
    }
}
