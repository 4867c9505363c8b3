/*
 * Gathers, by reflection, the value of each instance field of a form or container that holds an
 * object of type T.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Legislator.ePUAP.UI.Controls
{
    internal static class Extenstions
    {
        // GetParentControl<T>, GetControls<T> and GetControls stand, the same, in 004's
        // System.Windows.Forms.FormExtensions, which the wizard reaches too.

        public static IEnumerable<T> GetFormControls<T>(this ContainerControl form) where T : class
        {
            List<T> controls = new List<T>();
            // Fields come from the runtime type, so a derived form's own fields are included; null
            // fields fail the type test and are skipped.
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
