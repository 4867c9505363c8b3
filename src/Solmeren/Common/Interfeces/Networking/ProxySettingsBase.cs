/*
 * Plain settings holder for the proxy interface whose constructor sets no proxy, an empty address
 * and port 80; CredentialsType stays None and the credential strings stay null.
 */
using Solmeren.Common.Interfeces.Networking;
using System.Net;

namespace Solmeren.Common.Interfeces.Networking
{
    public class ProxySettingsBase : IProxySettings
    {
        public bool UseProxy { get; set; }

        public bool UseCustomProxy { get; set; }

        public string Address { get; set; }

        public int Port { get; set; }

        public bool BypassProxyOnLocal { get; set; }

        public ProxyCredentialsType CredentialsType { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Domain { get; set; }

        public ProxySettingsBase()
        {
            this.Address = string.Empty;
            this.UseCustomProxy = false;
            this.BypassProxyOnLocal = false;
            this.Port = 80;
            this.UseProxy = false;
        }

        /// <summary>
        /// The base version ignores every stored setting and returns the operating system's proxy;
        /// a subclass must override it to use the custom fields.
        /// </summary>
        public virtual IWebProxy GetProxy()
        {
            return WebRequest.GetSystemWebProxy();
        }
    }
}
