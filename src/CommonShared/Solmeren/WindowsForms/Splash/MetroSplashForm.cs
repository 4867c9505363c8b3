/*
 * Public entry point for the startup splash. It forwards calls to ApplicationStartsFormController
 * unless WaitForm.IsDisabled reported the splash as disabled. The disabled flag is read only in
 * Initialize, so Initialize must run first; before that the flag is false and calls go through.
 * When disabled, ShowApplicationType still returns composed text by calling the form's static
 * formatter directly.
 */
using Solmeren.WindowsForms.Splash.Common;
using Solmeren.WindowsForms.Splash.Forms;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Solmeren.WindowsForms.Splash
{
    public static class MetroSplashForm
    {
        private static bool SplashDisabled = false;

        /// <summary>
        /// Win32 call used by Activate to bring the splash window to the front.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        public static void Initialize()
        {
            Initialize(MetroSplashTheme.Dark);
        }

        public static void Initialize(MetroSplashTheme theme)
        {
            Initialize(theme, LogoColorType.Orginal);
        }

        public static void Initialize(MetroSplashTheme theme, LogoColorType logoColor)
        {
            // The cached flag is checked by each forwarding method except SetIcon and
            // GetAnimatedLoader.
            SplashDisabled = WaitForm.IsDisabled();

            if (!SplashDisabled)
            {
                Solmeren.WindowsForms.Splash.ApplicationStartsFormController.SetTheme(theme);
                // The logo is set with no custom icon, which replaces any icon given earlier
                // through SetIcon with null.
                Solmeren.WindowsForms.Splash.ApplicationStartsFormController.SetProgramLogo(logoColor);
            }
        }

        public static void SetTheme(MetroSplashTheme theme)
        {
            if (!SplashDisabled)
                Solmeren.WindowsForms.Splash.ApplicationStartsFormController.SetTheme(theme);
        }

        public static void Show(string message)
        {
            if (!SplashDisabled)
                Solmeren.WindowsForms.Splash.ApplicationStartsFormController.SetMessageText(message);
        }

        public static void ShowProgress(string message, int position)
        {
            if (!SplashDisabled)
            {
                // The message is stored before the progress value. Both calls go through Show, so
                // the running worker picks up both on its next pass.
                Solmeren.WindowsForms.Splash.ApplicationStartsFormController.SetMessageText(message);
                Solmeren.WindowsForms.Splash.ApplicationStartsFormController.ShowProgress(position);
            }
        }

        public static void ShowProgress(int position)
        {
            if (!SplashDisabled)
                Solmeren.WindowsForms.Splash.ApplicationStartsFormController.ShowProgress(position);
        }

        public static void SetIcon(LogoColorType logoColor = LogoColorType.Orginal, Icon icon = null)
        {
            Solmeren.WindowsForms.Splash.ApplicationStartsFormController.SetProgramLogo(logoColor, icon);
        }

        public static string ShowApplicationType(string text, bool addYear = true, bool addVersionInfo = false)
        {
            if (!SplashDisabled)
            {
                ApplicationStartsFormController.SetProgramVersion(text, addYear, addVersionInfo);

                // This value is filled in by the worker loop. A call made before the window has
                // refreshed returns the previously composed text, or null the first time.
                return ApplicationStartsFormController.ApplicationFullType;
            }

            return ApplicationStartsForm.GetApplicationTypeText(text, addYear, addVersionInfo);
        }

        public static void Hide()
        {
            if (!SplashDisabled)
                Solmeren.WindowsForms.Splash.ApplicationStartsFormController.Hide();
        }

        public static Image GetAnimatedLoader()
        {
            return Solmeren.WindowsForms.Splash.Properties.Resources.animated_loader;
        }

        public static void Activate()
        {
            if (!SplashDisabled)
            {
                // Handle stays IntPtr.Zero until something assigns it, and a zero handle is
                // skipped.
                if (ApplicationStartsFormController.Handle != IntPtr.Zero)
                    SetForegroundWindow(ApplicationStartsFormController.Handle);
            }
        }
    }
}
