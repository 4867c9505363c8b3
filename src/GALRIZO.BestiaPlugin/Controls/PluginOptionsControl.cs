/*
 * Edits the add-in's settings file in one scrolling panel. SetupControl loads the settings from a
 * configuration folder and builds a registration block, one row per budget wizard part option and
 * a checked list of paragraph mappings. The save button calls SaveSettings, which writes the rows
 * and check marks back and saves the file. SaveSettings uses the config service made in
 * SetupControl, so SetupControl must run first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Licensing;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.Controls
{
    /// <summary>
    /// Opcje dodatku: rejestracja (klucz licencji), domyślne tytuły i miejsca części kreatora uchwały
    /// budżetowej, przeniesienia paragrafów między grupami wydatków; zapis do pliku ustawień dodatku
    /// w katalogu konfiguracji.
    /// </summary>
    public class PluginOptionsControl : UserControl
    {
        private readonly FlowLayoutPanel layout = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        /// <summary>
        /// The rows are kept in the order of ListOfOptions so that SaveSettings visits every row it
        /// built.
        /// </summary>
        private readonly List<CreatorGridRowConfigControl> creatorRows = new List<CreatorGridRowConfigControl>();
        /// <summary>
        /// Item i stands for ParagraphOptions[i], because both are filled in the same order.
        /// </summary>
        private readonly CheckedListBox paragraphMappings = new CheckedListBox { Width = 460, Height = 70 };
        private PluginConfigFileService configService;
        private PluginRegistrationControl registration;

        public PluginOptionsControl()
        {
            Size = new System.Drawing.Size(520, 480);
            Controls.Add(layout);
        }

        /// <summary>
        /// Sprawdza klucz licencji; bez ustawienia sprawdza go edytor.
        /// </summary>
        public IBestiaLicense LicenseValidator { get; set; }

        public void SetupControl(string configurationFolder)
        {
            configService = new PluginConfigFileService(configurationFolder);
            var settings = configService.PluginSettings;
            // Runs on the loaded settings before ParagraphOptions is listed below.
            settings.AddDefaultParagraphGrouping();
            // Clearing the panel and the row list lets SetupControl be called again without
            // duplicating controls.
            layout.Controls.Clear();
            // LicenseValidator is handed over here, so it has to be set before SetupControl for
            // the registration block to receive it.
            registration = new PluginRegistrationControl(configService) { LicenseValidator = LicenseValidator };
            registration.Setup(configService, true);
            layout.Controls.Add(registration);
            layout.Controls.Add(new Label { AutoSize = true, Text = "Kreator uchwały budżetowej – części:" });
            creatorRows.Clear();
            foreach (var option in settings.CreatorBudgedOptionConfiguraiton.ListOfOptions)
            {
                var row = new CreatorGridRowConfigControl();
                row.Setup(option);
                creatorRows.Add(row);
                layout.Controls.Add(row);
            }
            layout.Controls.Add(new Label { AutoSize = true, Text = "Przeniesienie paragrafów między grupami wydatków:" });
            paragraphMappings.Items.Clear();
            foreach (var mapping in settings.ParagraphOptions)
            {
                // For a mapping with number N the item reads "§ N: default → destination", and it
                // is checked when IsEnabled is set.
                paragraphMappings.Items.Add($"§ {mapping.ParagraphNumber}: {mapping.DefaultGroupName} → {mapping.DestinationGroupName}", mapping.IsEnabled);
            }
            layout.Controls.Add(paragraphMappings);
            var btnSave = new Button { Text = "Zapisz ustawienia", AutoSize = true };
            btnSave.Click += (s, e) => SaveSettings();
            layout.Controls.Add(btnSave);
        }

        public void SaveSettings()
        {
            var settings = configService.PluginSettings;
            foreach (var row in creatorRows)
            {
                // The return value of GetOption is not kept, so any change reaches the settings
                // only through the row itself.
                row.GetOption();
            }
            for (int i = 0; i < settings.ParagraphOptions.Count; i++)
            {
                // Copies each check mark back by index, which relies on ParagraphOptions still
                // holding the items that were listed at setup.
                settings.ParagraphOptions[i].IsEnabled = paragraphMappings.GetItemChecked(i);
            }
            configService.SavePluginSettings(settings);
        }
    }
}
