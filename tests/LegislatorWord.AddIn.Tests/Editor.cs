using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Xunit;

namespace WordAddInTests
{
    [CollectionDefinition("Editor", DisableParallelization = true)]
    public class EditorCollection : ICollectionFixture<Editor> { }

    /// <summary>
    /// Word with the editor installed: WordHost.exe run as its own program with the add-in, in a LocalApplicationData
    /// (on Mono XDG_DATA_HOME) and TEMP of the test's, where the editor's configuration (a main institution and the
    /// council that passes resolutions) names the folder of VELVENEX.UI.exe as its ApplicationPath. The add-in reaches
    /// the editor there through 011's ControllerFactory. Each act is the Word document of a package the editor made.
    /// </summary>
    public sealed class Editor : IDisposable
    {
        public readonly string Folder;
        private readonly string data;

        public Editor()
        {
            Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            data = Path.Combine(Folder, "data");
            Directory.CreateDirectory(Path.Combine(Folder, "tmp"));
            VELVENEX.UI.Program.RegisterControllers();
            var controller = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            string path = Path.Combine(data, "Legislator", ConfigFile.DEFAULT_FILE_NAME);
            controller.LoadConfigFile(path, true);
            var config = controller.ConfigFile;
            config.Institutions.Add(new InstitutionData { Name = "Urząd Miasta Przykładowo", TaxId = "5250008198", IsMain = true });
            var council = new LegislativeBodyData { NameNominative = "Rada Miasta Przykładowo", NameGenitive = "Rady Miasta Przykładowo", IsDefault = true, IsBelongToUs = true };
            council.LegalActTypes.Add(new ItemData(new XElement("Item", "uchwala")));
            config.LegislativeBodies.Add(council);
            config.EditorSettings.UserName = "Jan Kowalski";
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            controller.SaveAs(path);
            var xml = XElement.Load(path);
            xml.SetAttributeValue("ApplicationPath", Bin);
            xml.Save(path);
        }

        /// <summary>The test's folder, where VELVENEX.UI.exe, WordHost.exe and the add-in stand.</summary>
        public static string Bin => Path.GetDirectoryName(typeof(Editor).Assembly.Location);

        /// <summary>A package of the editor (a resolution of the council) and its Word document with the paragraphs; the document's path.</summary>
        public string NewAct(params string[] paragraphs)
        {
            string docx = Act.Write(Folder, paragraphs);
            var api = VELVENEX.UI.LegislatorApiController.Singleton;
            api.CreateDocument(Path.ChangeExtension(docx, ".zipx"), "uchwala", api.GetAuthors().First(x => x.IsDefault), "XII/12/2024", new DateTime(2024, 3, 5), "w sprawie ochrony zieleni");
            return docx;
        }

        /// <summary>Runs WordHost.exe with the add-in and the arguments (steps, answers, files) on the document.</summary>
        public Run Word(string docx, params string[] arguments)
        {
            var start = new ProcessStartInfo("mono", string.Join(" ", new[] { Path.Combine(Bin, "WordHost.exe"), "--addin", Path.Combine(Bin, "LegislatorWord.AddIn.dll"), "--open", docx }
                .Concat(arguments).Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")))
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Folder
            };
            start.EnvironmentVariables["XDG_DATA_HOME"] = data;
            start.EnvironmentVariables["TMPDIR"] = Path.Combine(Folder, "tmp");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(180000))
                {
                    process.Kill();
                    throw new TimeoutException("WordHost nie skończył: " + output.Result);
                }
                return new Run(process.ExitCode, output.Result, error.Result);
            }
        }

        /// <summary>The files of the test's folder (its temp folder too) that match the pattern.</summary>
        public string[] Files(string pattern) => Directory.GetFiles(Folder, pattern, SearchOption.AllDirectories);

        /// <summary>The add-in's log of the document (its errors).</summary>
        public string Log(string docx)
        {
            string log = Path.Combine(data, "Legislator", "LegislatorWord", "Logs", Path.GetFileName(docx) + ".log");
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        /// <summary>The editor's recent files (Legislator.Mru.xml beside its configuration).</summary>
        public string[] RecentFiles()
        {
            string mru = Path.Combine(data, "Legislator", "Legislator.Mru.xml");
            return File.Exists(mru) ? XElement.Load(mru).Elements().Select(e => (string)e.Attribute("FilePath")).ToArray() : new string[0];
        }

        /// <summary>The files of the package: their paths in it.</summary>
        public static string[] PackageFiles(string docx)
        {
            using (var zip = System.IO.Compression.ZipFile.OpenRead(Path.ChangeExtension(docx, ".zipx")))
                return zip.Entries.Select(e => e.FullName).ToArray();
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>What a run of WordHost printed: the dialogs that opened (caption: text) and the rest.</summary>
    public sealed class Run
    {
        public Run(int exitCode, string output, string error)
        {
            ExitCode = exitCode;
            Output = output;
            Error = error;
        }

        public int ExitCode { get; }
        public string Output { get; }
        public string Error { get; }
        public IEnumerable<string> Dialogs => Lines("okno: ");
        public IEnumerable<string> Paragraphs => Lines("akapit: ");
        private IEnumerable<string> Lines(string prefix) => Output.Split('\n').Where(l => l.StartsWith(prefix)).Select(l => l.Substring(prefix.Length).TrimEnd('\r'));
        public override string ToString() => "kod " + ExitCode + "\n" + Output + "\n" + Error;
    }
}
