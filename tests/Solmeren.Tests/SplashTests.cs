using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Solmeren.WindowsForms.Splash;
using Solmeren.WindowsForms.Splash.Common;
using Xunit;

namespace Solmeren.Tests
{
    [Collection("Windows")]
    public class SplashTests
    {
        public SplashTests()
        {
            // Whether the windows are turned off is read from the Legislator configuration under
            // LocalApplicationData: a folder of the tests' own (on Mono XDG_DATA_HOME), not the user's.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "splash-tests-" + Guid.NewGuid().ToString("N")));
        }

        private static bool WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddMinutes(1);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

        private static bool IsOpen(string formType)
        {
            // The window's own thread opens and closes it meanwhile: the list is read again when it changed under us.
            while (true)
                try { return Application.OpenForms.Cast<Form>().ToList().Any(f => f.GetType().Name == formType && f.Visible); }
                catch (InvalidOperationException) { }
        }

        [Fact]
        public void SplashScreenOpensShowsTheMessageAndCloses()
        {
            MetroSplashForm.Initialize(MetroSplashTheme.Blue, LogoColorType.GrayScale);
            MetroSplashForm.ShowProgress("Ładowanie konfiguracji", 40);

            Assert.True(WaitFor(() => IsOpen("ApplicationStartsForm")), "splash open");
            Assert.True(WaitFor(() => MetroSplashForm.ShowApplicationType("Legislator", false) == "Legislator"), "type shown");

            MetroSplashForm.Hide();
            Assert.True(WaitFor(() => !IsOpen("ApplicationStartsForm")), "splash closed");
        }

        [Fact]
        public void WaitFormAndProgressFormOpenAndClose()
        {
            WaitForm.Show("Legislator", "Proszę czekać", WaitFormPosition.RightBottom);
            Assert.True(WaitFor(() => IsOpen("ProgressForm")));
            Assert.True(WaitForm.IsVisible());

            WaitForm.SetProgress(3, 4);
            WaitForm.Hide();
            Assert.True(WaitFor(() => !IsOpen("ProgressForm")));
            Assert.False(WaitForm.IsVisible());
        }
    }
}
