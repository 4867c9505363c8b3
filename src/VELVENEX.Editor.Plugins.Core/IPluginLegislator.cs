using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVENEX.Editor.Plugins.Core
{
    /// <summary>
    /// An editor plug-in: its description, options, registration and about controls. The host creates one instance of
    /// each public class that implements it in the plug-ins' assemblies and shows the actions found beside it.
    /// </summary>
    public interface IPluginLegislator
    {
        string PluginId { get; }

        string PluginName { get; }

        string PluginDescription { get; }

        string MoreInfoUrl { get; }

        Version PluginVersion { get; }

        Bitmap PluginIcon { get; }

        string PluginManufacturer { get; }

        UserControl GetPluginOptionsControl();

        bool RegistrationRequired { get; }

        bool IsRegister { get; }

        UserControl GetPluginRegistrationControl();

        UserControl GetAboutBoxControl();
    }
}
