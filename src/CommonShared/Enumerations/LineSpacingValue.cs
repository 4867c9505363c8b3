using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Category holds the line multiplier as text with a dot as decimal separator. Values are not
    /// in size order: 1.15 is 4, added after Triple.
    /// </summary>
    public enum LineSpacingValue
    {
        /// <summary>
        /// Single spacing
        /// </summary>
        [Description("Pojedyncze")]
        [Category("1")]
        Single = 0,

        ///<summary>
        /// 1,15 spacing
        /// </summary>
        [Description("1,15 wiersza")]
        [Category("1.15")]
        Accessibility = 4,

        ///<summary>
        /// 1,5 spacing
        /// </summary>
        [Description("1,5 wiersza")]
        [Category("1.5")]
        OneAndHalf = 1,

        /// <summary>
        /// Double spacing
        /// </summary>
        [Description("Podwójne")]
        [Category("2")]
        Double = 2,

        /// <summary>
        /// Triple spacing
        /// </summary>
        [Description("Potrójne")]
        [Category("3")]
        Triple = 3
    }
}
