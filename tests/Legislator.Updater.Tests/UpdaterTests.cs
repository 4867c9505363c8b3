/*
 * Each test starts the installed Legislator.exe through UpdaterRun and then reads what the run
 * left on disk. That covers files in the install folder, InstallLog.xml, UpdateInfo.xml,
 * CheckUpdate.xml and Legislator.log in the configuration folder, and the process's output. A run
 * ends when the error output shows EditorMissing, and the process is then killed. Otherwise it
 * ends when the process exits by itself, and the tests that expect this check Exited. The editor's
 * link date, the packages and the update list are all written before Run, since the updater reads
 * them once it starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Legislator.Updater.Tests
{
    /// <summary>
    /// Legislator.exe run as a user runs it (UpdaterRun): the update check against the update file server's stand-in,
    /// the download, the key verifier's answer, the install into the program's folder with InstallLog.xml, and the start
    /// of the editor (the install folders here hold no VELVENEX.UI.exe that runs: LegislatorStarter then shows its own
    /// error).
    /// </summary>
    [Collection("Updater")]
    public class UpdaterTests
    {
        /// <summary>
        /// This is the error text the runs wait for. Once it appears, the process is killed rather
        /// than left waiting on its message box.
        /// </summary>
        private const string EditorMissing = "Aktualizacja programu nie powiodła się!";

        [Fact]
        public void ANewerBuildIsDownloadedCheckedInstalledAndLoggedThenTheEditorIsStarted()
        {
            // withSuite copies every built file except .pdb files into the install folder, where
            // the other tests copy only the files whose names start with Legislator.exe.
            using (var run = new UpdaterRun(withSuite: true))
            {
                // The new build lacks this file, so its absence afterwards shows that the install
                // folder was replaced rather than merged.
                File.WriteAllText(Path.Combine(run.App, "old.txt"), "the build before");
                // The package's nested Configuration folder must arrive at the same relative path
                // under the install folder.
                run.WritePackage("legislator.zip", ("Legislator.Cleaner.exe", "new build"), ("Configuration/Legislator.Data.conf", "<Register />"));
                run.WriteUpdateList("2030-01-01", "4.1.0", "legislator.zip");

                run.Run(EditorMissing);

                Assert.Contains(EditorMissing, run.Errors);
                Assert.StartsWith("None", run.Output.Trim());
                Assert.Equal("new build", File.ReadAllText(Path.Combine(run.App, "Legislator.Cleaner.exe")));
                Assert.Equal("<Register />", File.ReadAllText(Path.Combine(run.App, "Configuration", "Legislator.Data.conf")));
                Assert.False(File.Exists(Path.Combine(run.App, "old.txt")));
                Assert.False(File.Exists(Path.Combine(run.App, "Legislator.IndefiniteKeyVerifier.exe")));
                Assert.True(File.Exists(Path.Combine(run.App, "Legislator.exe")));
                // Both the configuration folder and the install folder get an install log, each
                // holding exactly one entry, for the build's number.
                foreach (string log in new[] { Path.Combine(run.ConfigDir, "InstallLog.xml"), Path.Combine(run.App, "InstallLog.xml") })
                    Assert.Equal(new[] { "4.1.0" }, XElement.Load(log).Elements("log").Select(x => x.Element("number").Value));
                Assert.Equal("4.1.0", XElement.Load(Path.Combine(run.ConfigDir, "UpdateInfo.xml")).Attribute("Version").Value);
                // The downloaded package in the configuration folder must be removed once it is
                // installed.
                Assert.False(File.Exists(Path.Combine(run.ConfigDir, "legislator_update.zip")));
            }
        }

        [Fact]
        public void WithTheServerDownTheErrorIsLoggedAndNothingIsInstalled()
        {
            using (var run = new UpdaterRun())
            {
                // Binding port 0 makes the system pick a free port. Stopping the listener straight
                // away leaves a URL on which nothing listens.
                var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                closed.Start();
                run.PointAt("http://localhost:" + ((System.Net.IPEndPoint)closed.LocalEndpoint).Port + "/update.xml");
                closed.Stop();

                run.Run(EditorMissing);

                Assert.Contains(EditorMissing, run.Errors);
                // The failed fetch of the update list is logged with its exception type, and no
                // CheckUpdate.xml is written.
                Assert.Contains("WebException", File.ReadAllText(Path.Combine(run.ConfigDir, "Legislator.log")));
                Assert.False(File.Exists(Path.Combine(run.ConfigDir, "CheckUpdate.xml")));
                Assert.False(File.Exists(Path.Combine(run.ConfigDir, "InstallLog.xml")));
            }
        }

        [Fact]
        public void ABuildNoNewerThanTheInstalledEditorIsNotDownloaded()
        {
            using (var run = new UpdaterRun())
            {
                // The editor is linked a day after the only listed build, so that build is not
                // newer and is not fetched.
                run.WriteInstalledEditor(new DateTime(2030, 1, 1));
                run.WritePackage("legislator.zip", ("Legislator.Cleaner.exe", "new build"));
                run.WriteUpdateList("2029-12-31", "4.1.0", "legislator.zip");

                // With no until text, the run waits for the process to exit by itself, up to the
                // run's deadline, and Exited records which of the two happened.
                run.Run();

                Assert.True(run.Exited);
                // CheckUpdate.xml is written even when the check finds nothing to download.
                Assert.True(File.Exists(Path.Combine(run.ConfigDir, "CheckUpdate.xml")));
                Assert.False(File.Exists(Path.Combine(run.App, "Legislator.Cleaner.exe")));
                Assert.False(File.Exists(Path.Combine(run.ConfigDir, "UpdateInfo.xml")));
                Assert.False(File.Exists(Path.Combine(run.ConfigDir, "InstallLog.xml")));
            }
        }

        [Fact]
        public void APatchOfTheInstalledBuildIsInstalledOnceIntoItsTargetAndLoggedUnderTheBuild()
        {
            using (var run = new UpdaterRun())
            {
                run.WriteInstalledEditor(new DateTime(2030, 1, 1));
                // An install log that already lists the build marks it as installed, so only its
                // patch is still due.
                File.WriteAllText(Path.Combine(run.ConfigDir, "InstallLog.xml"), "<versions><log><target>ApplicationDir</target><date>2029-12-31</date><number>4.1.0</number><url>" + run.Url + "legislator.zip</url></log></versions>");
                run.WritePackage("patch1.zip", ("Legislator.Data.conf", "<Register Patch=\"1\" />"));
                // The ConfigurationDir target puts the patch's files under the install folder's
                // Configuration subfolder, as the path checked after the run shows.
                run.WriteUpdateList("2029-12-31", "4.1.0", "legislator.zip", run.Patch("2030-02-01", "1", "patch1.zip", "ConfigurationDir"));

                run.Run();

                string installed = Path.Combine(run.App, "Configuration", "Legislator.Data.conf");
                Assert.Equal("<Register Patch=\"1\" />", File.ReadAllText(installed));
                var build = XElement.Load(Path.Combine(run.ConfigDir, "InstallLog.xml")).Element("log");
                // The patch's log entry is nested under the build's own entry, inside a patches
                // element.
                Assert.Equal(new[] { "1" }, build.Element("patches").Elements("log").Select(x => x.Element("number").Value));
                Assert.Equal("true", XElement.Load(Path.Combine(run.ConfigDir, "UpdateInfo.xml")).Attribute("IsPatch").Value);

                // With the patched file deleted, a second run that does not bring it back shows
                // that a logged patch is not installed again.
                File.Delete(installed);
                run.Run();

                Assert.False(File.Exists(installed));
            }
        }

        [Fact]
        public void APatchThatFailsToDownloadIsReportedOnceAndStopsTheChainAndTheUpdaterEnds()
        {
            using (var run = new UpdaterRun())
            {
                run.WriteInstalledEditor(new DateTime(2030, 1, 1));
                run.WritePackage("patch2.zip", ("Legislator.Data.conf", "<Register Patch=\"2\" />"));
                // The first patch names a package that was never written, so the server answers
                // 404. The second patch exists, but it must not be installed once the first one
                // fails.
                run.WriteUpdateList("2029-12-31", "4.1.0", "legislator.zip", run.Patch("2030-02-01", "1", "missing.zip", "ConfigurationDir"), run.Patch("2030-03-01", "2", "patch2.zip", "ConfigurationDir"));

                // When the 404 text appears, Enter is pressed on the updater's windows, as a user
                // closes its message box. The run then waits for the process to exit.
                run.Dismiss = "(404)";
                run.Run();

                Assert.True(run.Exited);
                // Exactly one error line may carry the 404, which proves the failure is reported
                // once and not again for later patches.
                Assert.Single(run.Errors.Split('\n').Where(x => x.Contains("(404)")));
                Assert.False(File.Exists(Path.Combine(run.App, "Configuration", "Legislator.Data.conf")));
                Assert.False(File.Exists(Path.Combine(run.ConfigDir, "InstallLog.xml")));
            }
        }

        [Fact]
        public void APackageGivenIsInstalledWithoutTheDateCheckAndADocumentGivenSkipsTheCheck()
        {
            using (var run = new UpdaterRun())
            {
                run.WriteInstalledEditor(new DateTime(2030, 1, 1));
                // The listed build is older than the editor, so only the package given on the
                // command line can install anything here.
                run.WriteUpdateList("2020-01-01", "3.0.0", "legislator.zip");
                run.WritePackage("legislator.zip", ("Legislator.Cleaner.exe", "given build"));
                string package = Path.Combine(run.Updates, "legislator.zip");

                // The package path is the program's argument, so it is installed whatever the
                // list's dates say.
                run.Run(null, package);

                Assert.Equal("given build", File.ReadAllText(Path.Combine(run.App, "Legislator.Cleaner.exe")));
                Assert.False(File.Exists(package));
                Assert.False(File.Exists(Path.Combine(run.ConfigDir, "InstallLog.xml")));

                // Deleted first, so that its absence after the second run proves the check was
                // skipped.
                File.Delete(Path.Combine(run.ConfigDir, "CheckUpdate.xml"));
                // A .zipx path given as the argument is taken as a document, not as a package.
                string document = Path.Combine(run.Temp, "akt.zipx");
                File.WriteAllText(document, "zipx");
                run.Run(null, document);

                Assert.True(run.Exited);
                Assert.False(File.Exists(Path.Combine(run.ConfigDir, "CheckUpdate.xml")));
            }
        }
    }
}
