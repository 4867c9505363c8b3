/*
 * Checks the command-line file controller in two ways: instruction files that are merged, saved as
 * XML and parsed back, and export requests that turn a freshly created zipx into a PDF or HTML
 * file. Each test builds its own controller over the test assembly's folder and works in a new
 * temporary folder from TestFiles. The only state the tests share is the program's temporary
 * folder, which the last test deletes and expects the exports to create again.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Solmeren.Zipx;
using VELVENEX.UI.CommandLine;
using Xunit;

namespace VELVENEX.Tests
{
    /// <summary>
    /// Command-line instruction files of the editor (112): written, merged and read back; and the PDF and HTML of a
    /// zipx made in this process through the Invoker, which loads Solmeren.Zipx and VELVENEX.Export by their file names
    /// from the Legislator folder.
    /// </summary>
    public class CommandLineTests
    {
        /// <summary>
        /// The test assembly's own folder serves as each controller's Legislator folder, so the
        /// assemblies loaded by file name are those found beside the test assembly.
        /// </summary>
        private static readonly string LegislatorDirectory = Path.GetDirectoryName(typeof(CommandLineTests).Assembly.Location);

        [Fact]
        public void InstructionsAreWrittenAndReadBack()
        {
            var controller = new CommandLineFileController(LegislatorDirectory);
            string folder = TestFiles.NewFolder();
            string path = Path.Combine(folder, "polecenie.xml");
            string[] files = { Path.Combine(folder, "a.zipx"), Path.Combine(folder, "b.zipx"), Path.Combine(folder, "c.zipx") };
            // The three zipx paths are written as empty files so that each path exists on disk.
            Array.ForEach(files, f => File.WriteAllText(f, string.Empty));

            // One open instruction for a is merged with one for b and c; the read-back list must
            // be a, b, c, so the second list follows the first.
            var merged = controller.MergeCommandLineFiles(controller.OpenFile(files[0]), controller.OpenFiles(files[1], files[2]));
            controller.SaveCommandLineFile(merged, path, true);
            var read = controller.GetCommandLineFile(path);

            Assert.True(read.OpenFile);
            Assert.Equal(files, read.FilesToOpen);
            // Saved with the third argument true, the file reads back with IsClosed set; the
            // request saved below without that argument reads back as not closed.
            Assert.True(read.IsClosed);
            Assert.True(string.IsNullOrEmpty(read.ExistingFilePath));
            var request = controller.CreateRequest(files[1], files[2]);
            controller.SaveCommandLineFile(request, path);
            Assert.Equal(new[] { files[1], files[2] }, controller.GetCommandLineFile(path).FilesToPublish);
            Assert.False(controller.GetCommandLineFile(path).IsClosed);
            // The same request under a .txt extension throws a plain Exception, so only an .xml
            // path is accepted for saving.
            Assert.Throws<Exception>(() => controller.SaveCommandLineFile(request, Path.ChangeExtension(path, "txt")));
            // ChangeExtension gives polecenie.none.xml, a file that is never written, and reading
            // it yields null instead of throwing.
            Assert.Null(controller.GetCommandLineFile(Path.ChangeExtension(path, "none.xml")));
        }

        [Fact]
        public void PdfAndHtmlOfAZipxAreMadeInThisProcess()
        {
            string folder = TestFiles.NewFolder();
            string zipx = Zipx.Create(Path.Combine(folder, "uchwala.zipx"), XElement.Load(TestFiles.Data("uchwala.xml")));
            var controller = new CommandLineFileController(LegislatorDirectory);

            // Both exports take the zipx and an explicit output path, and each result reports the
            // written file in PrefferedFilePath.
            var pdf = controller.CreatePdf(zipx, Path.Combine(folder, "uchwala.pdf"), false, false);
            var html = controller.CreateHtml(zipx, Path.Combine(folder, "uchwala.html"), false, false);

            Assert.True(pdf.CreatePdf);
            Assert.Equal(2, new iTextSharp.text.pdf.PdfReader(pdf.PrefferedFilePath).NumberOfPages);
            string text = File.ReadAllText(html.PrefferedFilePath);
            // Non-ASCII letters are written as numeric character references, so ó appears as
            // &#243; and ę as &#281; in the HTML text.
            Assert.Contains("osobom ", text);
            Assert.Contains("Wz&#243;r wniosku o dotacj&#281;", text);
            // With no path and the last argument true, CreatePdf is still set, but
            // ExistingFilePath points at the zipx itself and not at a new PDF.
            var forTheEditor = controller.CreatePdf(zipx, null, false, true);
            Assert.True(forTheEditor.CreatePdf);
            Assert.Equal(zipx, forTheEditor.ExistingFilePath);
            // A zipx path that does not exist fails at once with FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => controller.CreateHtml(zipx + ".missing", null, false, false));
        }

        [Fact]
        public void PdfAndHtmlWithoutAPathAreMadeInANewTempFolder()
        {
            string zipx = Zipx.Create(Path.Combine(TestFiles.NewFolder(), "uchwala.zipx"), XElement.Load(TestFiles.Data("uchwala.xml")));
            string temp = Path.Combine(Path.GetTempPath(), "VELVENEX");
            var controller = new CommandLineFileController(LegislatorDirectory);

            // The program's folder under the system temp path is removed first, so the export has
            // to create it anew.
            if (Directory.Exists(temp)) Directory.Delete(temp, true);
            Assert.True(File.Exists(controller.CreatePdf(zipx, null, false, false).PrefferedFilePath));
            Directory.Delete(temp, true);
            // The folder is removed again before the HTML export, and a path of only whitespace is
            // handled like a missing one: a file is still written.
            Assert.True(File.Exists(controller.CreateHtml(zipx, " ", false, false).PrefferedFilePath));
        }
    }
}
