using System;
using System.Net;
using Solmeren.Common;
using Solmeren.Common.Interfeces.Networking;
using Solmeren.CommonClasses.Networking;

namespace Solmeren.Security.SBXML.Signing
{
    /// <summary>
    /// Ustawienia dla TSP i proxy.
    /// </summary>
    public sealed class TspProxySettings : ProxySettings
    {
        #region Properties

        #region TsaUrl

        /// <summary>
        /// Wybrana nazwa o adres serwera Tsa
        /// </summary>
        public string TsaUrl { get; set; }
        #endregion

        public string TsaCertificateSerial { get; set; }
        #endregion

        #region Constructor

        public TspProxySettings()
        {
            try
            {
                // Finds the system proxy the default time-stamp server would go through; any
                // failure is logged and the object keeps proxy off.
                var proxyServerSettings = WebRequest.GetSystemWebProxy();
                if (proxyServerSettings != null)
                {
                    Uri tsaUri = new Uri(SigningController.DefaultTsaUrl);
                    Uri uri = proxyServerSettings.GetProxy(tsaUri);
                    if (uri != null && uri != tsaUri)
                    {
                        // With no proxy configured GetProxy returns the target address itself, so
                        // that case leaves the proxy settings untouched.
                        Address = uri.AbsoluteUri;
                        Port = uri.Port;

                        if (!string.IsNullOrEmpty(uri.AbsoluteUri))
                        {
                            UseProxy = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Utils.WriteException(exception);
            }

            // These defaults are set after the proxy lookup, whether it worked or not.
            UserName = string.Empty;
            Password = string.Empty;
            TsaUrl = SigningController.DefaultTsaUrl;
            TsaCertificateSerial = string.Empty;
        }
        #endregion

        #region Create

        /// <summary>
        /// Tworzy obiekt na podstawie podanych parametrów.
        /// </summary>
        /// <param name="proxy">Ustawienia serwera proxy.</param>
        /// <param name="tsaUrl">adres URL serwera Tsa</param>
        public static TspProxySettings Create(IProxySettings proxy, string tsaUrl)
        {
            // The object initialiser runs after the constructor, so the system proxy lookup is
            // done and then overwritten; proxy must not be null.
            return new TspProxySettings
            {
                Address = proxy.Address,
                Password = proxy.Password,
                Port = proxy.Port,
                UseProxy = proxy.UseProxy,
                UserName = proxy.UserName,
                TsaCertificateSerial = string.Empty,
                TsaUrl = tsaUrl
            };
        }
        #endregion
    }
}
