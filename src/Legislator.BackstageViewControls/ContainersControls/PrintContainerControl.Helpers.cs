/*
 * Describes printers for a selection list and opens the Windows driver's document-properties
 * dialog for one of them. PrinterInfo holds display data and lazily creates a PrinterSettings
 * bound to its Name. ShowDialog takes such settings, hands their DEVMODE to the native dialog,
 * and, when the user confirms, writes the edited DEVMODE back into them.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// Display record for one printer in the list. Index also picks the icon file name, so two
    /// entries with the same Index share an icon.
    /// </summary>
    internal class PrinterInfo
    {
        public int Index { get; set; }

        public string ShareName { get; set; }

        public string Name { get; set; }

        public string Caption { get; set; }

        public Image Image { get; set; }

        public bool Default { get; set; }

        public bool CanDuplex { get; set; }

        /// <summary>
        /// Backing field for Settings. It is created on first read from the Name at that moment and
        /// is not rebuilt if Name changes later.
        /// </summary>
        private PrinterSettings settings;

        /// <summary>
        /// The settings the printer settings dialog edits and the print job starts from, kept while
        /// the printer stays listed.
        /// </summary>
        public PrinterSettings Settings => settings ?? (settings = new PrinterSettings { PrinterName = Name });

        /// <summary>
        /// Example: Index 3 gives printer3.bmp, which ToString embeds as an image tag.
        /// </summary>
        public string PrinterIconName => "printer" + Index + ".bmp";

        public override string ToString()
        {
            return string.Format(@"<image={0}> {1}", PrinterIconName, Caption);
        }

        public string GetCaption()
        {
            // The caption goes in bold on the first line. The second line shows Name only when it
            // differs from Caption, so equal values leave it empty. Both values pass through
            // TrimTo with 32.
            return string.Format(@"<b>{0}</b>" + "\r\n" + "{1}", Caption.TrimTo(32, true), Name != Caption ? Name.TrimTo(32, true) : string.Empty);
        }
    }

    internal static class PrinterPropertiesDialog
    {
        #region Private ***

        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter,
            [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput,
            IntPtr pDevModeInput, int fMode);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);
        #endregion

        #region Public
        /// <summary>
        /// The handle becomes the owner window of the dialog. The dialog starts from the given
        /// settings and writes the confirmed choices back into them.
        /// </summary>
        public static void ShowDialog(IntPtr handle, PrinterSettings printerSettings)
        {
            // Both pointers start at zero so that the finally block frees only what was actually
            // obtained.
            var hDevmode = IntPtr.Zero;
            var pDevmode = IntPtr.Zero;
            {
                try
                {
                    var fMode = 0;

                    // Flag value for the interactive call below; the earlier sizing call uses mode
                    // 0 instead.
                    fMode |= 14;

                    var hwnd = handle;

                    // GetHdevmode returns a new global memory block holding the current printer
                    // and page setup; it is freed in finally.
                    hDevmode = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);

                    var pDevmodeInput = GlobalLock(hDevmode);

                    // With mode 0 and no output buffer, the call returns the byte size the output
                    // DEVMODE needs, which sizes pDevmode.
                    var iNeeded = DocumentProperties(hwnd, IntPtr.Zero, printerSettings.PrinterName, IntPtr.Zero, pDevmodeInput, 0);

                    pDevmode = Marshal.AllocHGlobal(iNeeded);

                    // Shows the dialog over hwnd. It reads the locked input DEVMODE and writes the
                    // edited one into pDevmode, and the result is checked below.
                    var result = DocumentProperties(hwnd, IntPtr.Zero, printerSettings.PrinterName, pDevmode, pDevmodeInput, fMode);

                    // The input block is unlocked before finally frees its handle.
                    GlobalUnlock(hDevmode);

                    // Only a confirmed dialog (IDOK, 1) copies the edited DEVMODE back to both the
                    // printer and the page settings so they agree.
                    if (result == 1)
                    {
                        printerSettings.SetHdevmode(pDevmode);
                        printerSettings.DefaultPageSettings.SetHdevmode(pDevmode);
                    }
                }
                finally
                {
                    if (hDevmode != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(hDevmode);
                    }

                    if (pDevmode != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pDevmode);
                    }
                }
            }
        }
        #endregion
    }
}
