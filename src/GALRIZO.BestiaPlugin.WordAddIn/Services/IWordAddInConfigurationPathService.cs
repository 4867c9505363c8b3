namespace GALRIZO.BestiaPlugin.WordAddIn.Services
{
    /// <summary>
    /// The folder of the add-in's settings (the plug-in's settings file and the licence key).
    /// </summary>
    public interface IWordAddInConfigurationPathService
    {
        bool IsPluginContext { get; set; }

        string GetDefaultConfigurationDirectory();
    }
}
