/*
 * Three title openings, each given by its Description text; values are implicit, so Default is 0,
 * Law 1 and Invalid1 2.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    public enum AmendmentTitleStartTextType
    {
        [Description("zmieniająca ...")]
        Default,

        [Description("o zmianie ...")]
        Law,

        [Description("w sprawie zmiany ...")]
        Invalid1
    }
}
