/*
 * Lists the application variants that ApplicationInfo stores next to its version.
 */
namespace Legislator.Common.Enums
{
    public enum ApplicationName
    {
        Legislator,
        LegislatorMagicForGovernment
    }
}
