/*
 * Header positions for the act number, labelled by Description; Default is 0, Topleft 1 and Bottom
 * 2.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    public enum LegalActNumberPosition
    {
        [Description("Pomiędzy typem aktu a datą aktu")]
        Default = 0,

        [Description("Nad metryką po lewej stronie")]
        Topleft = 1,

        [Description("Pomiędzy datą aktu a tytułem aktu")]
        Bottom = 2,
    }
}
