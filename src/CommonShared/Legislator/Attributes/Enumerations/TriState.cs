namespace Legislator.Attributes.Enumerations
{
    /// <summary>
    /// True is -1 and False is 0; Undefined is -2, outside both.
    /// </summary>
    public enum TriState { Undefined = -2, False = 0, True = -1 }
}
