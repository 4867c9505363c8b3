/*
 * Extension helpers for Windows Forms: a recursive child-control search, optionally filtered by
 * type; lookup of the application's main form and owner assignment built on it; a blocking
 * cross-thread invoke for ISynchronizeInvoke objects; and small formatting helpers for assembly
 * versions and dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Solmeren.WindowsForms.Splash.Extensions
{
  public static partial class Extensions
  {
    /// <summary>
    /// Returns all child controls that correspond to the given type
    /// </summary>
    public static IEnumerable<T> GetControls<T>(this Control parent) where T : Control
    {
      // Results are collected eagerly into a new list, so callers get a snapshot rather than a
      // live view of the control tree.
      List<T> controlList = new List<T>();
      IEnumerable<Control> controls = parent.GetControls();
      foreach (Control control in controls)
      {
        if (control is T)
        {
          controlList.Add(control as T);
        }
      }

      return controlList;
    }

    /// <summary>
    /// Returns all child controls contained by the given parent control
    /// </summary>
    public static IEnumerable<Control> GetControls(this Control form)
    {
      // Depth-first: each child's descendants are yielded before the child itself, and children
      // follow the order of the Controls collection.
      foreach (Control childControl in form.Controls)
      {
        foreach (var c in childControl.GetControls())
        {
          yield return c;
        }
        yield return childControl;
      }
    }

    public static string GetInformationalVersion(this Assembly asm)
    {
      // A null assembly and one without the attribute both give an empty string.
      if (asm.IsNull())
        return string.Empty;

      object[] attributes = asm.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
      if (attributes.Length == 0)
        return "";

      return ((AssemblyInformationalVersionAttribute)attributes[0]).InformationalVersion;
    }

    public static Form MainForm(this object c)
    { 
      try
      {
        if (Application.OpenForms.Count > 0)
        {
          IEnumerable<Form> forms = Application.OpenForms.Cast<Form>();

          foreach (Form f in forms)
          {
            // Prefers the first open form whose Name contains mainform in any letter case,
            // otherwise the first open form; the argument is not used.
            if (f.Name.ToLower().Contains("mainform"))
              return f;
          }

          return forms.FirstOrDefault();
        }
      }
      catch
      { 
      }
  
      // Reached when no forms are open or when enumeration throws, since the catch swallows the
      // exception.
      return null;
    }

    public static void SetFormOwner(this Form form)
    {
      if (form.IsNotNull())
      {
        // Cross-thread checks are off while OpenForms is read and Owner assigned, and the finally
        // sets them to true again even if that throws.
        Control.CheckForIllegalCrossThreadCalls = false;
        try
        {
          Form mainForm = MainForm(form);
          // A form is never made its own owner.
          if (mainForm.IsNotNull() && mainForm != form)
            form.Owner = mainForm;
        }
        finally
        {
          Control.CheckForIllegalCrossThreadCalls = true;
        }
      }
    }

    #region extension for invoke
    /// <summary>
    /// Safe Extension Method to Invoke any Object that Implement Iyntronize Invoke.
    /// Object will be invoked carefully by property invoke required.
    /// Function Will return Expression Type.
    /// </summary>
    /// <param name="isi">Object.</param>
    /// <param name="call">Func deleggate</param>
    /// <returns>Result of Function</returns>
    public static TResult SafeInvoke<T, TResult>(this T isi, Func<T, TResult> call) where T : ISynchronizeInvoke
    {
      // Off the owning thread, BeginInvoke followed at once by EndInvoke blocks until call has run
      // on that thread and returns its result; otherwise call runs directly.
      if (isi.InvokeRequired)
      {
        var result = isi.BeginInvoke(call, new object[] { isi });
        return (TResult)isi.EndInvoke(result);
      }
      return call(isi);
    }

    #endregion

    public static string GetDateName(this DateTime date, string datePrefix)
    {
        // Month is 1-based and the genitive names array is 0-based, hence Month - 1. With prefix
        // p, day 5 and month 3 the text is p, then 5, the genitive name of the third month, the
        // year and r.
        string monthName = System.Globalization.DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];
      return string.Format("{3} {0} {1} {2} r.", date.Day, monthName, date.Year, datePrefix);
    }
  }
}
