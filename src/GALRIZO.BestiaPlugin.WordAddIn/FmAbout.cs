/*
 * Fills the about dialog from assembly metadata when it loads, replacing the designer's
 * placeholder texts with the manufacturer, name, version and description.
 */
using System;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.WordAddIn {
    public partial class FmAbout: Form {
        public FmAbout() {
            InitializeComponent();
        }

        private void FmAbout_Load(object sender, EventArgs e) {
            using (AssemblyInfoService assemblyInfoService = new AssemblyInfoService()) {
                lblAuthor.Text = assemblyInfoService.PluginManufacturer;
                lblPluginName.Text = assemblyInfoService.PluginName;
                // The version gets a fixed Polish caption in front of its ToString output.
                lblPluginVersion.Text = String.Format("Wersja dodatku: {0}",assemblyInfoService.PluginVersion.ToString());
                lblDescription.Text = assemblyInfoService.PluginDescription;
            }
        }
    }
}
