namespace Legislator.Attributes.Enumerations
{
    /// <summary>
    /// Unknown is -1 so that Left keeps the value zero.
    /// </summary>
    public enum ParagraphAlignment { Unknown = -1, Left, Center, Right, Justify }
}
