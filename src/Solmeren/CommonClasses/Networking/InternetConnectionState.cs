/*
 * A flags enum; NONE is zero even though it is listed last, so HasFlag(NONE) returns true for any
 * value.
 */
using System;

namespace Solmeren.CommonClasses.Networking
{
    [Flags]
    public enum InternetConnectionState
    {
        INTERNET_CONNECTION_MODEM = 0x1,
        INTERNET_CONNECTION_LAN = 0x2,
        INTERNET_CONNECTION_PROXY = 0x4,
        INTERNET_RAS_INSTALLED = 0x10,
        INTERNET_CONNECTION_OFFLINE = 0x20,
        INTERNET_CONNECTION_CONFIGURED = 0x40,
        NONE = 0x0,
    }
}
