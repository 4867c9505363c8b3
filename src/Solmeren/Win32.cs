using System;
using System.Runtime.InteropServices;

namespace Solmeren
{
    /// <summary>
    /// Wywołania okien systemu Windows (user32) używane przez formularze "zawsze na wierzchu".
    /// </summary>
    public static class Win32
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
    }
}
