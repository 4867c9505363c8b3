/*
 * Converts plugin settings into an XML element and rebuilds settings from a root element.
 */
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model.Config
{
    public interface IPluginSettingXmlManager
    {
        XElement GetXml(PluginSettings pluginSettings);

        PluginSettings LoadPluginSettinsFromXMl(XElement rootSettingsXml);
    }
}
