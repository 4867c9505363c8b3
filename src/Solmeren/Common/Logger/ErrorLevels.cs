/*
 * Ranks log severities; larger values are more severe, None disables logging.
 */
namespace Solmeren.Common.Logger
{
    public enum ErrorLevels
    {
        None = -1,
        Info = 0,
        Information = Info,
        Warning = 50,
        Error = 100,
        Critical = 150,
    }
}
