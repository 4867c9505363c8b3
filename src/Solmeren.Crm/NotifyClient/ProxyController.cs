/*
 * Picks the web proxy used by outgoing CRM requests, reading it from an XML configuration file and
 * falling back to the system proxy. ConfigFilePath first looks for a pointer file whose text is
 * the path of the real configuration, and otherwise uses a default file; both sit in a per-user
 * local application data folder that ConfigDir creates when needed. Any exception while reading
 * the configuration is passed to WriteException for the log file in that folder, and the system
 * proxy is returned instead. The class holds no state, so a new instance can be created for each
 * request.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Solmeren.Crm.NotifyClient
{
    /// <summary>
    /// Zwraca proxy na podstawie pliku konfiguracji wskazanego w %LOCALAPPDATA%\Legislator\ChooseConfigurationFile.xml
    /// </summary>
    internal class ProxyController : IDisposable
    {
        /// <summary>
        /// A custom WebProxy is returned only when the file exists, has a Proxy element, and both
        /// UseProxy and CustomProxy are "true"; every other path ends at the system proxy.
        /// </summary>
        public IWebProxy GetProxy()
        {
            try
            {
                if (File.Exists(ConfigFilePath))
                {
                    XElement root = XElement.Load(ConfigFilePath);
                    // Matching on LocalName ignores XML namespaces and depth, and takes the first
                    // Proxy element found anywhere in the document.
                    XElement proxyElement = root.Descendants().Where(x => x.Name.LocalName == "Proxy").FirstOrDefault();
                    if (proxyElement != null)
                    {
                        // A missing attribute makes .Value throw a NullReferenceException, which
                        // is caught below. The ToLower call makes "True" count as well.
                        if (proxyElement.Attribute("UseProxy").Value.ToLower() == "true")
                        {
                            if (proxyElement.Attribute("CustomProxy").Value.ToLower() == "true")
                            {
                                var proxyAddress = proxyElement.Element("Address").Value.Trim();
                                // Port must parse as an Int32 and Local must be "true" or "false"
                                // in any letter case; otherwise the Convert call throws and the
                                // system proxy is used. For example, Address "proxy.local" with
                                // Port "8080" gives WebProxy("proxy.local", 8080).
                                var proxy = new WebProxy(proxyAddress, Convert.ToInt32(proxyElement.Attribute("Port").Value))
                                {
                                    BypassProxyOnLocal = Convert.ToBoolean(proxyElement.Attribute("Local").Value)
                                };

                                var proxyUser = proxyElement.Attribute("CredentialsType").Value;
                                // The match is case-sensitive. An unknown value, such as "none",
                                // leaves the proxy without credentials, the same as "None".
                                switch (proxyUser)
                                {
                                    case "None":
                                        // no credentials
                                        break;
                                    case "Default":
                                        proxy.UseDefaultCredentials = true;
                                        // use default user credentials
                                        break;
                                    case "UseCredentials":
                                        proxy.UseDefaultCredentials = false;
                                        // UserName, Password and Domain must all be present, or
                                        // the missing attribute throws and the custom proxy is
                                        // dropped.
                                        proxy.Credentials = new NetworkCredential(
                                            proxyElement.Attribute("UserName").Value,
                                            proxyElement.Attribute("Password").Value,
                                            proxyElement.Attribute("Domain").Value
                                            );
                                        // use user credentials
                                        break;
                                }
                                return proxy;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteException(ex);
            }

            return WebRequest.GetSystemWebProxy();
        }

        /// <summary>
        /// Operacja logowania
        /// </summary>
        /// <param name="e">Wyjątek do zalogowania</param>
        private void WriteException(Exception e)
        {
            try
            {
                // When the log file is missing, the first failure only creates it empty and the
                // exception itself is not written; later failures are appended.
                if (File.Exists(LogFilePath))
                {
                    // This text is always added, making the file longer over time
                    // if it is not deleted.
                    using (StreamWriter sw = File.AppendText(LogFilePath))
                    {
                        sw.WriteLine();
                        sw.WriteLine(string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));
                        sw.WriteLine(e.Message);
                        // WriteLine(object) writes the inner exception's ToString text, or an
                        // empty line when it is null.
                        sw.WriteLine(e.InnerException);
                        sw.WriteLine(e.StackTrace);
                        sw.Close();
                    }
                }
                else
                {
                    File.WriteAllText(LogFilePath, string.Empty, Encoding.UTF8);
                }
            }
            catch { }
        }

        /// <summary>
        /// Lokalizacja folderu w którym zalegają konfiguracyjne pliki kluczy licencyjnych modułu.
        /// </summary>
        private string ConfigDir
        {
            get
            {
                string strLegislatorApp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
                if (!Directory.Exists(strLegislatorApp))
                {
                    // Every read of LogFilePath or ConfigFilePath goes through here, so the folder
                    // is recreated if it has been deleted.
                    Directory.CreateDirectory(strLegislatorApp);
                }
                return strLegislatorApp;
            }
        }

        /// <summary>
        /// Lokalizacja plików modułu.
        /// </summary>
        private string AppDir
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        /// <summary>
        /// Adres pliku z logami
        /// </summary>
        private string LogFilePath
        {
            get
            {
                return Path.Combine(ConfigDir, "Legislator.log");
            }
        }

        /// <summary>
        /// Adres pliku z konfiguracjami.
        /// </summary>
        private string ConfigFilePath
        {
            get
            {
                string strConfigFilePath = Path.Combine(ConfigDir, "ChooseConfigurationFile.xml");
                if (File.Exists(strConfigFilePath))
                {
                    XElement root = XElement.Load(strConfigFilePath);
                    // Value joins all text inside the pointer file's root element and is not
                    // trimmed, so surrounding whitespace makes File.Exists fail and GetProxy falls
                    // back to the system proxy.
                    return root.Value;
                }
                // Without a pointer file, the default configuration name inside the same folder is
                // used.
                return Path.Combine(ConfigDir, "Legislator.data.conf");
            }
        }

        /// <summary>
        /// Nothing is held, so callers' using blocks release no resources.
        /// </summary>
        public void Dispose()
        {
            // no operation
        }
    }
}
