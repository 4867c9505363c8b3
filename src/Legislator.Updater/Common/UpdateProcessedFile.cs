/*
 * Repoints desktop and Start-menu shortcuts, searched recursively, whose target path contains
 * velvenex.ui.exe so that they target Legislator.exe in the same folder.
 */
using System;
using System.IO;

namespace Legislator.Updater.Common
{
    public class UpdateProcessedFile : IDisposable
        {
            /// <summary>
            /// Errors from the shortcut pass are swallowed, and the method returns false whether or
            /// not that pass succeeds.
            /// </summary>
            public bool EndUpdateProcess()
            {
                try
                {
                    UpdateShortcuts();
                }
                catch
                {
                }

                return false;
            }

            private void UpdateShortcuts()
            {
                UpdateShortcuts(Environment.SpecialFolder.Desktop);
                UpdateShortcuts(Environment.SpecialFolder.Programs);
            }

            private void UpdateShortcuts(Environment.SpecialFolder folder)
            {
                var files = Directory.GetFiles(Environment.GetFolderPath(folder), "*.lnk", SearchOption.AllDirectories);
                foreach (var file in files)
                {
                    var link = new ShellLink(file);
                    // The match is case-insensitive and checks only whether the name occurs in the
                    // full target path.
                    if (link.Target.ToLower().Contains("velvenex.ui.exe"))
                    {
                        link.Target = Path.Combine(Path.GetDirectoryName(link.Target), "Legislator.exe");
                        link.Save();
                    }
                }
            }

            public void Dispose()
            {
            }
        }
}
