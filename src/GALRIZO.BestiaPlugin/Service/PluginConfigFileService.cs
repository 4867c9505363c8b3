/*
 * Reads and writes plugin settings as an XML file named BestiaPluginConfig.xml inside the folder
 * given to the constructor, caching the settings object in memory. Reading is lazy: the
 * PluginSettings getter loads the file on first use, and SavePluginSettings replaces the cache and
 * writes the file.
 */
namespace GALRIZO.BestiaPlugin.Service
{
    using System.IO;
    using System.Xml.Linq;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Model.Config;

    public class PluginConfigFileService : IPluginConfigFileService
    {
        private PluginSettings pluginSettings;
        public IPluginSettingXmlManager XmlManager { get; private set; }
        public const string pluginSettingsConfigfileName = "BestiaPluginConfig.xml";
        public string defaultConfigFolder = string.Empty;
        public PluginConfigFileService(string configurationFolder)
        {
            this.defaultConfigFolder = configurationFolder;
            this.XmlManager = new PluginnSettingsXmlManager();
            pluginSettings = new PluginSettings();
        }

        public string GetPluginConfigFilePath
        {
            get
            { return Path.Combine(this.defaultConfigFolder, pluginSettingsConfigfileName); }
        }

        public PluginSettings PluginSettings
        {
            get
            {
                // Once a load has succeeded the cached object is returned without touching the
                // disk again.
                if (pluginSettings.IsLoaded) return pluginSettings;
                // When the file is missing, the default object from the constructor is returned
                // still not marked loaded, so each later access checks the file again.
                if (File.Exists(GetPluginConfigFilePath))
                {
                    // Loading sits outside the try, so an unreadable or malformed file throws to
                    // the caller; only errors while mapping the XML to settings are swallowed.
                    XElement xml = XElement.Load(GetPluginConfigFilePath);
                    try
                    {
                        pluginSettings = XmlManager.LoadPluginSettinsFromXMl(xml);
                        // Setting IsLoaded only after a successful mapping means a failed mapping
                        // is retried on the next access.
                        pluginSettings.IsLoaded = true;
                    }
                    catch
                    {
                    }
                }
                return pluginSettings;
            }
        }

        public void SavePluginSettings(PluginSettings settings)
        {
            // The passed object becomes the cache before the file is written, so a later read
            // returns it whether or not its IsLoaded flag is set.
            this.pluginSettings = settings;
            XmlManager.GetXml(settings).Save(GetPluginConfigFilePath);
        }
    }
}
