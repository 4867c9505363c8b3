using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Rodzaj zależności z podstawy prawnej
    /// </summary>
    public enum LegalBasisRelationKind
    {
        /// <summary>
        /// Zero, the default, has no Display or Description, so it has no visible text.
        /// </summary>
        None = 0,
        /// <summary>
        /// w związku z
        /// </summary>
        [Display(Name = "w związku z")]
        [Description("w związku z")]
        InConnectionWith = 1,

        /// <summary>
        /// w brzmieniu nadanym przez
        /// </summary>
        [Display(Name = "w brzmieniu nadanym przez")]
        [Description("w brzmieniu nadanym przez")]
        InWordingGivenBy = 2,

        /// <summary>
        /// w wykonaniu
        /// </summary>
        [Display(Name = "w wykonaniu")]
        [Description("w wykonaniu")]
        PerformedBy = 3,

        /// <summary>
        /// zmienionej
        /// </summary>
        [Display(Name = "zmienionej/zmienionego")]
        [Description("zmienionej")]
        ChangedBy = 4,

        /// <summary>
        /// The kinds by which the Word add-in's structure pane colours an act of the legal basis.
        /// </summary>
        All = 5,
        Internal = 6,
        Own = 7,
        Others = 8,
    }
}
