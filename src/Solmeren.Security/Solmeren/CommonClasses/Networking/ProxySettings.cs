using Solmeren.Common.Interfeces.Networking;

namespace Solmeren.CommonClasses.Networking
{
    /// <summary>
    /// Proxy settings of a connection; the time-stamp client's settings derive from it. The values
    /// and their defaults (no proxy, port 80) are those of ProxySettingsBase.
    /// </summary>
    public class ProxySettings : ProxySettingsBase
    {
        /// <summary>
        /// Settings for a connection made without a proxy of its own.
        /// </summary>
        public static ProxySettings GetDefault()
        {
            return new ProxySettings();
        }
    }
}
