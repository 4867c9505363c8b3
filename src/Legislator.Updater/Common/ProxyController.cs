/*
 * Chooses the web proxy from the first element named Proxy in the file at Program.ConfigFilePath.
 * A WebProxy is built only when both UseProxy and CustomProxy read true, ignoring case. It takes
 * its address from the Address element, its settings from the Port and Local attributes, and its
 * credentials by mode. A missing file, a missing element, false flags or any exception all lead to
 * the system proxy instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Legislator.Updater.Common
{
    internal class ProxyController : IDisposable
    {
        public IWebProxy GetProxy()
        {
            try
            {
                if (File.Exists(Program.ConfigFilePath))
                {
                    var doc = XElement.Load(Program.ConfigFilePath);
                    // Matches on local name only, so the element is found at any depth and in any
                    // XML namespace.
                    var proxy = doc.Descendants().Where((x) => { return x.Name.LocalName == "Proxy"; }).FirstOrDefault();
                    if (proxy != null)
                    {
                        // A missing attribute here or below throws on .Value; the catch logs it
                        // and the system proxy is returned.
                        var useProxy = proxy.Attribute("UseProxy").Value.ToLower() == "true";
                        var customProxy = proxy.Attribute("CustomProxy").Value.ToLower() == "true";

                        if (useProxy && customProxy)
                        {
                            var sep = proxy.Element("Address").Value.Trim();
                            var proxyO = new WebProxy(sep, Convert.ToInt32(proxy.Attribute("Port").Value));

                            proxyO.BypassProxyOnLocal = Convert.ToBoolean(proxy.Attribute("Local").Value);

                            // Default uses the logged-on user's credentials. UseCredentials takes
                            // the UserName, Password and Domain attributes. None, or any other
                            // value, leaves the credential settings as constructed.
                            switch (proxy.Attribute("CredentialsType").Value)
                            {
                                case "Default":
                                    proxyO.UseDefaultCredentials = true;
                                    break;

                                case "UseCredentials":
                                    proxyO.UseDefaultCredentials = false;
                                    proxyO.Credentials = new NetworkCredential(proxy.Attribute("UserName").Value, proxy.Attribute("Password").Value, proxy.Attribute("Domain").Value);
                                    break;

                                case "None":
                                    break;
                            }


                            return proxyO;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.WriteException(ex);
            }

            return WebRequest.GetSystemWebProxy();
        }

        public void Dispose()
        {
        }
    }
}
