using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Solmeren.StandIns.Ezd;
using Solmeren.StandIns.Zsi;
using Xunit;

namespace VELVENEX.UI.Tests
{
    /// <summary>
    /// An editor's surroundings of its own for each test: LocalApplicationData (on Mono XDG_DATA_HOME) and the temp
    /// folder in a fresh folder; a configuration with a main institution and two issuing bodies whose ApplicationPath is
    /// the folder of the editor under test; the ZSI and ezd stand-ins. The tests run one at a time.
    /// </summary>
    [CollectionDefinition("Editor", DisableParallelization = true)]
    public class EditorCollection { }

    public abstract class EditorTest : IDisposable
    {
        private readonly string[] m_Variables = { "XDG_DATA_HOME", "TMPDIR" };
        private readonly string[] m_Previous;

        /// <summary>
        /// The editor's spell checker is one for the process: it lays out its dictionary in the LocalApplicationData of its
        /// first use, a folder of the run's own that outlives each test's.
        /// </summary>
        static EditorTest()
        {
            string previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "VelvenexUITests", "SpellCheck"));
            Legislator.SpellCheck.SpellCheckerController.Singleton.Dummy();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", previous);
        }

        protected EditorTest()
        {
            m_Previous = m_Variables.Select(Environment.GetEnvironmentVariable).ToArray();
            Root = Path.Combine(Path.GetTempPath(), "VelvenexUITests", Path.GetRandomFileName());
            foreach (string name in m_Variables)
            {
                Directory.CreateDirectory(Path.Combine(Root, name));
                Environment.SetEnvironmentVariable(name, Path.Combine(Root, name));
            }

            VELVENEX.UI.Program.RegisterControllers();
            ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            ConfigFileController.LoadConfigFile(ConfigFilePath, true);
            var config = ConfigFileController.ConfigFile;
            config.Institutions.Add(new InstitutionData { Name = "Urząd Miasta Przykładowo", TaxId = "5250008198", IsMain = true });
            config.LegislativeBodies.Add(Body("Rada Miasta Przykładowo", "Rady Miasta Przykładowo", true, "uchwala", "obwieszczenie"));
            config.LegislativeBodies.Add(Body("Prezydent Miasta Przykładowo", "Prezydenta Miasta Przykładowo", false, "zarzadzenie"));
            config.EditorSettings.UserName = "Jan Kowalski";
            SaveConfig();

            Zsi = new ZsiServer(0, Path.Combine(Root, "zsi"));
            Ezd = new EzdServer(0, Path.Combine(Root, "ezd"));
        }

        private static readonly Lazy<System.Security.Cryptography.X509Certificates.X509Certificate2> SignerCertificate =
            new Lazy<System.Security.Cryptography.X509Certificates.X509Certificate2>(Signer.Install);

        /// <summary>
        /// Simple signing with the signer's certificate (installed once in the run): XAdES-BES, the hash of the
        /// certificate, proof of approval; unqualified certificates allowed.
        /// </summary>
        protected void UseSimpleSigning()
        {
            var signing = ConfigFileController.ConfigFile.Administrative;
            signing.UseUnqualifiedCertificates = true;
            signing.SimpleSigning.UseSimpleSigning = true;
            signing.SimpleSigning.SimpleSigningCertificate = SignerCertificate.Value.SerialNumber;
            signing.SimpleSigning.SimpleSigningXadesType = 1;
            signing.SimpleSigning.SimpleSigningHashType = 2;
            signing.SimpleSigning.SimpleSigningCommitmentType = 5;
            SaveConfig();
        }

        private static LegislativeBodyData Body(string nominative, string genitive, bool isDefault, params string[] types)
        {
            var body = new LegislativeBodyData { NameNominative = nominative, NameGenitive = genitive, IsDefault = isDefault, IsBelongToUs = true };
            body.LegalActTypes.AddRange(types.Select(x => new ItemData(new XElement("Item", x))));
            return body;
        }

        protected string Root { get; }

        protected string EditorDirectory => Path.GetDirectoryName(typeof(LegislatorApiController).Assembly.Location);

        protected string ConfigFilePath => Path.Combine(Root, "XDG_DATA_HOME", "Legislator", ConfigFile.DEFAULT_FILE_NAME);

        protected IConfigFileControllerSingleton ConfigFileController { get; }

        protected ZsiServer Zsi { get; }

        protected EzdServer Ezd { get; }

        /// <summary>
        /// Saves the configuration with the editor's folder as its ApplicationPath, as the editor's own save writes it.
        /// </summary>
        protected void SaveConfig()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
            ConfigFileController.SaveAs(ConfigFilePath);
            var xml = XElement.Load(ConfigFilePath);
            xml.SetAttributeValue("ApplicationPath", EditorDirectory);
            xml.Save(ConfigFilePath);
        }

        /// <summary>
        /// A new act of the default body in a package of the test's folder.
        /// </summary>
        protected string CreateAct(string name = "uchwala.zipx", string title = "w sprawie budżetu miasta")
        {
            string path = Path.Combine(Root, name);
            var api = LegislatorApiController.Singleton;
            api.CreateDocument(path, "uchwala", api.GetAuthors().First(x => x.IsDefault), "XII/12/2024", new DateTime(2024, 3, 5), title);
            return path;
        }

        /// <summary>
        /// Runs a program of the editor's folder under Mono in the test's surroundings.
        /// </summary>
        protected Process StartProgram(string fileName, string arguments = "")
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(EditorDirectory, fileName) + "\" " + arguments)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            foreach (string name in m_Variables)
            {
                start.EnvironmentVariables[name] = Environment.GetEnvironmentVariable(name);
            }
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        /// <summary>
        /// The command lines of the processes started from the test's folder or on its files (read from /proc); they
        /// are ended.
        /// </summary>
        protected string[] EndProcessesOnTestFiles()
        {
            var found = new System.Collections.Generic.List<string>();
            foreach (string dir in Directory.GetDirectories("/proc").Where(x => Path.GetFileName(x).All(char.IsDigit)))
            {
                try
                {
                    string commandLine = File.ReadAllText(Path.Combine(dir, "cmdline")).Replace('\0', ' ');
                    if (commandLine.Contains(Root) && int.Parse(Path.GetFileName(dir)) != Process.GetCurrentProcess().Id)
                    {
                        found.Add(commandLine);
                        Process.GetProcessById(int.Parse(Path.GetFileName(dir))).Kill();
                    }
                }
                catch (Exception) { }
            }
            return found.ToArray();
        }

        public virtual void Dispose()
        {
            EndProcessesOnTestFiles();
            Zsi.Dispose();
            Ezd.Dispose();
            for (int i = 0; i < m_Variables.Length; i++)
            {
                Environment.SetEnvironmentVariable(m_Variables[i], m_Previous[i]);
            }
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
