/*
 * Request that locates an act by its simple journal address and a date.
 */
using System;
using CommonShared.Models.BELTETO;

namespace CommonShared.Models.BELTETORequestModels
{
    public class LegalActByJournalRequestModel
    {
        public JournalBeltetoSimpleModel Journal { get; set; }
        public DateTime Date { get; set; }
    }
}
