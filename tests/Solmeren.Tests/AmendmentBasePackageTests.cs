/*
 * Each test works in new random folders under the temp path and checks the package through
 * AmendmentBasePackage, whether the zip was built by that class or written directly with
 * Ionic.Zip. Building goes through AddRootFiles and AddFolderFiles before Create; reading opens an
 * existing zip by path, where GetFile finds a root entry and Extract copies one named part into a
 * target folder and reports through Success. Extraction drops the part's own folder name, so the
 * part's files land straight in the target.
 */
using System.IO;
using System.Linq;
using DALDADOR.Common;
using Xunit;

namespace Solmeren.Tests
{
    /// <summary>
    /// 054's package of an amendment base (a zip of root files and named parts): made, read back, and a part
    /// extracted; an entry whose name leaves the target folder is refused.
    /// </summary>
    public class AmendmentBasePackageTests
    {
        private static string NewFolder()
        {
            // GetRandomFileName gives each call its own folder, so no two tests collide on a path.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "DaldadorTests", Path.GetRandomFileName())).FullName;
        }

        /// <summary>
        /// Writes the text and returns the full path, so the call can be passed straight to the
        /// package's add methods.
        /// </summary>
        private static string File(string folder, string name, string text)
        {
            string path = Path.Combine(folder, name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void APartOfTheMadePackageIsExtractedAlone()
        {
            string source = NewFolder();
            string package = Path.Combine(NewFolder(), "baza.zip");
            using (var made = new AmendmentBasePackage())
            {
                made.AddRootFiles(File(source, "akt.xml", "<akt/>"));
                made.AddFolderFiles("zmiana1", File(source, "tekst.xml", "<zmiana/>"), File(source, "uzasadnienie.txt", "Uzasadnienie"));
                Assert.True(made.Create(package).Success);
            }

            string target = NewFolder();
            using (var read = new AmendmentBasePackage(package))
            {
                Assert.NotNull(read.GetFile("akt.xml"));
                Assert.True(read.Extract(target, "zmiana1").Success);
            }
            // Only the two files of zmiana1 arrive, not akt.xml from the root, and they sit
            // directly in the target with no zmiana1 folder.
            Assert.Equal(new[] { "tekst.xml", "uzasadnienie.txt" }, Directory.GetFiles(target).OrderBy(x => x).Select(Path.GetFileName));
            Assert.Equal("<zmiana/>", System.IO.File.ReadAllText(Path.Combine(target, "tekst.xml")));
        }

        [Fact]
        public void APartWithAFolderEntryAndASubfolderIsExtractedWhole()
        {
            string package = Path.Combine(NewFolder(), "baza.zip");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                // An explicit directory entry and a nested folder; Extract must pass over the
                // directory entry and recreate rysunki under the target.
                zip.AddDirectoryByName("zmiana1");
                zip.AddEntry("zmiana1/tekst.xml", "<zmiana/>");
                zip.AddEntry("zmiana1/rysunki/mapa.txt", "Mapa");
                zip.Save(package);
            }

            string target = NewFolder();
            using (var read = new AmendmentBasePackage(package))
            {
                Assert.True(read.Extract(target, "zmiana1").Success);
            }
            Assert.Equal("<zmiana/>", System.IO.File.ReadAllText(Path.Combine(target, "tekst.xml")));
            Assert.Equal("Mapa", System.IO.File.ReadAllText(Path.Combine(target, "rysunki", "mapa.txt")));
        }

        [Fact]
        public void AnEntryLeavingTheTargetFolderIsRefused()
        {
            string package = Path.Combine(NewFolder(), "baza.zip");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                // The entry name starts inside zmiana1, but its two '..' steps resolve outside the
                // target, so Extract must report failure.
                zip.AddEntry("zmiana1/../../poza.txt", "x");
                zip.Save(package);
            }

            string target = NewFolder();
            using (var read = new AmendmentBasePackage(package))
            {
                Assert.False(read.Extract(target, "zmiana1").Success);
            }
        }
    }
}
