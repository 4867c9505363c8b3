/*
 * Each member carries a Description label and a single character in Category: a period for Dotted
 * and U+00A0, the no-break space, for Spaces.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    public enum EmptySpaceType
    {
        [Description("Wykropkowanie")]
        [Category(".")]
        Dotted,

        [Description("Twarde spacje")]
        [Category("\u00A0")]
        Spaces
    }
}
