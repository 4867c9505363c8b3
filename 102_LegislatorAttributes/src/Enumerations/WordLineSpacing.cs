namespace Legislator.Attributes.Enumerations
{
    public enum WordLineSpacing
    {
        /// <summary>
        /// wdNone and wdLineSpaceSingle share zero, so an unset value reads as single spacing.
        /// </summary>
        wdNone = 0,
        wdLineSpaceSingle = 0,
        wdLineSpace1pt5 = 1,
        wdLineSpaceDouble = 2,
        wdLineSpaceAtLeast = 3,
        wdLineSpaceExactly = 4,
        wdLineSpaceMultiple = 5
    }
}
