/*
 * Static extension helpers for WinForms controls and forms: they check designer versus runtime
 * mode and disposal, trim text to a pixel width, read the entry assembly's version strings, find
 * the main form among Application.OpenForms, run calls on a control's thread, walk the parent
 * chain, enumerate descendants and capture screen images. Most lookups go through GetControls,
 * which walks the whole child tree lazily and yields each child after its own descendants, so
 * every "first match" helper returns the first match in that order. Parent lookups (GetParentForm,
 * GetParentControl, GetControlParents) recurse upward through Parent. The reflection and OpenForms
 * helpers swallow exceptions and fall back to empty strings or null.
 */
using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Layout;
using Solmeren.WindowsForms.ControlLibrary.Properties;
using System;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using System.ComponentModel;

namespace System.Windows.Forms
{
    public static class FormExtensions
    {

        /// <summary>
        /// Ignores the control argument: the answer comes from the process-wide
        /// LicenseManager.UsageMode, which is Runtime outside the designer.
        /// </summary>
        public static bool RuntimeMode(this Control control)
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Runtime;
        }

        /// <summary>
        /// Shortens text until its measured width, rounded by ToInt, is at most width pixels,
        /// dropping two characters per pass, and adds no ellipsis. Null or empty text is returned
        /// unchanged. Example: a 7-character string that never fits goes to 5, 3, 1 and then 0
        /// characters, where the Length check ends the loop, so the result can be empty.
        /// </summary>
        public static string CutToWidth(this string text, Drawing.Graphics graphics, Drawing.Font font, int width)
        {
            if (text.IsNotNullOrEmpty())
            {
                bool overflow = true;
                string textTmp = text;

                while (overflow && textTmp.Length > 0)
                {
                    if (graphics.MeasureString(textTmp, font).Width.ToInt() > width)
                    {
                        // Math.Max keeps the length non-negative when one character remains (1 - 2
                        // = -1 becomes 0), so the string becomes empty and the loop ends.
                        textTmp = textTmp.Substring(0, Math.Max(0, textTmp.Length - 2));
                    }
                    else
                    {
                        overflow = false;
                    }
                }

                return textTmp;
            }

            return text;
        }

        public static bool IsNotNullAndDisposed(this Control o)
        {
            return o != null && !o.IsDisposed;
        }

        public static bool IsNullOrDisposed(this Control o)
        {
            return o == null || o.IsDisposed;
        }

