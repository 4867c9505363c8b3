/*
 * Writes the embedded icon resource to the temp folder as Legislator.ico, loads it with the Win32
 * LoadImage call, and sends WM_SETICON for both icon sizes to the main window of each running
 * winword process and to that window's owner. Execute is the public entry point. It returns true
 * as soon as one process has received a loaded icon. It returns false when there is no such
 * process, every load returns a zero handle, or any exception is thrown.
 */
using Legislator.Extensions;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InitControllers
{
    public class ApplicationIconController : IDisposable
    {
        /// <summary>
        /// These are user32 message, flag and command values for SendMessage, LoadImage and
        /// GetWindow, so they must keep their Win32 values.
        /// </summary>
        const int WM_SETICON = 0x0080;
        const int ICON_SMALL = 0;
        const int ICON_BIG = 1;
        const int IMAGE_ICON = 1;
        const int LR_DEFAULTSIZE = 0x0040;
        const int LR_LOADFROMFILE = 0x00000010;
        const int GW_OWNER = 4;

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LoadImage(IntPtr hinst, string lpszName, uint uType, int cxDesired, int cyDesired, uint fuLoad);

        [DllImport("user32.dll")]
        private static extern int SendMessage(System.IntPtr hwnd, int message, int wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        static extern IntPtr GetWindow(IntPtr hwnd, int uCmd);

        public void Dispose()
        {
        }
        public bool Execute()
        {
            return SetLegislatorMagicIcon();
        }

      
        private bool SetLegislatorMagicIcon()
        {
            try
            {
                foreach (Process process in Process.GetProcessesByName("winword"))
                {
                    IntPtr wordWindow = process.MainWindowHandle;

                    // The file is written only when it is missing, so an existing Legislator.ico
                    // in the temp folder is reused as is.
                    string path = Path.Combine(Path.GetTempPath(), "Legislator.ico");
                    if (!File.Exists(path))
                    {
                        using (FileStream fileStream = new FileStream(path, FileMode.Create))
                        {
                            Legislator.Magic.Document.Model.LayoutAPI.Properties.Resources.Legislator.Save(fileStream);
                        }
                    }

                    // LR_LOADFROMFILE makes path a file name instead of a resource name; width and
                    // height of 0 with LR_DEFAULTSIZE ask for the system default size. A zero
                    // handle means the load failed.
                    IntPtr hIcon = LoadImage(IntPtr.Zero, path, IMAGE_ICON, 0, 0,
                        LR_LOADFROMFILE | LR_DEFAULTSIZE);

                    if (hIcon != IntPtr.Zero)
                    {
                        // icon set in window
                        SendMessage(wordWindow, WM_SETICON, ICON_SMALL, hIcon);
                        SendMessage(wordWindow, WM_SETICON, ICON_BIG, hIcon);
                        // icon set in parent window
                        SendMessage(GetWindow(wordWindow, GW_OWNER), WM_SETICON, ICON_SMALL, hIcon);
                        SendMessage(GetWindow(wordWindow, GW_OWNER), WM_SETICON, ICON_BIG, hIcon);
                        // The loop stops here, so later winword processes are left unchanged.
                        return true;
                    }
                }
            }
            catch
            {

            }

            // Any exception, such as failing to write the temp file, ends up here as false.
            return false;
        }
    }
}
