using System;
using System.IO;

namespace VELVENEX.Tests
{
    /// <summary>Test data, fresh working folders, and the application settings that point the code at the stand-ins.</summary>
    internal static class TestFiles
    {
        public static string Data(string name) => Path.Combine(Path.GetDirectoryName(typeof(TestFiles).Assembly.Location), "Data", name);

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "velvenex-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A first start of the editor: its Legislator folder (LocalApplicationData, on Mono XDG_DATA_HOME) is a new
        /// folder, the registrars of the editor's assemblies run, and the configuration is written with its defaults and
        /// read back.
        /// </summary>
        public static Legislator.Configuration.Controllers.IConfigFileControllerSingleton StartEditor()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", NewFolder());
            Legislator.Configuration.Program.Main();
            Legislator.Forms.Program.Main();
            VELVENEX.Editor.Process.Program.Main();
            var configFile = Legislator.DependencyInjection.DependencyInjectionController.Instance.GetInstance<Legislator.Configuration.Controllers.IConfigFileControllerSingleton>();
            configFile.LoadConfigFile();
            configFile.SaveAs(configFile.GetDefaultFilePath());
            configFile.LoadConfigFile();
            return configFile;
        }

        /// <summary>
        /// Runs code in an application domain whose configuration file holds the application settings given, as a
        /// program configured for this machine does; the object made there is reached through remoting.
        /// </summary>
        public static T InConfiguredDomain<T>(params string[] keysAndValues) where T : MarshalByRefObject
        {
            var settings = new System.Xml.Linq.XElement("appSettings");
            for (int i = 0; i < keysAndValues.Length; i += 2)
                settings.Add(new System.Xml.Linq.XElement("add", new System.Xml.Linq.XAttribute("key", keysAndValues[i]), new System.Xml.Linq.XAttribute("value", keysAndValues[i + 1])));
            string file = Path.Combine(NewFolder(), "app.config");
            new System.Xml.Linq.XElement("configuration", settings).Save(file);
            var domain = AppDomain.CreateDomain("configured", null, new AppDomainSetup
            {
                ApplicationBase = Path.GetDirectoryName(typeof(TestFiles).Assembly.Location),
                ConfigurationFile = file
            });
            return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }
    }
}
