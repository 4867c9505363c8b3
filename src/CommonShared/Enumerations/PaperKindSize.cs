using CommonShared.Attributes;
using System.Drawing.Printing;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Each member maps to a System.Drawing.Printing.PaperKind through its attribute. A4 is value
    /// 0, the default.
    /// </summary>
    public enum PaperKindSize
    {
        /// <summary>
        /// A4
        /// </summary>
        [PaperKindSize(PaperKind.A4)]
        A4 = 0,

        /// <summary>
        /// A3
        /// </summary>
        [PaperKindSize(PaperKind.A3)]
        A3 = 1,

        /// <summary>
        /// A2
        /// </summary>
        [PaperKindSize(PaperKind.A2)]
        A2 = 2
    }
}
