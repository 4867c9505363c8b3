/*
 * Extension helpers for WinForms and plain values: recursive lookup of nested controls, optionally
 * filtered by type; running an action over each item of a sequence; date conversion that never
 * throws; and existence checks for a file path held in a string. GetControls<T> builds on the
 * untyped GetControls, and FileExistsAndIsNotEmpty builds on FileExists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Legislator.Updater.Common
{
    static class FormExtensions
    {
        /// <summary>
        /// Fills a list eagerly, so the caller gets a snapshot of the tree taken at call time.
        /// Controls that are not T are left out.
        /// </summary>
        public static IEnumerable<T> GetControls<T>(this Control parent) where T : Control
        {
            List<T> list = new List<T>();
            foreach (Control control in parent.GetControls())
            {
                if (control is T)
                {
                    list.Add(control as T);
                }
            }
            return list;
        }
        /// <summary>
        /// Walks depth-first and yields a child's descendants before the child itself. The starting
        /// control is not included. For example, a form holding a panel that holds a button yields
        /// the button, then the panel.
        /// </summary>
        public static IEnumerable<Control> GetControls(this Control form)
        {
            foreach (Control childControl in form.Controls)
            {
                foreach (Control control in childControl.GetControls())
                {
                    yield return control;
                }
                yield return childControl;
            }
        }

        /// <summary>
        /// OfType skips items that are not T, so the action runs only on the matching items.
        /// </summary>
        public static void Each<T>(this IEnumerable items, Action<T> action)
        {
            var results = items.OfType<T>();
            if (results != null)
            {
                Each(results, action);
            }
        }

        public static void Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// Any conversion failure, such as an unparsable string, gives DateTime.MinValue instead of
        /// an exception.
        /// </summary>
        public static DateTime ToDateTime(this object o)
        {
            try
            {
                return Convert.ToDateTime(o);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// A null or empty string returns false before the file system is queried.
        /// </summary>
        public static bool FileExists(this string text)
        {
            return text.IsNotNullOrEmpty() && System.IO.File.Exists(text);
        }

        /// <summary>
        /// A file of zero bytes counts the same as a missing file.
        /// </summary>
        public static bool FileExistsAndIsNotEmpty(this string text)
        {
            if (text.FileExists())
            {
                System.IO.FileInfo fInfo = new System.IO.FileInfo(text);
                return fInfo.Length > 0;
            }
            return false;
        }

        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        public static bool IsNotNullOrEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

    }
}
