/*
 * Shows the plugin options control in a dialog titled with the plugin name and gives it the add-in
 * license checker. The overload that takes a path service runs that setup first, then passes the
 * control the default configuration directory.
 */
namespace GALRIZO.BestiaPlugin.WordAddIn {
    using GALRIZO.BestiaPlugin.Licensing;
    using GALRIZO.BestiaPlugin.Utils;
    using GALRIZO.BestiaPlugin.WordAddIn.Services;
    using System.Windows.Forms;

    public partial class FmOptionsControllContainer : Form {
        private IWordAddInConfigurationPathService configService;

        public FmOptionsControllContainer() {
            InitializeComponent();
            pluginOptionsControl1.LicenseValidator = new WordAddInBestiaLicense();
            using (AssemblyInfoService assemblyInfoService = new AssemblyInfoService()) {
                this.Text = assemblyInfoService.PluginName + " :: Opcje dodatku";
            }
        }

        public FmOptionsControllContainer(IWordAddInConfigurationPathService configService) : this() {
            this.configService = configService;
            // SetupControl runs after the license validator is assigned, because the chained
            // constructor has already run.
            pluginOptionsControl1.SetupControl(configService.GetDefaultConfigurationDirectory());
        }
    }
}
