using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.UI.Forms;
using Xunit;

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// The plug-in's key check as the editor meets it: no key is valid, and every report action says so in the plug-in's
    /// own words before it opens anything.
    /// </summary>
    public class RegistrationTests : PluginTestBase
    {
        private const string NotRegistered = "Dodatek \"Finanse Publiczne\" nie został zarejestrowany! Skontaktuj się z ";

        [Fact]
        public void EveryReportActionSaysThePluginIsNotRegistered()
        {
            // the actions as the editor's plug-in manager finds them in the plug-in's assembly
            var actions = typeof(Plugin).Assembly.GetExportedTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IPluginLegislatorAction).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IPluginLegislatorAction)Activator.CreateInstance(t))
                .Where(a => !a.GetType().Name.StartsWith("DocumentationLink", StringComparison.Ordinal))   // they open the documentation
                .ToList();
            Assert.Equal(8, actions.Count);
            Assert.All(actions, action =>
            {
                var error = Assert.Throws<Exception>(() => action.Execute());
                Assert.StartsWith(NotRegistered, error.Message);
            });
        }

        [Fact]
        public void ReportForecastAndAmendingBudgetStartFromTheEditorsPluginsPage()
        {
            // the editor's main window with the plug-in of its Plugins folder: the menu's, the about box's and the context
            // menu's actions are buttons on the "Dodatki" page
            var form = MainForm.Current;
            form.Ribbon.SelectedPage = form.Ribbon.Pages.Cast<RibbonPage>().Single(x => x.Text == MainForm.PLUGINS_PAGE);
            Application.DoEvents();
            var messages = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    // the text of Mono's message box
                    messages.Add(dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog) as string);
                    dialog.Close();
                }
            };
            timer.Start();
            foreach (string caption in new[] { "Uchwała budżetowa", "Wieloletnia Prognoza Finansowa", "Utwórz uchwałę zmieniającą budżet" })
            {
                Buttons(form.Ribbon).Single(x => x.Text == caption).PerformClick();
            }
            timer.Stop();

            Assert.Equal(3, messages.Count);
            Assert.All(messages, message => Assert.Contains(NotRegistered, message));
        }

        private static IEnumerable<Button> Buttons(Control control) =>
            control.Controls.OfType<Button>().Concat(control.Controls.Cast<Control>().SelectMany(Buttons));

        [Fact]
        public void KeyOfTheOptionsIsCheckedByTheEditorAndRefused()
        {
            var config = new PluginConfigFileService(Editor.GetDefaultConfigurationDirectory());
            var settings = config.PluginSettings;
            settings.LicenseKeyGeneral = "ABCDE-FGHIJ-KLMNO-PQRST";
            config.SavePluginSettings(settings);

            Assert.False(new Plugin().IsRegister);
            // the editor's answer (077's validator) to the key of the options, which the plug-in takes
            Assert.False(Editor.ValidateLicenseKey(settings.LicenseKeyGeneral, settings.LicenseTypeBestiaPlugin).IsValid);
        }
    }
}
