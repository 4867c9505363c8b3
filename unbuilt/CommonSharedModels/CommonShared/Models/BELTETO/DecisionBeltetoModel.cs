using System;
using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Court or authority decision record taken from BELTETO.
    /// </summary>
    public class DecisionBeltetoModel
    {
        public int BeltetoSolmerenId { get; set; }
        public string BELTETOId { get; set; }
        public string Signature { get; set; }
        public DateTime Date { get; set; }
        public LegalActType ActType { get; set; }
        public string Title { get; set; }
        public string LegislativeBody { get; set; }
        /// <summary>
        /// True when the record was taken from Meltaza.
        /// </summary>
        public bool FromMeltaza { get; set; }

    }
}
