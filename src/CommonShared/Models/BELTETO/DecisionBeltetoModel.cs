using CommonShared.Enumerations;
using System;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Decision record taken from the BELTETO source.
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
        /// Marks a decision that came from Meltaza.
        /// </summary>
        public bool FromMeltaza { get; set; }
    }
}
