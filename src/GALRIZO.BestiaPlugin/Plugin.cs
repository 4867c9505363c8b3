using GALRIZO.BestiaPlugin.Controls;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin
{
    public class Plugin : IPluginLegislator
    {
        IAssemblyInfoService assembylyInfoService = new AssemblyInfoService();
        private IController pluginController;
        /// <summary>
        /// Public link shown as the MoreInfoUrl in the editor.
        /// </summary>
        public const string PLUGIN_URL = "http://www.vendor.example/dodatek-bestia";
        private bool? m_IsRegister;

        /// <summary>
        /// Holds the most recently constructed instance, so a second Plugin replaces the first.
        /// </summary>
        public static Plugin ThisPlugin { get; private set; }

        public BudgetClassificationDictionariesPackageService ClassificationDictionariesPackageService { get; }

        public Plugin()
        {
            ThisPlugin = this;
            ClassificationDictionariesPackageService = new BudgetClassificationDictionariesPackageService();
        }

        #region IPluginDeclaration Members

        /// <summary>
        /// Pobiera unikalny identyfikator pluginu
        /// </summary>
        public string PluginId => assembylyInfoService.PluginId;

        /// <summary>
        /// Pobiera nazwę pluginu
        /// </summary>
        public string PluginName => assembylyInfoService.PluginName;

        /// <summary>
        /// Pobiera opis pluginu
        /// </summary>
        public string PluginDescription => assembylyInfoService.PluginDescription;

        /// <summary>
        /// Pobiera adres strony internetowej z informacjami o tym pluginie
        /// </summary>
        public string MoreInfoUrl => PLUGIN_URL;

        /// <summary>
        /// Pobiera wersję pluginu
        /// </summary>
        public Version PluginVersion => assembylyInfoService.PluginVersion;

        /// <summary>
        /// Pobiera kontrolkę opcji do umieszczenia okrenie konfiguracyjnym (ustawienia) edytora
        /// </summary>
        public UserControl GetPluginOptionsControl()
        {
            var configPluginFolder = GetPluginController().GetDefaultConfigurationDirectory();
            var pluginOptionsControl = new PluginOptionsControl();
            pluginOptionsControl.SetupControl(configPluginFolder);
            return pluginOptionsControl;
        }

        /// <summary>
        /// Pobiera ikonę pluginu
        /// </summary>
        public Bitmap PluginIcon => Properties.Resources.add_bestii_32;

        /// <summary>
        /// Pobiera nazwę producenta pluginu.
        /// </summary>
        public string PluginManufacturer => assembylyInfoService.PluginManufacturer;

        #endregion

        #region IPluginRegistered Members

        /// <summary>
        /// Sprawdza czy wymagana jest rejestracja tego pluginu w edytorze
        /// </summary>
        public bool RegistrationRequired => true;

        /// <summary>
        /// Sprawdza czy plugin został zarejestrowany
        /// </summary>
        public bool IsRegister
        {
            get
            {
                try
                {
                    // The licence result is cached after the first successful check, so a key
                    // changed later is not seen until a new Plugin exists. A failure is not cached
                    // and is retried on the next read.
                    if (m_IsRegister.HasValue == false)
                    {
                        var service = new PluginConfigFileService(GetPluginController().GetDefaultConfigurationDirectory());
                        var settings = service.PluginSettings;
                        var licenseKey = string.Empty;
                        // A missing general key is passed as an empty string, never null.
                        if (string.IsNullOrEmpty(settings.LicenseKeyGeneral) == false)
                            licenseKey = settings.LicenseKeyGeneral;
                        var ikey = GetPluginController().ValidateLicenseKey(licenseKey, settings.LicenseTypeBestiaPlugin);
                        m_IsRegister = ikey.IsValid;
                    }
                }
                catch
                {
                    return false;
                }
                if (m_IsRegister.HasValue == false)
                    return false;

                return m_IsRegister.Value;
            }
        }

        /// <summary>
        /// Pobiera kontrolkę rejestracji używaną jako formularz rejestracyjny w edytorze
        /// </summary>
        public UserControl GetPluginRegistrationControl()
        {
            var service = new PluginConfigFileService(GetPluginController().GetDefaultConfigurationDirectory());
            var pluginRegistrationControl = new PluginRegistrationControl(service);
            pluginRegistrationControl.Setup(service, true);
            return pluginRegistrationControl;
        }

        #endregion

        #region IPluginAbout Members

        /// <summary>
        /// Pobiera kontrolkę interfejsu <see cref="UserControl"/> okna dialogowe 'O programie' używana przy wyświetlaniu informacji o pluginie.
        /// </summary>
        public UserControl GetAboutBoxControl()
        {
            return new AboutControl();
        }

        #endregion

        /// <summary>
        /// The controller is created lazily on first use and reused afterwards. Creating it is not
        /// thread-safe.
        /// </summary>
        internal IController GetPluginController()
        {
            if (pluginController.IsNull())
            {
                pluginController = LegislatorController.CreatePluginController();
            }
            return pluginController;
        }
    }
}
