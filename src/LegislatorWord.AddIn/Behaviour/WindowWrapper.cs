/*
 * Wraps a raw window handle as an IWin32Window, so it can be passed as owner to WinForms dialogs.
 */
using System;
using System.Windows.Forms;

namespace LegislatorWord.AddIn.Behaviour {
    public class WindowWrapper : IWin32Window {
        public WindowWrapper(IntPtr handle) {
            _hwnd = handle;
        }

        public IntPtr Handle {
            get { return _hwnd; }
        }

        private IntPtr _hwnd;
    }
}
