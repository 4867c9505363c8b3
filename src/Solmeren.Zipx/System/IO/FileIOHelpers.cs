/*
 * Wraps WinForms file dialogs for choosing files to open and save, and finds and starts an
 * installed Adobe Reader through the current user's registry. FileIOHelpers shows a dialog and
 * does one of three things with the result: it returns the chosen paths, copies an existing file
 * to the chosen place, or passes the chosen name to a writer supplied by the caller.
 * AdobeReaderHelper checks for a Reader key under HKEY_CURRENT_USER and reads the install folder
 * of the version that ranks highest. It then starts the Reader executable to print a PDF. Registry
 * and launch exceptions are swallowed and come back as false or null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Zipx.Pdf;
using Microsoft.Win32;
using Solmeren.Common;

namespace System.IO
{
    public static class FileIOHelpers
    {
        public static String GetFilePath(string filter)
        {
            return GetFilePath(filter, "Wskaż plik");
        }

        public static String GetFilePath(string filter, string title)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // The title and starting folder are set only when the filter is non-empty; with a null
            // or empty filter the dialog keeps its default title and folder.
            if (!string.IsNullOrEmpty(filter))
            {
                openFileDialog.Title = title;
                openFileDialog.Filter = filter;
                openFileDialog.InitialDirectory =
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            // The dialog result is not checked, so on cancel the method returns whatever FileName
            // holds, which is an empty string for a fresh dialog.
            openFileDialog.ShowDialog();
            return openFileDialog.FileName;
        }

        /// <summary>
        /// Returns every file picked in one multi-select dialog, or an empty list when the dialog
        /// is not confirmed with OK; the list is filled before the dialog is disposed.
        /// </summary>
        public static IEnumerable<String> GetFilesPath(String filter)
        {
            var list = new List<String>();

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = filter;
                openFileDialog.Multiselect = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (var file in openFileDialog.FileNames)
                    {
                        list.Add(file);
                    }
                }

                return list;
            }
        }

        // ReSharper disable once InconsistentNaming
        public static void SaveFile(string path, string fileName, string filter)
        {
            SaveFile(path, fileName, filter, "Zapis pliku");
        }

        /// <summary>
        /// Offers an existing file at path for saving elsewhere: the dialog suggests fileName and,
        /// after OK, copies the file to the chosen location, overwriting any file already there.
        /// </summary>
        public static void SaveFile(string path, string fileName, string filter, string title)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            if (!string.IsNullOrEmpty(filter))
            {
                saveFileDialog.Filter = filter;
            }

            var fileInfo = new FileInfo(path);

            saveFileDialog.FileName = fileName;
            // The default extension comes from the source path, so a path ending in report.pdf
            // gives .pdf, which AddExtension appends when the user types a name without an
            // extension.
            saveFileDialog.DefaultExt = fileInfo.Extension;
            saveFileDialog.AddExtension = true;
            saveFileDialog.Title = title;
            saveFileDialog.InitialDirectory =
                Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                fileInfo.CopyTo(saveFileDialog.FileName, true);
            }
        }

        /// <summary>
        /// This method only picks the target name and leaves the writing to saveMethod, which gets
        /// the full chosen path after OK; a cancelled dialog writes nothing.
        /// </summary>
        public static void SaveFile(SaveFileDelegate saveMethod, String fileName, string filter, string title, string defaultExt)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            if (!string.IsNullOrEmpty(filter))
            {
                saveFileDialog.Filter = filter;
            }

            saveFileDialog.InitialDirectory =
                Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog.FileName = fileName;
            saveFileDialog.DefaultExt = defaultExt;
            saveFileDialog.AddExtension = true;
            saveFileDialog.Title = title;


            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                saveMethod(saveFileDialog.FileName);
            }
        }
    }

    public static class AdobeReaderHelper
    {
        /// <summary>
        /// Returns true only when Software\Adobe\Acrobat Reader exists under HKEY_CURRENT_USER; any
        /// registry exception gives false.
        /// </summary>
        public static bool IsInstalled()
        {
            try
            {
                var softwareRKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software");
                if (softwareRKey != null)
                {
                    var adobeRKey = softwareRKey.OpenSubKey("Adobe");
                    if (adobeRKey != null)
                    {
                        var acrobatReaderRKey = adobeRKey.OpenSubKey("Acrobat Reader");
                        if (acrobatReaderRKey != null)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        // ReSharper disable once InconsistentNaming
        public static bool Print(string pdfFileName)
        {
            try
            {
                // GetPath returns null when it finds no Reader key or install path, and the
                // executable must also exist on disk before anything is started.
                var path = GetPath();
                if (path != null && File.Exists(path))
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo(path);
                    // Runs Reader with its /p switch and the file name in quotes, so a path that
                    // contains spaces stays one argument.
                    startInfo.Arguments = String.Format("/p \"{0}\"", pdfFileName);
                    Process process = Process.Start(startInfo); //пытаемся запустить процесс на печать
                    // True means the process was started, not that printing finished or succeeded.
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static string GetPath()
        {
            try
            {
                // Checks the same key chain as below first, so a missing Reader key returns null
                // before the version lookup.
                if (!IsInstalled())
                {
                    return null;
                }
                var softwareRKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software");
                if (softwareRKey != null)
                {
                    var adobeRKey = softwareRKey.OpenSubKey("Adobe");
                    if (adobeRKey != null)
                    {
                        var acrobatReaderRKey = adobeRKey.OpenSubKey("Acrobat Reader");
                        if (acrobatReaderRKey != null)
                        {
                            // Version subkey names are ordered by their ToInt value and the last
                            // one is taken, so the winner is the name that ToInt ranks highest,
                            // not the subkey added last.
                            var versionsSortedByFolder = acrobatReaderRKey.GetSubKeyNames().OrderBy(xe => xe.ToInt());
                            if (versionsSortedByFolder.Count() > 0)
                            {
                                var majorVersion = versionsSortedByFolder.Last();
                                var versionRKey = acrobatReaderRKey.OpenSubKey(majorVersion);
                                if (versionRKey != null)
                                {
                                    var installPath = versionRKey.OpenSubKey("InstallPath");
                                    if (installPath != null && installPath.ValueCount > 0)
                                    {
                                        // The folder comes from the key's default, unnamed value,
                                        // which GetValue(null) reads; if that value is absent, the
                                        // ToString call throws and the catch returns null.
                                        var path = installPath.GetValue(null).ToString();
                                        if (path != null)
                                        {
                                            return Path.Combine(path, @"AcroRd32.exe");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
