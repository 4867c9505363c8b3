using System;
using System.Linq;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core;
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
