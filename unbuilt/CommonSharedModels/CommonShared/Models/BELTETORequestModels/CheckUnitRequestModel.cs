/*
 * Request about one addressed unit as of a date, within the act named by its journal, with a
 * CheckInDetails flag.
 */
using System;
using CommonShared.Models.BELTETO;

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
