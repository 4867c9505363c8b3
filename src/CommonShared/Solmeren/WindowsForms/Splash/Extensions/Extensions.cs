using System;
using System.Windows.Forms;
using System.Dynamic;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

namespace Solmeren.WindowsForms.Splash.Extensions
{
    /// <summary> Extensions. </summary>
    public static partial class Extensions
    {

        /// <summary>   A System.Windows.Forms.Form extension method that safe invoke. </summary>
        ///
        /// <typeparam name="T">    Generic type parameter. </typeparam>
        /// <param name="form">     The form to act on. </param>
        /// <param name="action">   The action. </param>
        ///
        /// <returns>   A T. </returns>
        public static T SafeInvoke<T>(this T form, Action<T> action) where T : Form
        {
            // A null form is passed through so chained calls need no check.
            if (form == null) return null;

            // When called off the form's creating thread, the action is marshalled with a blocking
            // Invoke; otherwise it runs directly.
            if (form.InvokeRequired)
            {
                form.Invoke(new MethodInvoker(() => action(form)));
            }
            else
            {
                action(form);
            }

            // Returns the same form so calls can be chained.
            return form;
        }
    }

}
