/*
 * Runs the Legislator.Cleaner program in two ways. First, its entry point is called in this
 * process with a folder argument. Second, it runs as a separate mono process with no argument,
 * with TMPDIR pointed at a scratch folder so the real temporary folder used by other tests is left
 * alone.
 */
using System.IO;
using System.Reflection;
using Xunit;

namespace Legislator.Tests
{
    public class CleanerTests
    {
        [Fact]
        public void CleanerRemovesTheFolderItIsGiven()
        {
            var folder = Path.Combine(Path.GetTempPath(), "CleanerTest" + Path.GetRandomFileName());
            // Files at two depths check that the folder is removed with all its contents.
            Directory.CreateDirectory(Path.Combine(folder, "sub", "deeper"));
            File.WriteAllText(Path.Combine(folder, "top.txt"), "x");
            File.WriteAllText(Path.Combine(folder, "sub", "deeper", "inner.txt"), "y");

            // Main is static, so it is invoked with a null target, and its string[] argument is
            // wrapped in the object[] of parameters.
            var main = Assembly.Load("Legislator.Cleaner").EntryPoint;
            main.Invoke(null, new object[] { new[] { folder } });

            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void CleanerWithoutArgumentClearsTheLegislatorFolderUnderTheTempFolder()
        {
            // A process of its own whose temp folder is the test's, since other tests keep their packages in the real one.
            var temp = Path.Combine(Path.GetTempPath(), "CleanerTemp" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(temp, "Legislator", "pakiet"));
            File.WriteAllText(Path.Combine(temp, "Legislator", "pakiet", "akt.xml"), "x");
            // The assembly path is quoted so a path with spaces stays one argument.
            var start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Assembly.Load("Legislator.Cleaner").Location + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["TMPDIR"] = temp;
            // The wait is 60000 ms, one minute. WaitForExit returns false if the process is still
            // running then.
            using (var cleaner = System.Diagnostics.Process.Start(start))
                Assert.True(cleaner.WaitForExit(60000));

            Assert.False(Directory.Exists(Path.Combine(temp, "Legislator")));
            // Directory.Delete without recursion throws unless the Cleaner left the scratch folder
            // empty.
            Directory.Delete(temp);
        }
    }
}
