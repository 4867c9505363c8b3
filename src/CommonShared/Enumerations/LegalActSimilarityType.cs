/*
 * Lists four kinds of legal-act similarity, each member carrying identical Display and Description
 * text, so either attribute yields the same label.
 */
namespace CommonShared.Enumerations
{
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Values are set explicitly from 0 to 3, so each member keeps its integer even if members are
    /// reordered.
    /// </summary>
    public enum LegalActSimilarityType
    {
        [Display(Name = "Akty podobne")]
        [Description( "Akty podobne" )]
        similar = 0,

        [Display( Name = "Rozstrzygnięcia nadzorcze" )]
        [Description("Rozstrzygnięcia nadzorcze")]
        supervisory_decisions = 1,

        [Display( Name = "Uchwały RIO" )]
        [Description("Uchwały RIO")]
        rio_resolutions = 2,

        [Display( Name = "Akty z naruszeniami" )]
        [Description("Akty z naruszeniami")]
        violating_resolutions = 3,
    }

}
