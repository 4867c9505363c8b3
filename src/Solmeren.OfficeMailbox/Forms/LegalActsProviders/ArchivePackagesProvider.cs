/*
 * Lets the user pick an archive package .zip in a standard open-file dialog and returns its path
 * wrapped in an ArchivePackageInfo, or null when the dialog is cancelled. Saving goes to a shared
 * file helper with the same zip filter. The dialog's starting folder comes from a DefaultDirectory
 * element in the application config, but only when that folder exists.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.ArchivePackages;
using Solmeren.OfficeMailbox.Providers.ArchivePackages.Interfaces;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
    public class ArchivePackagesProvider : IArchivePackagesProvider
    {
        public ArchivePackagesProvider()
        {

        }

        public IArchivePackageInfo SelectArchivePackage()
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                try
                {
                    // When GetConfig returns null, InitialDirectory stays unset and the dialog
                    // uses its own default; any exception while reading the config falls back to
                    // the user's Documents folder in the catch below.
                    var config = Solmeren.Common.Utils.GetConfig();
                    if (config != null)
                    {
                        // Takes the first element named DefaultDirectory anywhere in the config,
                        // matching on the local name so XML namespaces are ignored.
                        var path = config.Descendants()
                            .Where(xe => xe.Name.LocalName == "DefaultDirectory")
                            .FirstOrDefault()
                            .Value();

                        if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                        {
                            openFileDialog.InitialDirectory = path;
                        }
                        else
                        {
                            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        }
                    }
                }
                catch
                {
                    openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                openFileDialog.Title = "Otwórz paczkę archiwalną (*.zip)";
                openFileDialog.DefaultExt = "*.zip";
                openFileDialog.Filter = "Pliki paczki archiwalnej (*.zip)|*.zip";

                // Only an OK result produces a package; on cancel the using block disposes the
                // dialog and null is returned.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return new ArchivePackageInfo(openFileDialog.FileName);
                }
            }
            return null;
        }

        public void SaveArchivePackage(string filePath, string fileName)
        {
            // A null or empty target path ends the call without reaching the save helper.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            System.IO.FileIOHelpers.SaveFile(filePath, fileName, "Pliki paczki archiwalnej (*.zip)|*.zip", "Zapisz plik wniosku o ogłoszenie (*.zip)");
        }
    }
}
