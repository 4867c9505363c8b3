using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Legislator.Magic.Tests
{
    /// <summary>
    /// The windows of the other program that the add-in starts (VELVENEX.ZipxSigner.UI.exe), seen and answered through
    /// the X server as a user does: Enter pressed in a dialog, a window closed by its title bar's button.
    /// </summary>
    internal static class X11
    {
        private const string X = "libX11.so.6";
        [DllImport(X)] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport(X)] private static extern int XCloseDisplay(IntPtr display);
        [DllImport(X)] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport(X)] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport(X)] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport(X)] private static extern int XFree(IntPtr data);
        [DllImport(X)] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport(X)] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport(X)] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref KeyEvent e);
        [DllImport(X)] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref ClientMessageEvent e);
        [DllImport(X)] private static extern int XFlush(IntPtr display);
        [DllImport(X)] private static extern int XGetWindowAttributes(IntPtr display, IntPtr window, out WindowAttributes attributes);

        [StructLayout(LayoutKind.Sequential)]
        private struct WindowAttributes
        {
            public int x, y, width, height, border_width, depth; public IntPtr visual, root; public int c_class, bit_gravity, win_gravity, backing_store;
            public IntPtr backing_planes, backing_pixel; public int save_under; public IntPtr colormap; public int map_installed, map_state;
            public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask; public int override_redirect; public IntPtr screen;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct KeyEvent
        {
            public int type; public IntPtr serial; public int send_event; public IntPtr display; public IntPtr window, root, subwindow;
            public IntPtr time; public int x, y, x_root, y_root; public uint state, keycode; public int same_screen;
            private IntPtr pad1, pad2, pad3, pad4, pad5, pad6, pad7, pad8, pad9, pad10, pad11, pad12;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ClientMessageEvent
        {
            public int type; public IntPtr serial; public int send_event; public IntPtr display; public IntPtr window;
            public IntPtr message_type; public int format; public IntPtr l0, l1, l2, l3, l4;
            private IntPtr pad1, pad2, pad3, pad4, pad5, pad6, pad7, pad8, pad9, pad10, pad11, pad12;
        }

        private static IEnumerable<IntPtr> Windows(IntPtr display, IntPtr window)
        {
            yield return window;
            if (XQueryTree(display, window, out _, out _, out IntPtr children, out int count) == 0 || children == IntPtr.Zero)
                yield break;
            var list = new IntPtr[count];
            Marshal.Copy(children, list, 0, count);
            XFree(children);
            foreach (var child in list)
                foreach (var w in Windows(display, child))
                    yield return w;
        }

        private static IEnumerable<KeyValuePair<IntPtr, string>> Named(IntPtr display)
        {
            foreach (var window in Windows(display, XDefaultRootWindow(display)).ToList())
            {
                if (XFetchName(display, window, out IntPtr name) == 0 || name == IntPtr.Zero)
                    continue;
                var text = Marshal.PtrToStringAnsi(name);
                XFree(name);
                yield return new KeyValuePair<IntPtr, string>(window, text);
            }
        }

        /// <summary>
        /// Waits up to two minutes for a window of this title to be shown and does the action to it, again each second
        /// while it stays (as a user does whose key came before the window took it); returns the titles of the windows (and
        /// of their controls) open while it was shown, or null when none came.
        /// </summary>
        private static string[] With(string title, Action<IntPtr, IntPtr> action)
        {
            var display = XOpenDisplay(IntPtr.Zero);
            try
            {
                string[] titles = null;
                for (var deadline = DateTime.Now.AddMinutes(2); DateTime.Now < deadline; Thread.Sleep(titles == null ? 300 : 1000))
                {
                    var named = Named(display).ToList();
                    // 2: IsViewable, the window and its controls are on the screen
                    var window = named.FirstOrDefault(w => w.Value == title && XGetWindowAttributes(display, w.Key, out var a) != 0 && a.map_state == 2).Key;
                    if (window == IntPtr.Zero)
                    {
                        if (titles != null)
                            return titles;
                        continue;
                    }
                    titles = named.Select(w => w.Value).Distinct().ToArray();
                    action(display, window);
                    XFlush(display);
                }
                return titles;
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        /// <summary>Presses Enter in the window of this title (once it opens, within two minutes) until it closes; see With.</summary>
        public static string[] PressEnter(string title) => With(title, (display, window) =>
        {
            var e = new KeyEvent { display = display, window = window, root = XDefaultRootWindow(display), same_screen = 1, keycode = XKeysymToKeycode(display, (IntPtr)0xff0d) };
            foreach (var type in new[] { 2, 3 })
            {
                e.type = type;
                XSendEvent(display, window, true, (IntPtr)(type == 2 ? 1 : 2), ref e);
            }
        });

        /// <summary>Closes the window of this title (once it opens, within two minutes) as its close button does; see With.</summary>
        public static string[] Close(string title) => With(title, (display, window) =>
        {
            var e = new ClientMessageEvent
            {
                type = 33, display = display, window = window, format = 32,
                message_type = XInternAtom(display, "WM_PROTOCOLS", false), l0 = XInternAtom(display, "WM_DELETE_WINDOW", false)
            };
            XSendEvent(display, window, false, IntPtr.Zero, ref e);
        });

        /// <summary>The titles of the windows open now.</summary>
        public static string[] Titles()
        {
            var display = XOpenDisplay(IntPtr.Zero);
            try { return Named(display).Select(w => w.Value).ToArray(); }
            finally { XCloseDisplay(display); }
        }
    }
}
