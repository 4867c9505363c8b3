using CommonShared.Attributes;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Status aktu prawnego w Centrum Informacji Prawnej
    /// </summary>
    public enum BELTETOLegalActStatus
    {
        /// <summary>
        /// obowiązujący
        /// </summary>
        [CssClass("legal-act-status-valid")]
        [Display(Name = "Obowiązujący")]
        [Description("obowiązujący")]
        Valid = 0,

        /// <summary>
        /// uchylony
        /// </summary>
        [CssClass("legal-act-status-annuled")]
        [Display(Name = "Uchylony")]
        [Description("uchylony")]
        Annuled = 1,

        /// <summary>
        /// utracił moc
        /// </summary>
        [CssClass("legal-act-status-annuled")]
        [Display(Name = "Utracił moc")]
        [Description("utracił moc")]
        NoBindingForce = 2,

        /// <summary>
        /// nie istnieje
        /// </summary>
        [CssClass("legal-act-status-not-exist")]
        [Display(Name = "Nie istnieje")]
        [Description("nie istnieje")]
        NotExist = 3,

        /// <summary>
        /// niekompletny
        /// </summary>
        [CssClass("legal-act-status-not-exist")]
        [Display(Name = "Niekompletny")]
        [Description("niekompletny")]
        Incomplete = 4,

        /// <summary>
        /// nie struktura jeszcze nie wyliczona
        /// </summary>
        [CssClass("legal-act-status-pending")]
        [Display(Name = "Oczekujący")]
        [Description("oczekujący")]
        Pending = 5,

        /// <summary>
        /// nieobowiązujący
        /// </summary>
        [CssClass("legal-act-status-not-valid")]
        [Display(Name = "Nieobowiązujący")]
        [Description("nieobowiązujący")]
        NotValid = 6,

        /// <summary>
        /// błąd podczas wyliczania struktury
        /// </summary>
        [CssClass("legal-act-error")]
        [Display(Name = "Wystąpił błąd")]
        [Description("błąd")]
        Error = 7,

        /// <summary>
        /// wygasły
        /// </summary>
        [CssClass("legal-act-status-extinct")]
        [Display(Name = "Wygasły")]
        [Description("wygasły")]
        Extinct = 8
    }
}
