/*
 * Extension helpers for WinForms controls: recursive search of child controls by name, type or
 * type name, lookup of the enclosing form and of the application's main form, null and disposed
 * checks, and running a call on a control's UI thread. The parameterless GetControls is the base
 * traversal that the filtered variants build on. It walks depth first and yields each child's
 * descendants before the child itself.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Solmeren.Crm.Client.UI.WinForms
{
    internal static class FormExtensions
    {
        /// <summary>
        /// The control is ignored; the result only reports whether the process runs outside the
        /// designer, taken from LicenseManager.UsageMode.
        /// </summary>
        public static bool RuntimeMode(this Control control)
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Runtime;
        }

        /// <summary>
        /// Searches all descendants, not only direct children, and returns the first match in
        /// traversal order (deepest first), or null.
        /// </summary>
        public static Control GetControl(this Control form, string name)
        {
            var c = form.GetControls().Where(xe => xe.Name == name);
            return c.Count() > 0 ? c.First() : null;
        }

        public static T GetControl<T>(this Control parent, string name) where T : Control
        {
            var c = parent.GetControls<T>().Where(xe => xe.Name == name);
            return c != null && c.Count() > 0 ? c.First() : null;
        }

        public static T GetControl<T>(this Control parent) where T : Control
        {
            var c = parent.GetControls<T>();
            return c != null && c.Count() > 0 ? c.First() : null;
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
        /// Works on any object because the receiver is unused. It prefers an open form named
        /// exactly "mainform" ignoring case, then one whose name contains it, then the first open
        /// form. It returns null when no form is open or when enumeration throws.
        /// </summary>
        public static Form MainForm(this object c)
        {
            try
            {
                if (Application.OpenForms.Count > 0)
                {
                    var openForms = Application.OpenForms.Cast<Form>();
                    foreach (var openForm in openForms)
                    {
                        if (openForm.Name.ToLower() == "mainform")
                            return openForm;
                    }

                    foreach (var openForm in openForms)
                    {
                        if (openForm.Name.ToLower().Contains("mainform"))
                            return openForm;
                    }
                    return openForms.FirstOrDefault();
                }
            }
            catch
            {
                // ignore
            }
            return null;
        }

        public static T GetParentForm<T>(this Control control) where T : Form
        {
            var f = control.GetParentForm();
            if (f is T) return f as T;
            return null;
        }

        /// <summary>
        /// Follows Parent links recursively up to the nearest Form ancestor; a control with no
        /// parent returns itself if it is a Form, otherwise null.
        /// </summary>
        public static Form GetParentForm(this Control control)
        {
            Form form = null;
            if (control.Parent != null)
            {
                if (control.Parent is Form) return control.Parent as Form;
                return control.Parent.GetParentForm();
            }
            if (control is Form) return control as Form;
            return form;
        }

        public static IEnumerable<T> GetControls<T>(this Control parent) where T : Control
        {
            var l = new List<T>();
            foreach (var c in parent.GetControls())
            {
                if (c is T) l.Add(c as T);
            }
            return l;
        }

        /// <summary>
        /// For a form holding a panel that holds a button, this yields the button first and then
        /// the panel.
        /// </summary>
        public static IEnumerable<Control> GetControls(this Control form)
        {
            foreach (Control childControl in form.Controls)
            {
                foreach (Control c in childControl.GetControls()) yield return c;
                yield return childControl;
            }
        }

        public static IEnumerable<Control> GetControls(this Control parent, params Type[] types)
        {
            List<Control> l = new List<Control>();
            foreach (var c in parent.GetControls())
            {
                if (c.Implements(types)) l.Add(c);
            }
            return l;
        }

        /// <summary>
        /// Matches by simple Name only, not by full type identity. A class type must equal the
        /// runtime type's own name, so base classes do not match, and an interface matches any
        /// implemented interface with the same simple name.
        /// </summary>
        public static bool Implements(this object o, params Type[] types)
        {
            foreach (var t in types)
            {
                if (t.IsInterface)
                {
                    if (o.GetType().GetInterfaces().Where(x => x.Name == t.Name).Count() > 0) return true;
                }
                else
                {
                    if (o.GetType().Name == t.Name) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Off the owning thread the call is queued with BeginInvoke and this returns at once
        /// without waiting; on that thread it runs synchronously.
        /// </summary>
        public static void SafeInvoke<T>(this T isi, Action<T> call) where T : ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                isi.BeginInvoke(call, new object[] { isi });
            }
            else call(isi);
        }
    }
}
