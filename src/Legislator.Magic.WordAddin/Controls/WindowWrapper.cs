/*
 * Wraps a raw window handle as an IWin32Window so it can be passed as an owner to WinForms
 * methods; Handle returns the pointer exactly as it was given.
 */
using System;
using System.Windows.Forms;

namespace Legislator.Magic.WordAddin.Controls
{
    public class WindowWrapper : IWin32Window
    {
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        #region Fields

        private IntPtr _hwnd;

        #endregion

        #region IWin32Window Members

        public IntPtr Handle
        {
            get
            {
                return _hwnd;
            }
        }

        #endregion
    }
}
