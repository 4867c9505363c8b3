/*
 * Conclusions of a ruling, each with the same Polish text in both Display Name and Description, so
 * either lookup gives one label.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CommonShared.Enumerations.Recognition
{
    public enum ConclusionType
    {
        /// <summary>
        /// Value 0 is the enum default, so an unset conclusion reads as None.
        /// </summary>
        [Display(Name = "Nie stwierdzono")]
        [Description("Nie stwierdzono")]
        None = 0,

        [Display(Name = "Unieważnia w części")]
        [Description("Unieważnia w części")]
        AnnulInPart = 1,

        [Display(Name = "Unieważnia w całości")]
        [Description("Unieważnia w całości")]
        AnnulWhole = 2,

        [Display(Name = "Uchyla w całości")]
        [Description("Uchyla w całości")]
        RepealWhole = 3,

        [Display(Name = "Oddala")]
        [Description("Oddala")]
        Dissmiss = 4,

        [Display(Name = "Wydano z naruszeniem prawa")]
        [Description("Wydano z naruszeniem prawa")]
        WithViolation = 5,

        /// <summary>
        /// RepealInPart is 6, not next to RepealWhole (3); values are explicit, so the order in the
        /// source does not set them.
        /// </summary>
        [Display(Name = "Uchyla w części")]
        [Description("Uchyla w części")]
        RepealInPart = 6,

        [Display(Name = "Niezgodny z prawem")]
        [Description("Niezgodny z prawem")]
        Illegal = 7,

        [Display(Name = "Sprostowanie omyłki")]
        [Description("Sprostowanie omyłki")]
        Correction = 8
    }
}
