/*
 * Checks LegislatorRequiredUpdateController against an update list and an installed editor's link
 * date, both written through UpdaterRun. The controller finds the install through a
 * Legislator.Data.conf under the XDG data home. The test therefore points XDG_DATA_HOME at the
 * run's own folder and sets it back afterwards.
 */
using System;
using System.IO;
using Legislator.Updater.Common;
using Xunit;

namespace Legislator.Updater.Tests
{
    /// <summary>
    /// 028, the Word add-in's check: the update list named by the program's Legislator.exe.config (found through the
    /// configuration's ApplicationPath) against the installed editor's build date, patches included.
    /// </summary>
    [Collection("Updater")]
    public class RequiredUpdateTests
    {
        [Fact]
        public void APatchNewerThanTheInstalledEditorRequiresAnUpdateThoughTheBuildIsOlder()
        {
            // Kept so that the finally block restores this process-wide variable even when an
            // assertion fails.
            string previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            using (var run = new UpdaterRun())
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", run.DataHome);
                try
                {
                    File.WriteAllText(Path.Combine(run.ConfigDir, "Legislator.Data.conf"), "<Register ApplicationPath=\"" + run.App + "\" />");
                    run.WriteInstalledEditor(new DateTime(2030, 1, 1));
                    var controller = new LegislatorRequiredUpdateController();

                    run.WriteUpdateList("2029-12-31", "4.1.0", "legislator.zip");
                    Assert.False(controller.ApplicationRequiredAnUpdate());

                    // The build is still a day older than the editor, but its patch is a month
                    // newer, so an update is now required. The same controller answers differently
                    // once the list changes, so it keeps no answer from the first list.
                    run.WriteUpdateList("2029-12-31", "4.1.0", "legislator.zip", run.Patch("2030-02-01", "1", "patch1.zip", "ApplicationDir"));
                    Assert.True(controller.ApplicationRequiredAnUpdate());
                    Assert.Equal(Path.Combine(run.App, "Legislator.exe"), controller.GetLegislatorApplicationFileName());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("XDG_DATA_HOME", previous);
                }
            }
        }
    }
}
