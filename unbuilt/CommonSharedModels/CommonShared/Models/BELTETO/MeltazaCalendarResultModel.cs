/*
 * Result of a calendar query: a result type and the acts found. LegalActs stays null unless
 * assigned.
 */
using System.Collections.Generic;
using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
    public class MeltazaCalendarResultModel
    {
        public MeltazaCalendarResultType ResultType { get; set; }

        public List<LegalActBeltetoModel> LegalActs { get; set; }

        public MeltazaCalendarResultModel() { }

    }
}
