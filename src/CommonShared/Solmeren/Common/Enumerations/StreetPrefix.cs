/*
 * Maps kinds of street prefix to the Polish abbreviations or words held as their Description.
 */
using System.ComponentModel;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// Values are explicit and not in declaration order. Alley is 3 and Place 2, and Boulevard is
    /// 15 and the largest, above Other at 14. Stored numbers therefore depend on these explicit
    /// values, not on member position.
    /// </summary>
    public enum StreetPrefix
    {
        [Description("")]
        None = 0,

        [Description("Ul.")]
        Street = 1,

        [Description("Al.")]
        Alley = 3,

        [Description("Pl.")]
        Place = 2,

        [Description("Skwer")]
        Square = 4,

        [Description("Bulw.")]
        Boulevard = 15,

        [Description("Rondo")]
        Roundabout = 5,

        [Description("Park")]
        Park = 6,

        [Description("Rynek")]
        Market = 7,

        [Description("Szosa")]
        Highroad = 8,

        [Description("Droga")]
        Road = 9,

        [Description("Os.")]
        HousingEstate = 10,

        [Description("Ogród")]
        Garden = 11,

        [Description("Wyspa")]
        Island = 12,

        [Description("Wyb.")] Seaside = 13,

        [Description("Inne")] Other = 14
    }
}
