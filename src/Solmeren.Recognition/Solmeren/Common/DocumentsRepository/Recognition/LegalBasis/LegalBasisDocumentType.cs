/*
 * Three enums describe parts of a legal-basis citation: the kind of act, the unit within it, and
 * the journal it appears in. Most members carry a Description attribute holding their text label.
 */
using System.ComponentModel;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    public enum LegalBasisActType
    {
        /// <summary>
        /// None is value 0, so it is the default for an unset field of this type.
        /// </summary>
        [Description("brak")]
        None,
        [Description("ustawa")]
        Act,
        [Description("uchwala")]
        Resolution,
        [Description("rozporzadzenie")]
        Regulation,
        [Description("zarzadzenie")]
        Decree,
        [Description("KPA")]
        KPA,
        [Description("Kodeks")]
        Code
    }


    public enum LegalBasisActUnitType
    {
        /// <summary>
        /// Unlike LegalBasisActType.None, this member has no Description attribute.
        /// </summary>
        None,
        [Description("art.")]
        Article,
        [Description("par")]
        Paragraph,
        [Description("ust.")]
        SubParagraph,//ustęp
        [Description("pkt")]
        Point,
        [Description("lit.")]
        Letter,
        [Description("tir.")]
        Dash,
        Unknow1,
        Unknow2,
    }

    /// <summary>
    /// DU is the first member, so it is value 0 and the default for an unset field.
    /// </summary>
    public enum LegalBasisJournalType
    {
        [Description("Dz.U.")]
        DU,
        [Description("M.P.")]
        MP
    }
}
