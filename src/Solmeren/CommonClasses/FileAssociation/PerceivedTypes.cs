/*
 * A plain enumeration with None as 0 and the remaining members numbered 1 through 6 in order.
 */
namespace Solmeren.CommonClasses.FileAssociation
{
    /// <summary>
    /// Perceived Types
    /// </summary>
    public enum PerceivedTypes
    {
        None = 0,
        Image,
        Text,
        Audio,
        Video,
        Compressed,
        System
    }
}
