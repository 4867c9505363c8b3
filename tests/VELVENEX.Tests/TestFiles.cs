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
