/*
 * Three internal enums whose members take implicit values from zero in declaration order, so
 * reordering any of them changes the numbers they map to.
 */
namespace Solmeren.CommonClasses.Networking
{
    internal enum _LeapIndicator
    {
        NoWarning,
        LastMinute61,
        LastMinute59,
        Alarm
    }

    internal enum _Mode
    {
        SymmetricActive,
        SymmetricPassive,
        Client,
        Server,
        Broadcast,
        Unknown
    }

    internal enum _Stratum
    {
        Unspecified,
        PrimaryReference,
        SecondaryReference,
        Reserved
    }
}
