using CommonShared.Enumerations;
using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Result of a Meltaza calendar query: result type and acts found.
    /// </summary>
    public class MeltazaCalendarResultModel
    {
        public MeltazaCalendarResultType ResultType { get; set; }

        public List<LegalActBeltetoModel> LegalActs { get; set; }
    }
}