        /// <summary>
        /// Returns the entry assembly's AssemblyName version, or an empty string when there is no
        /// entry assembly or any step throws.
        /// </summary>
        public static string GetAppVersion()
        {
            try
            {
                var assembly = Reflection.Assembly.GetEntryAssembly();

                // GetEntryAssembly can return null, for example when managed code is started from
                // an unmanaged host.
                if (assembly.IsNull())
                {
                    return string.Empty;
                }

                return assembly.GetName().Version.ToString();
            }
            catch
            {

            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the first AssemblyInformationalVersionAttribute of the entry assembly. Returns an
        /// empty string when there is no entry assembly, no such attribute, or an exception.
        /// </summary>
        public static string GetAppInformationalVersion()
        {
            try
            {
                var assembly = Reflection.Assembly.GetEntryAssembly();

                if (assembly.IsNull())
                {
                    return string.Empty;
                }

                object[] attributes = assembly.GetCustomAttributes(typeof(Reflection.AssemblyInformationalVersionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }

                return ((Reflection.AssemblyInformationalVersionAttribute)attributes[0]).InformationalVersion;
            }
            catch
            { }

            return string.Empty;
        }

        /// <summary>
        /// Returns the client area height, which excludes borders and caption, or 0 for a null
        /// control.
        /// </summary>
        public static int GetHeight(this Control c)
        {
            if (c.IsNotNull())
            {
                return c.ClientRectangle.Height;
            }

            return 0;
        }

        /// <summary>
        /// Ignores its argument and picks among open forms in three passes: a name equal to
        /// "mainform" ignoring case, then a name containing it, then simply the first open form.
        /// Returns null when no form is open or enumeration throws.
        /// </summary>
        public static Form MainForm(this Object c)
        {
            try
            {
                if (Application.OpenForms.Count > 0)
                {
                    // Cast is lazy, so each foreach below enumerates Application.OpenForms again.
                    var forms = Application.OpenForms.Cast<Form>();

                    foreach (var form in forms)
                    {
                        if (form.Name.ToLower() == "mainform")
                        {
                            return form;
                        }
                    }

                    foreach (var form in forms)
                    {
                        if (form.Name.ToLower().Contains("mainform"))
                        {
                            return form;
                        }
                    }

                    return forms.FirstOrDefault();
                }

            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Unlike the untyped overload, only forms of type T count: first one whose name contains
        /// "mainform" ignoring case, then any form of type T, otherwise null.
        /// </summary>
        public static T MainForm<T>(this Object c) where T : class
        {
            try
            {
                if (Application.OpenForms.Count > 0)
                {
                    var forms = Application.OpenForms.Cast<Form>();

                    foreach (var form in forms)
                    {
                        if (form is T)
                        {
                            if (form.Name.ToLower().Contains("mainform"))
                            {
                                return form as T;
                            }
                        }
                    }

                    foreach (var form in forms)
                    {
                        if (form is T)
                        {
                            return form as T;
                        }
                    }
                    
                }

            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Makes the form owned by the form MainForm finds. It is skipped when that is the form
        /// itself, because a form cannot own itself.
        /// </summary>
        public static void SetFormOwner(this Form form)
        {
            if (form.IsNotNull())
            {
                // WinForms normally raises InvalidOperationException for control access from a
                // non-owning thread; that check is off while Owner is set, and finally sets it to
                // true even if this throws, whatever its earlier value was.
                Control.CheckForIllegalCrossThreadCalls = false;
                try
                {
                    var master = form.MainForm();

                    if (master.IsNotNull() && master != form)
                    {
                        form.Owner = master;
                    }
                }
                finally
                {
                    Control.CheckForIllegalCrossThreadCalls = true;
                }
            }
        }

        /// <summary>
        /// Runs call on the thread that owns isi and returns its result. Off that thread,
        /// BeginInvoke followed at once by EndInvoke blocks the caller until the delegate finishes,
        /// and the boxed result is cast back to TResult.
        /// </summary>
        public static TResult SafeInvoke<T, TResult>(this T isi, Func<T, TResult> call) where T : System.ComponentModel.ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                var result = isi.BeginInvoke(call, new object[] { isi });
                object endResult = isi.EndInvoke(result);
                return (TResult)endResult;
            }
            else
                return call(isi);
        }

        /// <summary>
        /// When marshalling is needed, BeginInvoke returns without waiting, so call may run after
        /// this method returns. On the owning thread, call runs synchronously.
        /// </summary>
        public static void SafeInvoke<T>(this T isi, Action<T> call) where T : System.ComponentModel.ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                isi.BeginInvoke(call, new object[] { isi });
            }
            else
                call(isi);
        }

        /// <summary>
        /// Same as the Action overload of SafeInvoke but uses Invoke, so the caller waits until
        /// call has finished on the owning thread.
        /// </summary>
        public static void SafeInvoke2<T>(this T isi, Action<T> call) where T : System.ComponentModel.ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                isi.Invoke(call, new object[] { isi });
            }
            else
                call(isi);
        }


        /// <summary>
        /// Copies the screen pixels under form.Bounds, so any window overlapping the form is
        /// captured too. The caller receives a new bitmap it is responsible for disposing.
        /// </summary>
        public static Drawing.Image GetScreenshot(this Form form)
        {
            var bmp = new Drawing.Bitmap(form.Width, form.Height, Drawing.Imaging.PixelFormat.Format32bppArgb);

            using (var g = Drawing.Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(form.Bounds.X, form.Bounds.Y, 0, 0, form.Size, Drawing.CopyPixelOperation.SourceCopy);
            }

            return bmp;
        }

        /// <summary>
        /// Returns only direct children whose Visible is true. It does not recurse.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> GetVisibleControls(this Control control)
        {
            var controls = new System.Collections.Generic.List<Control>();

            foreach (Control c in control.Controls)
            {
                if (c.Visible)
                {
                    controls.Add(c);
                }
            }

            return controls;
        }

        /// <summary>
        /// Returns the nearest form ancestor only if it is a T, otherwise null. It does not go on
        /// looking for an outer form of type T.
        /// </summary>
        public static T GetParentForm<T>(this Control control) where T : Form
        {
            var f = control.GetParentForm();

            if (f is T)
            {
                return f as T;
            }
                
            return default(T);
        }

        /// <summary>
        /// Climbs Parent links and returns the first Form met, e.g. Button in Panel in Form1 yields
        /// Form1. A control without a parent is returned itself when it is a Form, otherwise null.
        /// </summary>
        public static Form GetParentForm(this Control control)
        {
            Form form = null;

            if (control.Parent.IsNotNull())
            {
                if (control.Parent is Form)
                {
                    return control.Parent as Form;
                }
                else
                {
                    return GetParentForm(control.Parent);
                }
            }
            else
            {
                if (control is Form)
                {
                    return control as Form;
                }
            }

            return form;
        }


        /// <summary>
        /// Returns control itself when it is already a T, otherwise the nearest ancestor of type T,
        /// or null.
        /// </summary>
        public static T GetParentControl<T>(this Control control) where T : Control
        {
            if (control.IsNotNull())
            {
                if (control is T)
                {
                    return (T)control;
                }
                else
                {
                    if (control.Parent.IsNotNull())
                    {
                        return GetParentControl<T>(control.Parent);
                    }
                }
            }

            return default(T);
        }

        /// <summary>
        /// Returns the outermost ancestor of type T: GetControlParents lists parents from nearest
        /// to root, so LastOrDefault picks the one closest to the root. The control itself is never
        /// included.
        /// </summary>
        public static T GetLastParentControl<T>(this Control control) where T : Control
        {
            var items = control.GetControlParents();

            if (items.IsNotNull())
            {
                return items.Where(x => x is T).LastOrDefault() as T;
            }

            return default(T);
        }


        /// <summary>
        /// Collects ancestors nearest-first into list, creating it when null. A list passed in by
        /// the caller is appended to and returned.
        /// </summary>
        public static System.Collections.Generic.List<Control> GetControlParents(this Control control, System.Collections.Generic.List<Control> list = null)
        {
            if (list.IsNull())
            {
                list = new System.Collections.Generic.List<Control>();
            }

            if (control.IsNotNull() && control.Parent.IsNotNull())
            {
                list.Add(control.Parent);
                return GetControlParents(control.Parent, list);
            }

            return list;
        }

        public static Drawing.Image GetScreenshot(this Control control)
        {
            return GetScreenshot(control, control.Size);
        }

        public static Drawing.Image GetScreenshot(this Control control, Drawing.Size customSize)
        {
            return GetScreenshot(control, customSize, false);
        }

        /// <summary>
        /// Captures customSize pixels of the screen, starting at the control's top-left corner in
        /// screen coordinates. With under true, the control is hidden during the copy so the area
        /// beneath it is captured, then shown again. When no parent form is found, the bitmap is
        /// returned blank.
        /// </summary>
        public static Drawing.Image GetScreenshot(this Control control, Drawing.Size customSize, bool under)
        {
            var bmp = new Drawing.Bitmap(customSize.Width, customSize.Height, Drawing.Imaging.PixelFormat.Format32bppArgb);
            var form = GetParentForm(control);

            if (form != null)
            {
                using (var g = Drawing.Graphics.FromImage(bmp))
                {
                    var point = new Drawing.Point(0, 0);
                    var destinationPoint = control.PointToScreen(point);

                    if (under)
                    {
                        control.Visible = false;
                    }

                    g.CopyFromScreen(destinationPoint.X, destinationPoint.Y, 0, 0, customSize, Drawing.CopyPixelOperation.SourceCopy);

                    if (under)
                    {
                        control.Visible = true;
                    }
                }
            }

            return bmp;
        }

        /// <summary>
        /// Searches all descendants by exact, case-sensitive Name. Returns the first in GetControls
        /// order (descendants before their parents), or null.
        /// </summary>
        public static System.Windows.Forms.Control GetControl(this Control form, string name)
        {
            var controls = form.GetControls().Where(xe => xe.Name == name);

            if (controls.Count() > 0)
            {
                return controls.First();
            }

            return null;
        }


        /// <summary>
        /// Removes every descendant of type T from its own immediate parent, which may be a nested
        /// container rather than parent. All matches are collected before the first removal, so
        /// removing does not disturb the walk. Removed controls are not disposed here.
        /// </summary>
        public static void RemoveControls<T>(this Control parent) where T : Control
        {
            var controls = GetControls<T>(parent);

            if (controls.IsNotNull())
            {
                var items = controls.ToArray();

                for (var i = 0; i < items.Length; i++)
                {
                    var c = items[i].Parent;

                    if (c.IsNotNull())
                    {
                        c.Controls.Remove(items[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Matches Name exactly and case-sensitively among descendants of type T, returning null
        /// when none match.
        /// </summary>
        public static T GetControl<T>(this Control parent, string name) where T : Control
        {
            var controls = parent.GetControls<T>().Where(x => x.Name == name);

            if (controls != null && controls.Count() > 0)
            {
                return controls.First();
            }

            return null;
        }

        /// <summary>
        /// Returns the first descendant of type T in GetControls order, or null. T may be an
        /// interface, since only the class constraint applies.
        /// </summary>
        public static T GetControl<T>(this Control parent) where T : class
        {
            var controls = GetControls<T>(parent);

            if (controls != null && controls.Count() > 0)
            {
                return controls.First();
            }
            return null;
        }

        /// <summary>
        /// Filters the lazy GetControls walk into a fully built list of T, keeping the GetControls
        /// order.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<T> GetControls<T>(this Control parent) where T : class
        {
            var l = new System.Collections.Generic.List<T>();

            foreach (var control in GetControls(parent))
            {
                if (control is T)
                {
                    l.Add(control as T);
                }
            }

            return l;
        }

        /// <summary>
        /// Gives the same result as GetControls&lt;T&gt;, built with the Each helper instead of
        /// foreach.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<T> GetControlsImplementsClassOrInterface<T>(this Control parent) where T : class
        {
            var l = new System.Collections.Generic.List<T>();

            GetControls(parent).Each(x =>
            {
                if (x is T)
                {
                    l.Add(x as T);
                }
            });

            return l;
        }


        /// <summary>
        /// Recursive iterator: for each direct child it first yields all of that child's
        /// descendants, then the child. Example: Panel P holding Button B yields B, then P. The
        /// control passed in is never yielded, and the tree is read only as the caller iterates.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Control> GetControls(this Control form)
        {
            foreach (var childControl in form.Controls)
            {
                foreach (var grandChild in GetControls((Control)childControl))
                {
                    yield return grandChild;
                }

                yield return (Control)childControl;
            }
        }

        /// <summary>
        /// Keeps the descendants that the Implements helper accepts for the given types, in
        /// GetControls order.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Control> GetControls(this Control parent, params Type[] types)
        {
            var l = new System.Collections.Generic.List<Control>();

            foreach (var control in GetControls(parent))
            {
                if (control.Implements(types))
                {
                    l.Add(control);
                }
            }

            return l;
        }
    }
}
