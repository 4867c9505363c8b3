/*
 * Request to find a legal act by its journal reference on a date.
 */
using CommonShared.Models.BELTETO;
using System;

namespace CommonShared.Models.BELTETORequestModels
{
    public class LegalActByJournalRequestModel
    {
        public JournalBeltetoSimpleModel Journal { get; set; }
        public DateTime Date { get; set; }
    }
}
