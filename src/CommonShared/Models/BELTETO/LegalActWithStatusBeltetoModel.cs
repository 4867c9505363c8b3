using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Legal act with its status in BELTETO.
    /// </summary>
    public class LegalActWithStatusBeltetoModel
    {
        public LegalActBeltetoModel LegalAct { get; set; }
        public BELTETOLegalActStatus Status { get; set; }
        public string StatusDetails { get; set; }
    }
}
