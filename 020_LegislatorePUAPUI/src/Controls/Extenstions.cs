using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Legislator.ePUAP.UI.Controls
{
    internal static class Extenstions
    {
        /// <summary>
        /// Walks up from the control itself, so a control that is already a T is returned as is.
        /// Returns null when no ancestor is a T.
        /// </summary>
        public static T GetParentControl<T>(this Control control) where T : Control
        {
            if (control.IsNotNull())
            {
                if (control is T)
                {
                    return control as T;
                }
                else if (control.Parent.IsNotNull())
                {
                    return GetParentControl<T>(control.Parent);
                }
            }
            return null;
        }

        public static IEnumerable<T> GetControls<T>(this Control parent) where T : class
        {
            List<T> controls = new List<T>();
            foreach (var control in parent.GetControls())
            {
                if (control is T)
                    controls.Add(control as T);
            }
            return controls;
        }


        /// <summary>
        /// Depth-first over all descendants, each child's own descendants come before the child.
        /// The parent itself is never yielded.
        /// </summary>
        public static IEnumerable<Control> GetControls(this Control form)
        {
            foreach (Control childControl in form.Controls)
            {
                var childControls = childControl.GetControls();
                // Nested yields re-enumerate per level, so deep layouts cost more per control.
                foreach (Control control in childControls)
                    yield return control;

                yield return childControl;
            }
        }

        /// <summary>
        /// Reads the form's instance fields, not its Controls tree. It finds components held in
        /// fields even when they are not parented, and misses controls added at runtime without a
        /// field. Null fields are skipped by the type test.
        /// </summary>
        public static IEnumerable<T> GetFormControls<T>(this ContainerControl form) where T : class
        {
            List<T> controls = new List<T>();
            foreach (var fi in form.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                var value = fi.GetValue(form);
                if (value is T)
                {
                    controls.Add(value as T);

                }
            }
            return controls;
        }
    }
}
