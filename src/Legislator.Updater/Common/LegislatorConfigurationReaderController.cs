/*
 * Answers yes/no switches from the XML configuration file at Program.ConfigFilePath. Each method
 * reloads the file and takes the first direct child of the root whose local name is
 * Administrative, ignoring its namespace. A flag is on only when its attribute equals "true" in
 * any letter case. A missing file, a parse error, or a missing element or attribute all give
 * false. Dispose does nothing, so the class can be used in a using block.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Updater.Common
{
    class LegislatorConfigurationReaderController : IDisposable
    {
        public bool IsDisableAutoUpdate()
        {
            try
            {
                // The file is read again on every call, with nothing cached between calls.
                XElement root = XElement.Load(Program.ConfigFilePath);
                XElement administrative = root.Elements().Where(x => x.Name.LocalName == "Administrative").FirstOrDefault();
                // Values such as "True" or "TRUE" count as on, and any other value counts as off.
                if (administrative != null && administrative.Attribute("DisableAutoUpdate") != null && administrative.Attribute("DisableAutoUpdate").Value != null && administrative.Attribute("DisableAutoUpdate").Value.ToLower() == "true")
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        public bool InNetworkVersionUseOnlyRemoteTemplates()
        {
            try
            {
                XElement root = XElement.Load(Program.ConfigFilePath);
                XElement administrative = root.Elements().Where(x => x.Name.LocalName == "Administrative").FirstOrDefault();
                // Uses the same lookup and the same case-insensitive "true" rule as
                // IsDisableAutoUpdate, only with a different attribute.
                if (administrative != null && administrative.Attribute("InNetworkVersionUseOnlyRemoteTemplates") != null && administrative.Attribute("InNetworkVersionUseOnlyRemoteTemplates").Value != null && administrative.Attribute("InNetworkVersionUseOnlyRemoteTemplates").Value.ToLower() == "true")
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
