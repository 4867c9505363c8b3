using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VELVENEX.UI.Tests
{
    /// <summary>
    /// The user of the browser host's windows: this test assembly run as a program runs the host (013) through its entry
    /// point, which reads the browser's message from standard input and answers on standard output. A window that the
    /// host opens is written to standard error ("Window: title") once it has been open for a second, and cancelled.
    /// </summary>
    public static class BrowserHostUser
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var opened = new Dictionary<Form, DateTime>();
            // The timer ticks in the modal loops of the host's windows.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.DialogResult == DialogResult.None).ToList())
                {
                    if (!opened.ContainsKey(form))
                    {
                        opened[form] = DateTime.Now;
                    }
                    else if (DateTime.Now > opened[form].AddSeconds(1))
                    {
                        Console.Error.WriteLine("Window: " + form.Text);
                        form.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
            typeof(VELVENEX.Editor.BrowserPlugin.API.Program).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }
    }
}
