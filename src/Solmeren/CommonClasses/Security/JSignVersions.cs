/*
 * Two members with the implicit values 0 (V1_0) and 1 (V1_3).
 */
namespace Solmeren.CommonClasses.Security
{
    public enum JSignVersions
    {
        V1_0,
        V1_3
    }
}
