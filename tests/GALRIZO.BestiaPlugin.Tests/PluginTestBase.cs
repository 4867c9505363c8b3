using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Linq;
using System.Xml.Linq;
using Ionic.Zip;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using VELVENEX.UI;
using VELVENEX.UI.Forms;

// One editor and one plug-in in the process (Plugin.ThisPlugin, LegislatorApiController.Singleton), as in the editor:
// the tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// The plug-in as the editor (VELVENEX.UI) has it: the editor's main window in the process with a new act of a
    /// commune's council open, its API (LegislatorApiController.Singleton) found by the plug-in, the plug-in made by it,
    /// Polish number formats. LocalApplicationData (XDG_DATA_HOME, the configuration) and the temp folder are the
    /// test's own.
    /// </summary>
    public abstract class PluginTestBase : IDisposable
    {
        private readonly string[] m_Variables = { "XDG_DATA_HOME", "TMPDIR" };
        private readonly string[] m_Previous;
        private readonly MainForm m_Form;

        protected PluginTestBase()
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl-PL");
            m_Previous = m_Variables.Select(Environment.GetEnvironmentVariable).ToArray();
            Folder = Path.Combine(Path.GetTempPath(), "bestia-tests", Guid.NewGuid().ToString("N"));
            foreach (string name in m_Variables)
            {
                Directory.CreateDirectory(Path.Combine(Folder, name));
                Environment.SetEnvironmentVariable(name, Path.Combine(Folder, name));
            }
            Program.RegisterControllers();
            var configuration = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            configuration.LoadConfigFile(Path.Combine(Folder, "XDG_DATA_HOME", "Legislator", ConfigFile.DEFAULT_FILE_NAME), true);
            configuration.ConfigFile.Institutions.Add(new InstitutionData { Name = "Urząd Gminy Przykładowo", TaxId = "1234567890", IsMain = true });
            configuration.ConfigFile.LegislativeBodies.Add(new LegislativeBodyData { NameNominative = "Rada Gminy Przykładowo", NameGenitive = "Rady Gminy Przykładowo", IsDefault = true });
            configuration.ConfigFile.LegislativeBodies.Add(new LegislativeBodyData { NameNominative = "Wójt Gminy Przykładowo", NameGenitive = "Wójta Gminy Przykładowo" });

            m_Form = new MainForm();
            m_Form.Show();
            string act = Path.Combine(Folder, "uchwala.zipx");
            Editor.CreateDocument(act, "uchwala", Editor.GetAuthors().First(), "XX/1/2026", new DateTime(2026, 1, 20), "w sprawie zmian w budżecie");
            Editor.LoadZipxFile(act);
            Plugin = new Plugin();
        }

        protected LegislatorApiController Editor => LegislatorApiController.Singleton;

        protected string Folder { get; }

        protected Plugin Plugin { get; }

        /// <summary>
        /// The text of the document in the editor's active window.
        /// </summary>
        protected string DocumentText => m_Form.ActiveEditor.Editor.Text.Replace((char)160, (char)32);

        /// <summary>
        /// The folder of the tests' assembly (the test host runs from its own).
        /// </summary>
        protected static string TestFolder => Path.GetDirectoryName(typeof(PluginTestBase).Assembly.Location);

        protected static string Data(string name) => Path.Combine(TestFolder, "Data", name);

        /// <summary>
        /// Names of the files in a package.
        /// </summary>
        protected static List<string> Entries(string zipxFilePath)
        {
            using (var zip = ZipFile.Read(zipxFilePath))
            {
                return zip.Entries.Select(e => e.FileName).ToList();
            }
        }

        /// <summary>
        /// The package's parts list (Properties\internal.xml) as the editor reads it.
        /// </summary>
        protected Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelations Parts(string zipxFilePath) =>
            new Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelations(XElement.Load(new MemoryStream(Editor.GetFile(zipxFilePath, @"Properties\internal.xml"))));

        /// <summary>
        /// The text of XML or HTML content, its pieces apart.
        /// </summary>
        protected static string Text(string content)
        {
            var root = XElement.Parse("<r>" + System.Text.RegularExpressions.Regex.Replace(content.TrimStart('\uFEFF'), @"<\?xml[^>]*\?>", string.Empty) + "</r>");
            return string.Join("|", root.DescendantNodes().OfType<XText>().Select(t => t.Value.Replace((char)160, (char)32).Trim()).Where(t => t.Length > 0));
        }

        public virtual void Dispose()
        {
            m_Form.Dispose();
            for (int i = 0; i < m_Variables.Length; i++)
            {
                Environment.SetEnvironmentVariable(m_Variables[i], m_Previous[i]);
            }
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
