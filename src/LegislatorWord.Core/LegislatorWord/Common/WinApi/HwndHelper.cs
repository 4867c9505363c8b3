/*
 * Sends text to another process's window through the Win32 WM_COPYDATA message and finds the
 * target window by process name. A caller gets a handle from GetLegislatorHandle and passes it to
 * SendTextMessage.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using CommonShared.Extensions;
using System.Linq;

namespace LegislatorWord.Common.WinApi
{
	public class HwndHelper : IDisposable
	{
		/// <summary>
		/// Managed mirror of the native COPYDATASTRUCT. Field order and types must match the native
		/// layout so the receiving window can read it.
		/// </summary>
		private struct COPYDATASTRUCT
		{
			public IntPtr dwData;

			public int cbData;

			public IntPtr lpData;
		}

		private const int WM_COPYDATA = 74;

		private const int SMTO_ABORTIFHUNG = 2;

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern long SendMessage(IntPtr hWnd, uint Msg, uint wParam, ref COPYDATASTRUCT lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern IntPtr SendMessageTimeout(IntPtr hWnd, uint Msg, uint wParam, ref COPYDATASTRUCT lParam, uint fuFlags, uint uTimeout, out IntPtr lpdwResult);
        
        public void SendTextMessage(IntPtr whnd, string text)
        {
            // The text is copied to unmanaged memory as ANSI with a terminating zero, which cbData
            // counts as the extra byte. The buffer is freed only after the blocking send returns,
            // because the receiver reads it during the call.
            IntPtr zero = Marshal.StringToHGlobalAnsi(text);
            COPYDATASTRUCT copyDataStruct = default(COPYDATASTRUCT);
            copyDataStruct.dwData = IntPtr.Zero;
            copyDataStruct.cbData = text.Length + 1;
            copyDataStruct.lpData = zero;
            IntPtr zero2 = IntPtr.Zero;
            Marshal.StringToHGlobalUni("Environment");
            // Sends WM_COPYDATA with SMTO_ABORTIFHUNG and a 5000 ms timeout, so a hung or slow
            // receiver cannot block the caller without limit.
            SendMessageTimeout(whnd, 74u, 0u, ref copyDataStruct, 2u, 5000u, out zero2);
            Marshal.FreeHGlobal(zero);
        }
        public IntPtr GetLegislatorHandle()
        {
            // Returns the main window of the first process named "VELVENEX.UI", or IntPtr.Zero when
            // none runs.
            Process p = Process.GetProcessesByName("VELVENEX.UI").FirstOrDefault();

            if (p.IsNotNull())
                return p.MainWindowHandle;
            return IntPtr.Zero;
        }

        public void Dispose()
        {
            
        }

    }
}
