namespace Legislator.Attributes.Enumerations
{
    /// <summary>
    /// None is -1 so that Left keeps the value zero.
    /// </summary>
    public enum ParagraphAlignment { None = -1, Left, Center, Right, Justify }
}
