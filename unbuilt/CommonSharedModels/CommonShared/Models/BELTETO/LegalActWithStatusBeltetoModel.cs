using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Act with the status BELTETO returned for it.
    /// </summary>
    public class LegalActWithStatusBeltetoModel
    {
        public LegalActBeltetoModel LegalAct { get; set; }
        public BELTETOLegalActStatus Status { get; set; }
        public string StatusDetails { get; set; }
    }

}
