/*
 * Turns PluginSettings into a settings XML tree and back. GetXml nests each paragraph mapping
 * under ParagraphOptions, then adds the license key and the two creator configurations' own XML.
 * LoadPluginSettinsFromXMl finds each part by element name, so the order of children in the file
 * does not matter. A missing part leaves the matching PluginSettings value as the constructor set
 * it.
 */
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model.Config
{
    public class PluginnSettingsXmlManager : IPluginSettingXmlManager
    {
        private const string const_LicName = "licenceKey";
        private const string const_LicNameStatement = "licenceKeyStatement";
        private const string const_ParagraphOptionsName = "ParagraphOptions";
        public const string EName_Group = "GroupName";
        public const string EName_ParagraphNumber = "ParagraphNumber";
        public const string EName_ParagraphOption = "ParagraphOption";

        public XElement GetXml(PluginSettings pluginSettings)
        {
            XElement root = new XElement("settings");
            XElement license = new XElement(const_LicName, pluginSettings.LicenseKeyGeneral);

            XElement optionsRoot = new XElement(const_ParagraphOptionsName);
            foreach (var item in pluginSettings.ParagraphOptions)
            {
                XElement itemeRoot = item.GetXML();

                optionsRoot.Add(itemeRoot);
            }
            root.Add(optionsRoot);
            root.Add(license);
            root.Add(pluginSettings.CreatorBudgedOptionConfiguraiton.GetXml());
            root.Add(pluginSettings.CreaatorStatementOptionConfiguraiton.GetXml());
            return root;
        }

        public PluginSettings LoadPluginSettinsFromXMl(XElement rootSettingsXml)
        {
            PluginSettings _result = new PluginSettings();

            // Element returns null when the key is absent, so a file without a license key still
            // loads.
            var licenseElement = rootSettingsXml.Element(const_LicName);
            if (licenseElement != null)
            {
                _result.LicenseKeyGeneral = licenseElement.Value;
            }


            var paragraphOptions = rootSettingsXml.Element(const_ParagraphOptionsName);
            if (paragraphOptions != null)
            {
                // Every child is loaded whatever its name. A child not named
                // ParagrafGroupMappingItem is still added, as an item with default values, because
                // Load returns it unchanged.
                foreach (var el in paragraphOptions.Elements())
                {
                    ParagrafGroupMappingItem item = new ParagrafGroupMappingItem();
                    item.Load(el);
                    _result.ParagraphOptions.Add(item);
                }
            }

            // If the element is missing, Load receives null. Any exception raised here is
            // swallowed, which leaves this configuration as PluginSettings created it, and loading
            // continues.
            try
            {
                var creatorCreatorBudgedOption = rootSettingsXml.Element("CreatorOptionConfiguration");
                _result.CreatorBudgedOptionConfiguraiton.Load(creatorCreatorBudgedOption);
            }
            catch
            {
            }

            // Same handling as above, for the statement creator configuration.
            try
            {
                var creatorCreatorStatementOption = rootSettingsXml.Element("CreatorOptionStatementConfiguration");
                _result.CreaatorStatementOptionConfiguraiton.Load(creatorCreatorStatementOption);
            }
            catch
            {

            }


            return _result;
        }
    }
}
