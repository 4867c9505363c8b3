#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

#endregion

namespace System.Windows.Forms
{
    public static class FormsExtensions
    {
        /// <summary>
        ///     Searches to see if a parent has any child controls of a specified type.
        /// </summary>
        /// <typeparam name="T">The control type to look for on the parent</typeparam>
        /// <param name="parent">Parent control to begin the search from</param>
        /// <returns>The first control of the given type found on the parent</returns>
        public static T GetControl<T>(this Control parent) where T : Control
        {
            // The walk is deep, so the first match may sit inside a nested container rather than
            // directly on the parent.
            var controlType = GetControls<T>(parent);
            // GetControls always returns a list, so the null check never fails and an empty result
            // falls through to null.
            if (controlType != null && controlType.Count() > 0)
                return controlType.First();
            return null;
        }

        /// <summary>
        /// Iterates through the given form to find the control with the given generic type within a control
        /// </summary>
        /// <typeparam name="T">The template Control type to search for</typeparam>
        /// <param name="parent">The control object to look within to find the template Control type</param>
        /// <returns>IEnumerable<T> of Control type T that can be iterated or blank if none are found</returns>
        /// <remarks>
        ///     Varian of GetControl for when you need multiple controls of a given type
        /// </remarks>
        public static IEnumerable<T> GetControls<T>(this Control parent) where T : Control
        {
            var controls = new List<T>();
            var childControls = GetControls(parent);
            foreach (var childControl in childControls)
            {
                // Derived types also pass this test, so asking for a base type returns its
                // subclasses too.
                if (childControl is T)
                    controls.Add(childControl as T);
            }

            // The result is an eager list, so controls added later are not reflected in it.
            return controls;
        }

        /// <summary>
        /// Enumerate all the subcontrols for a given form of control type
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static IEnumerable<Control> GetControls(this Control form)
        {
            // Depth-first walk that yields each child's descendants before the child itself, so a
            // nested control comes ahead of its container.
            foreach (Control childControl in form.Controls)
            {
                // Recursion has no depth guard; a control with no children yields nothing here, so
                // the loop ends at the leaves.
                foreach (var control in childControl.GetControls())
                    yield return control;

                yield return childControl;
            }
        }

        /// <summary>
        /// Helper extension for making a call via cross-thread marshalling
        /// </summary>
        /// <typeparam name="T">Generic parameter, should be a type of control or form</typeparam>
        /// <param name="isi">Calling control or form, typically this.XXXX</param>
        /// <param name="call">Action to perform in the form or function call manner like: (d) => d.Close()</param>
        /// <example>frmInterfaceRecordFolder.SafeInvoke(d => d.ShowForm());</example>
        public static void SafeInvoke<T>(this T isi, Action<T> call) where T : ISynchronizeInvoke
        {
            // Off the UI thread the call is queued with BeginInvoke and this method returns before
            // it runs; on the UI thread it runs at once.
            if (isi.InvokeRequired)
                isi.BeginInvoke(call, new object[] {isi});
            else
                call(isi);
        }
    }
}
