/*
 * Locates the Legislator configuration file under the local application-data folder and reads
 * values from it. A redirect file named ChooseConfigurationFile.xml can point to a different
 * configuration file. Each reader resolves the path again on every call and returns an empty or
 * null value when something is missing.
 */
using GALRIZO.BestiaPlugin.Service;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.ConfigLegislator
{
    public class LegislatorPathService
    {
        /// <summary>
        /// Returns the empty string when the Legislator folder or the resolved configuration file
        /// does not exist. Otherwise it returns the full path.
        /// </summary>
        public string GetConfigFilePath()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
            if (!Directory.Exists(path)) { return string.Empty; }
            var configPath = Path.Combine(path, "Legislator.Data.conf");
            var changedConfigPath = new FileInfo(Path.Combine(path, "ChooseConfigurationFile.xml"));
            if (changedConfigPath.Exists)
            {
                // XElement.Value joins all of the text inside the redirect file's root element,
                // and that text is used as the new configuration path.
                configPath = XElement.Load(changedConfigPath.FullName).Value;
            }
            if (!File.Exists(configPath))
            {
                return string.Empty;
            }

            return configPath;

        }

        /// <summary>
        /// Returns null rather than an empty string when there is no file or no matching
        /// institution. The match needs IsMain to be exactly "true", which is case-sensitive, and
        /// needs a TaxId attribute. The first match in document order wins.
        /// </summary>
        public string GetTaxNumber()
        {
            var path = GetConfigFilePath();
            if (File.Exists(path))
            {
                XElement config = XElement.Load(path);
               
                var mainInstitution = config.Descendants().Where(x => x.Name.LocalName.Equals("Institution") &&
                            x.Attribute("IsMain") != null &&
                            x.Attribute("IsMain").Value.Equals("true") &&
                            x.Attribute("TaxId")!= null
                          ).FirstOrDefault();
                if (mainInstitution != null)
                {
                    var taxNumber = mainInstitution.Attribute("TaxId").Value;
                    return taxNumber;
                }

            }
            return null;
        }

        /// <summary>
        /// Any failure yields the empty string: a path that cannot be loaded, a missing
        /// ApplicationPath attribute, or a directory that does not exist.
        /// </summary>
        public string GetPathToLegislator()
        {

            var path = GetConfigFilePath();
            var result = string.Empty;
            try
            {
                var conf = XElement.Load(path);
                var appPath = conf.Attribute("ApplicationPath").Value;
                if (Directory.Exists(appPath))
                {
                    result = appPath;
                }
            }
            catch
            {

            }
            return result;
        }
    }
}
