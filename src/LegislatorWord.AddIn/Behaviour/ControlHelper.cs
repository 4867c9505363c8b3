/*
 * Turns painting of a WinForms control off and back on by sending WM_SETREDRAW to its window
 * handle, so a batch of changes shows up at once. Pair each SuspendDrawing with a ResumeDrawing.
 */
using System;
using System.Windows.Forms;

namespace LegislatorWord.AddIn.Behaviour
{
  public static class ControlHelper
  {
        private const int WM_SETREDRAW = 11;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        public static void SuspendDrawing(System.Windows.Forms.Control target)
        {
            SendMessage(target.Handle, WM_SETREDRAW, 0, 0);
        }

        public static void ResumeDrawing(System.Windows.Forms.Control target)
        {
            SendMessage(target.Handle, WM_SETREDRAW, 1, 0);
            // Re-enabling redraw does not repaint by itself, so Refresh redraws the changes made
            // while drawing was off.
            target.Refresh();
        }


  }
}
