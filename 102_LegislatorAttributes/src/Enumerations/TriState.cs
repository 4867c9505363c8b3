namespace Legislator.Attributes.Enumerations
{
    /// <summary>
    /// True is -1 and False is 0; None is -2, outside both.
    /// </summary>
    public enum TriState { None = -2, False = 0, True = -1 }
}
