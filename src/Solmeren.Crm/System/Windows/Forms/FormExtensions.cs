using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace System.Windows.Forms
{
    internal static class FormExtensions
    {
        /// <summary>
        /// Sprawdza czy kontrolka jest uruchomiona w trybie RunTime
        /// </summary>
        /// <param name="control">kontrolka do sprawdzenia</param>
        /// <returns>czy kontrolka jest uruchomiona w trybie RunTime</returns>
        public static bool RuntimeMode(this Control control)
        {
            // The control argument is never read. The result comes from the static
            // LicenseManager.UsageMode, which reports Designtime only while a designer is creating
            // components.
            return LicenseManager.UsageMode == LicenseUsageMode.Runtime;
        }

        /// <summary>
        /// Pobiera kontrolkę o podanej nazwie
        /// </summary>
        /// <param name="form">forma na ktorej znajduje sie kontrolka</param>
        /// <param name="name">nazwa kontrolki</param>
        /// <returns>kontrolka</returns>
        public static Control GetControl(this Control form, string name)
        {
            // GetControls returns descendants deepest first, so when several controls share a
            // name, the most deeply nested one wins.
            IEnumerable<Control> controls =
                from xe in GetControls(form)
                where xe.Name == name
                select xe;

            if (controls.Count() > 0)
            {
                return controls.First();
            }
            else
                return null;
        }

        /// <summary>
        /// Pobiera kontrolke o podanej nazwie
        /// </summary>
        /// <typeparam name="T">typ kontrolki</typeparam>
        /// <param name="form">forma na kotrej znajduje sie kontrolka</param>
        /// <param name="name">nazwa kontrolki</param>        
        /// <returns>kontrolka</returns>
        public static T GetControl<T>(this Control parent, string name) where T : Control
        {
            // Same deepest-first order as the untyped overload. Only controls that are already of
            // type T are compared by name.
            IEnumerable<T> controls =
                from xe in GetControls<T>(parent)
                where xe.Name == name
                select xe;

            if (controls != null && controls.Count() > 0)
            {
                return controls.First();
            }
            else
                return default(T);
        }

        /// <summary>
        /// Pobiera kontrolke o podanym typie
        /// </summary>
        /// <typeparam name="T">typ kontrolki</typeparam>
        /// <param name="form">forma na kotrej znajduje sie kontrolka</param>
        /// <returns>kontrolka</returns>
        public static T GetControl<T>(this Control parent) where T : Control
        {
            IEnumerable<T> controls = GetControls<T>(parent);

            if (controls != null && controls.Count() > 0)
            {
                return controls.First();
            }
            else
                return default(T);
        }
        /// <summary>
        /// Sprawdza czy kontrólka istnieje i nie została zwolniona
        /// </summary>
        /// <param name="o">kontrólka do sprawdzenia</param>
        /// <returns>Czy kontrólka istnieje i nie została zwolniona</returns>
        public static bool IsNotNullAndDisposed(this Control o)
        {
            return o != null && !o.IsDisposed;
        }

        /// <summary>
        /// Sprawdza czy kontrólka jest null lub została zwolniona
        /// </summary>
        /// <param name="o">kontrólka do sprawdzenia</param>
        /// <returns>Czy kontrólka została zwolniona lub nie istnieje</returns>
        public static bool IsNullOrDisposed(this Control o)
        {
            return o == null || o.IsDisposed;
        }

        /// <summary>
        /// Pobiera główną forme aplikacji
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static Form MainForm(this Object c)
        {
            try
            {
                if (Application.OpenForms.Count > 0)
                {
                    IEnumerable<Form> fic = Application.OpenForms.Cast<Form>();

                    foreach (Form fe in fic)
                    {
                        if (fe.Name.ToLower() == "mainform")
                        {
                            return fe;
                        }
                    }

                    foreach (Form fe in fic)
                    {
                        if (fe.Name.ToLower().Contains("mainform"))
                        {
                            return fe;
                        }
                    }

                    return fic.FirstOrDefault();
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Returns null both when no form is found and when the nearest form is not a T. It does
        /// not keep climbing to an outer form of type T.
        /// </summary>
        public static T GetParentForm<T>(this Control control) where T : Form
        {
            Form frm = GetParentForm(control);
            if (frm is T)
            {
                return frm as T;
            }
            else
                return null;
        }

        /// <summary>
        /// Walks up the Parent chain to the nearest Form. A control that is a Form with no parent
        /// returns itself. A parentless non-form returns null.
        /// </summary>
        public static Form GetParentForm(this Control control)
        {
            Form frm = null;

            if (control.Parent != null)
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
            else if (control is Form)
            {
                return control as Form;
            }

            return frm;
        }

        /// <summary>
        /// Pobiera liste kontrolek dla danej kontrolki
        /// </summary>
        /// <param name="f">kontrolka</param>
        /// <returns>lista kontrolek</returns>
        public static IEnumerable<T> GetControls<T>(this Control parent) where T : Control
        {
            List<T> controls = new List<T>();

            IEnumerable<Control> cts = GetControls(parent);

            foreach (Control control in cts)
            {
                if (control is T)
                {
                    controls.Add(control as T);
                }
            }

            return controls;
        }

        /// <summary>
        /// Pobiera liste kontrolek dla danej kontrolki ( w tym kontrolki zagniezdzone)
        /// </summary>
        /// <param name="f">kontrolka</param>
        /// <returns>lista kontrolek</returns>
        public static IEnumerable<Control> GetControls(this Control form)
        {
            // Post-order traversal. Each child's whole subtree is yielded before the child itself,
            // e.g. panel P holding textbox T gives T, then P. The sequence is lazy, so it reflects
            // the tree at the time it is enumerated.
            foreach (Control childControl in form.Controls)
            {
                foreach (Control grandChild in GetControls(childControl))
                {
                    yield return grandChild;
                }

                yield return childControl;
            }
        }

        /// <summary>
        /// Pobiera kontrolki dla danej kontrolki ( w tym kontrolki zagniezdzone)
        /// </summary>
        /// <param name="parent">kontrolka</param>
        /// <param name="types">typ kontrolek do pobrania</param>
        /// <returns>lista kontrolek</returns>
        public static IEnumerable<Control> GetControls(this Control parent, params System.Type[] types)
        {
            List<Control> controls = new List<Control>();

            IEnumerable<Control> cts = GetControls(parent);

            foreach (Control control in cts)
            {
                // A control is kept if it matches any of the given types. An empty types array
                // keeps nothing.
                if (control.Implements(types))
                {
                    controls.Add(control);
                }
            }

            return controls;
        }

        /// <summary>
        /// Sprawdza czy obiekt implementuje interfejsy podane w parametrze
        /// </summary>
        /// <param name="o">obiekt</param>
        /// <param name="types">typy</param>
        /// <returns>czy obiekt impelementuje typy</returns>
        public static bool Implements(this object o, params Type[] types)
        {
            foreach (Type t in types)
            {
                if (t.IsInterface)
                {
                    Type[] interfaces = o.GetType().GetInterfaces();

                    // For an interface, any interface the runtime type implements counts,
                    // including inherited ones.
                    if (interfaces.Where(x => x.Name == t.Name).Count() > 0)
                    {
                        return true;
                    }
                }
                else
                {
                    // For a non-interface type, only the exact runtime type name matches. Base
                    // classes are not considered.
                    if (o.GetType().Name == t.Name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
