namespace Legislator.Attributes.Enumerations
{
    public enum WordLineSpacing
    {
        /// <summary>
        /// wdNone and Single share zero, so an unset value reads as single spacing.
        /// </summary>
        wdNone = 0,
        Single = 0,
        OneAndAHalf = 1,
        wdLineSpaceDouble = 2,
        wdLineSpaceAtLeast = 3,
        wdLineSpaceExactly = 4,
        wdLineSpaceMultiple = 5
    }
}
