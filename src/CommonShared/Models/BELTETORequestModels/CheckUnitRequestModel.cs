/*
 * Request to check one unit on a date against a journal reference, with a flag for a detailed
 * check.
 */
using CommonShared.Models.BELTETO;
using System;

namespace CommonShared.Models.BELTETORequestModels
{
    public class CheckUnitRequestModel
    {
        public LegalActUnitBeltetoModel Unit { get; set; }
        public DateTime Date { get; set; }
        public JournalBeltetoModel Journal { get; set; }
        public bool CheckInDetails { get; set; }
    }
}
