using System;
using System.IO;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Xunit;

namespace Legislator.UI.Tests
{
    /// <summary>
    /// Points LocalApplicationData (on Mono: XDG_DATA_HOME) at a fresh temp folder, registers the Legislator assembly
    /// and loads a new configuration there; the tests that share the container and the folder run one at a time.
    /// </summary>
    [CollectionDefinition("LocalApplicationData", DisableParallelization = true)]
    public class LocalApplicationDataCollection { }

    public abstract class LocalApplicationDataTest : IDisposable
    {
        private readonly string previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        protected LocalApplicationDataTest()
        {
            DataHome = Path.Combine(Path.GetTempPath(), "LegislatorUITests", Path.GetRandomFileName());
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Legislator.Forms.Program.Main();
            ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            // A first start: the configuration is written with its defaults and read back.
            ConfigFileController.LoadConfigFile();
            ConfigFileController.SaveAs(ConfigFileController.GetDefaultFilePath());
            ConfigFileController.LoadConfigFile();
        }

        protected string DataHome { get; }

        protected IConfigFileControllerSingleton ConfigFileController { get; }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", previous);
            try { Directory.Delete(DataHome, true); } catch (IOException) { }
        }
    }
}
