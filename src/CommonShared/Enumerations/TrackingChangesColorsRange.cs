/*
 * Palette for tracked changes: each member's attribute carries two hex colour strings and a Polish
 * colour name, and values run from 0 to 10 without gaps.
 */
using CommonShared.Attributes;

namespace CommonShared.Enumerations
{
    public enum TrackingChangesColorsRange
    {
        /// <summary>
        /// None, the default at 0, uses black for both colour strings.
        /// </summary>
        [TrackingChangesColorName("#000000", "#000000", "Czarny")]
        None = 0,

        [TrackingChangesColorName("#AA0002", "#5A0002", "Czerwony")]
        Red = 1,

        [TrackingChangesColorName("#352944", "#654E82", "Fioletowy")]
        DarkViolet = 2,

        [TrackingChangesColorName("#5D722F", "#35411A", "Zielony")]
        DarkGreen = 3,

        [TrackingChangesColorName("#C05A07", "#F5740C", "Pomarańczowy")]
        DarkOrange = 4,

        [TrackingChangesColorName("#17365D", "#2C67AF", "Niebieski")]
        DarkBlue = 5,

        [TrackingChangesColorName("#383838", "#6C6C6C", "Szary")]
        Gray = 6,

        [TrackingChangesColorName("#8B008B", "#BB00BE", "Fuksja")]
        DarkMagenta = 7,

        /// <summary>
        /// Member names need not match the Polish label: DarkGoldenrod is labelled "Brązowy".
        /// </summary>
        [TrackingChangesColorName("#632423", "#366092", "Brązowy")]
        DarkGoldenrod = 8,

        [TrackingChangesColorName("#244061", "#366092", "Morski")]
        DarkCyan = 9,

        [TrackingChangesColorName("#980003", "#E60002", "Bordo")]
        DarkRed = 10
    }
}
