/*
 * Enumerations that classify address owners and address uses, plus street prefixes whose
 * Description attributes hold the text to print.
 */
using System.ComponentModel;

namespace Solmeren.OfficeMailbox.Models.InstitutionsModels
{
    public enum EntityType { Institution = 1, User }
    public enum AddressType { Correspondence = 1, General, Home, Invalid }
    /// <summary>
    /// Values are given explicitly and not in declaration order, so code must rely on the numbers,
    /// not on member positions.
    /// </summary>
    public enum StreetSymbol
    {
        [Description("brak")]
        none = 7,
        [Description("ul.")]
        ul = 1,
        [Description("pl.")]
        pl = 2,
        [Description("rondo ")]
        rondo = 4,
        [Description("al.")]
        al = 3,
        [Description("skw.")]
        skw = 5,
        [Description("")]
        inna = 6,
    }
}
