using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVENEX.Editor.Plugins.Core
{
    /// <summary>
    /// A plug-in of the editor: its description, its options, registration and about controls.
    /// Its actions are the IPluginLegislatorAction classes of its assembly.
    /// </summary>
    public interface IPluginLegislator
    {
        string PluginId { get; }
        string PluginName { get; }
        string PluginDescription { get; }
        string PluginManufacturer { get; }
        Version PluginVersion { get; }
        Bitmap PluginIcon { get; }
        string MoreInfoUrl { get; }

        UserControl GetPluginOptionsControl();

        bool RegistrationRequired { get; }
        bool IsRegister { get; }
        UserControl GetPluginRegistrationControl();

        UserControl GetAboutBoxControl();
    }
}
