using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Core.API;
using EllaNix.Properties;

namespace EllaNix
{
    /// <summary>
    /// The EllaNix plug-in: saving the editor's documents that came from the ZSI records system back to it. The host
    /// makes one instance; its actions reach it through ThisPlugin and the editor through ControllerInstance.
    /// </summary>
    public class Plugin : IPluginLegislator
    {
        public const string SETTINGS_FILE_NAME = "EllaNix.xml";

        private static IController m_ControllerInstance;

        public Plugin()
        {
            ThisPlugin = this;
        }

        /// <summary>
        /// The plug-in the editor made last.
        /// </summary>
        public static Plugin ThisPlugin { get; private set; }

        /// <summary>
        /// The editor's controller, made on first use.
        /// </summary>
        public static IController ControllerInstance
        {
            get => m_ControllerInstance ?? (m_ControllerInstance = LegislatorController.CreatePluginController());
            set => m_ControllerInstance = value;
        }

        /// <summary>
        /// Whether the plug-in's functions are on (its option, kept in EllaNix.xml in the editor's configuration folder;
        /// on until the user turns them off).
        /// </summary>
        public bool UsePlugin
        {
            get
            {
                string file = SettingsFilePath;
                return !File.Exists(file) || (bool?)XElement.Load(file).Attribute(nameof(UsePlugin)) != false;
            }
            set
            {
                new XElement("EllaNix", new XAttribute(nameof(UsePlugin), value)).Save(SettingsFilePath);
            }
        }

        /// <summary>
        /// Set when an action runs from an editor event rather than the user's click: it then says nothing and does not
        /// save the document again.
        /// </summary>
        public bool FromEvent { get; set; }

        private string SettingsFilePath => Path.Combine(ControllerInstance.GetDefaultConfigurationDirectory(), SETTINGS_FILE_NAME);

        public string PluginId => "{7C2C4E0B-9E5C-4B8E-A9A4-3E4F1D6B2A51}";

        public string PluginName => "EllaNix";

        public string PluginDescription => "Zapis dokumentów w ZSI";

        public string MoreInfoUrl => "http://www.vendor.example/";

        public Version PluginVersion => Assembly.GetExecutingAssembly().GetName().Version;

        public Bitmap PluginIcon => Resources.SendZIPXToZSI32;

        public string PluginManufacturer => "Firma Przykładowa";

        /// <summary>
        /// One check box: the plug-in's functions on or off.
        /// </summary>
        public UserControl GetPluginOptionsControl()
        {
            var control = new UserControl();
            var check = new CheckBox { Text = "Włącz funkcje dodatku (zapis w ZSI)", Checked = UsePlugin, AutoSize = true, Dock = DockStyle.Top };
            check.CheckedChanged += (sender, e) => UsePlugin = check.Checked;
            control.Controls.Add(check);
            return control;
        }

        public bool RegistrationRequired => false;

        public bool IsRegister => true;

        public UserControl GetPluginRegistrationControl()
        {
            return null;
        }

        public UserControl GetAboutBoxControl()
        {
            var control = new UserControl();
            control.Controls.Add(new Label { Text = PluginName + " " + PluginVersion + Environment.NewLine + PluginDescription + Environment.NewLine + PluginManufacturer, Dock = DockStyle.Fill });
            return control;
        }
    }
}
