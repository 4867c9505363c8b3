/*
 * Lets the user enter and save the add-in's licence key and shows the licence state. Register
 * trims the key, writes it to the settings file and refreshes the status label, whose text
 * StatusText exposes. The status always checks the key stored in the settings, for the budget
 * licence type. It uses LicenseValidator, or a new BestiaLicense when none is set.
 */
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.CommonServices;
using GALRIZO.BestiaPlugin.Licensing;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.Controls
{
    /// <summary>
    /// Rejestracja dodatku: klucz licencji zapisany w ustawieniach dodatku i stan licencji, jaki
    /// podaje walidator (w edytorze sprawdza go edytor, w Wordzie dodatek Word).
    /// </summary>
    public class PluginRegistrationControl : UserControl
    {
        private readonly TextBox txtKey = new TextBox { Width = 380, Location = new System.Drawing.Point(8, 28) };
        private readonly Label lblStatus = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(460, 0), Location = new System.Drawing.Point(8, 90) };
        private IPluginConfigFileService configService;

        /// <summary>
        /// The service given here is used until Setup replaces it.
        /// </summary>
        public PluginRegistrationControl(IPluginConfigFileService configService)
        {
            this.configService = configService;
            Size = new System.Drawing.Size(480, 130);
            var btnRegister = new Button { Text = "Zarejestruj", AutoSize = true, Location = new System.Drawing.Point(8, 56) };
            btnRegister.Click += (s, e) => Register();
            Controls.AddRange(new Control[] { new Label { AutoSize = true, Text = "Klucz licencji dodatku:", Location = new System.Drawing.Point(8, 8) }, txtKey, btnRegister, lblStatus });
        }

        /// <summary>
        /// Sprawdza klucz; bez ustawienia sprawdza go edytor (BestiaLicense).
        /// </summary>
        public IBestiaLicense LicenseValidator { get; set; }

        public string StatusText => lblStatus.Text;

        /// <summary>
        /// Wczytuje zapisany klucz; showStatus od razu pokazuje stan licencji.
        /// </summary>
        public void Setup(IPluginConfigFileService service, bool showStatus)
        {
            configService = service;
            txtKey.Text = service.PluginSettings.LicenseKeyGeneral;
            if (showStatus)
            {
                ShowStatus();
            }
        }

        private void Register()
        {
            var settings = configService.PluginSettings;
            // Whitespace around the key is dropped, and an empty box saves an empty key.
            settings.LicenseKeyGeneral = txtKey.Text.Trim();
            configService.SavePluginSettings(settings);
            ShowStatus();
        }

        private void ShowStatus()
        {
            // With no validator set, a new BestiaLicense is made on each status check.
            var validator = LicenseValidator ?? new BestiaLicense();
            // The stored key is written into the validator, so a validator passed in keeps the
            // last key that was checked.
            validator.LicenseSerialNumber = configService.PluginSettings.LicenseKeyGeneral;
            lblStatus.Text = new LicenseValidationService().GetValidationModel(validator, LicencePluginTypeBestia.Budged).Message;
        }
    }
}
