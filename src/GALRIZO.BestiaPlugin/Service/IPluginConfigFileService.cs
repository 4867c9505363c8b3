/*
 * Exposes the config file path and the current PluginSettings as read-only properties; changes are
 * saved through SavePluginSettings.
 */
using GALRIZO.BestiaPlugin.Model;

namespace GALRIZO.BestiaPlugin.Service
{
    public interface IPluginConfigFileService
    {
        string GetPluginConfigFilePath { get; }

        PluginSettings PluginSettings { get; }

        void SavePluginSettings(PluginSettings settings);
    }
}
