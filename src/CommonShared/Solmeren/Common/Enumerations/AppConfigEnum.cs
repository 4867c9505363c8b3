/*
 * Two small configuration enums whose numbering starts away from the default.
 */
namespace Solmeren.Common.Enumerations
{
    public enum AppConfigEnum : byte
    {
        /// <summary>
        /// The byte-based values start at 1, so zero names no member.
        /// </summary>
        ApplicationPath = 1,
        LayoutLocation = 2        
    }
    public enum ApplicationLocation
    {
        LocalComputer = 0,
        NetworkShare = 1,
        LocalAppPath = 2,
        /// <summary>
        /// None is -1, so LocalComputer is the default value.
        /// </summary>
        None = -1
    }
}
