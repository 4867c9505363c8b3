/*
 * Three outcomes that take the implicit values 0, 1 and 2 in declaration order.
 */
namespace Solmeren.CommonClasses.Networking
{
    public enum NTPCompareStatus
    {
        NotConnected,
        CorrectTime,
        DifferentTime
    }
}
