/*
 * Lists the help files on demand, reading the Help folder under the application base directory
 * each time ShowHelpForm runs. The list shows only file names, while the sorted full-path array
 * stays index-aligned with it, so the selected index picks the path to open. A failure to open a
 * file is passed to the injected log controller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Legislator.Configuration.Controllers;

namespace Legislator.Forms.Controllers
{
    /// <summary>
    /// <see cref="IHelpFormControllerSingleton"/>: lists the help files of the Help folder beside the program and opens
    /// the one chosen with the program the system has for it.
    /// </summary>
    public class HelpFormControllerSingleton : IHelpFormControllerSingleton
    {
        public ILogFileControllerSingleton LogFileController { get; }

        public HelpFormControllerSingleton(ILogFileControllerSingleton logFileController)
        {
            LogFileController = logFileController;
        }

        public string HelpDirectory => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");

        public void ShowHelpForm()
        {
            // A missing folder yields an empty array, so GetFiles is never called on it.
            string[] files = Directory.Exists(HelpDirectory) ? Directory.GetFiles(HelpDirectory).OrderBy(x => x).ToArray() : new string[0];
            using (var form = new DialogFormBase { Text = "Pomoc programu Legislator" })
            {
                var list = new ListBox { Height = 200 };
                list.Items.AddRange(files.Select(Path.GetFileName).ToArray());
                // This placeholder is not a file, so the check on files.Length before opening
                // keeps its index from being used against the empty array.
                if (files.Length == 0)
                {
                    list.Items.Add("Brak plików pomocy.");
                }
                form.Controls.Add(list);
                // The list keeps a 12-pixel margin on each side; with a client width of 400 it is
                // 376 wide.
                list.SetBounds(12, 12, form.ClientSize.Width - 24, 200);
                // The height of 260 leaves 48 pixels under the list, which ends at 212.
                form.ClientSize = new System.Drawing.Size(form.ClientSize.Width, 260);
                if (form.ShowDialog() == DialogResult.OK && files.Length > 0 && list.SelectedIndex >= 0)
                {
                    try
                    {
                        Process.Start(files[list.SelectedIndex]);
                    }
                    catch (Exception ex)
                    {
                        // The path is logged with the exception so the file that failed can be
                        // identified.
                        LogFileController.LogException(ex, files[list.SelectedIndex]);
                    }
                }
            }
        }
    }
}
