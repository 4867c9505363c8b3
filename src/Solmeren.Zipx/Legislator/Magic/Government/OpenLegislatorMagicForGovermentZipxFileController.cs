/*
 * Extracts the JALTAVEL entry of a zipx package as a .docx into a folder under the temp directory,
 * raises BeforeOpen with that path, then starts the file with the shell's default handler. The
 * constructor flag decides whether a config.txt holding the source zipx path is written beside the
 * document. A missing path, a missing file or a failed extraction returns false.
 */
using Solmeren.Common.Interfeces;
using System;
using System.Diagnostics;
using System.IO;
using static Solmeren.Zipx.ZipxFiles;
using Solmeren.Zipx.Library;

namespace Solmeren.Zipx.Legislator.Magic.Government
{
    public class OpenLegislatorMagicForGovermentZipxFileController : IOpenLegislatorMagicForGovermentZIpxFileController
    {
        public event EventHandler<Solmeren.Common.Interfeces.EventArgs<string>> BeforeOpen;

        private bool configFileShouldBeAdded;

        public OpenLegislatorMagicForGovermentZipxFileController(bool isNewFileCreatedFromLegislator = false)
        {
            // The default constructor passes false here, so the config file is written unless the
            // caller says the document was created from the legislator.
            this.configFileShouldBeAdded = !isNewFileCreatedFromLegislator;
        }
        
        public void Dispose()
        {
        }
        public bool OpenLegislatorMagicForGovermentZipxFile(string zipxFilePath, out string docxFilePath)
        {
            docxFilePath = null;

            if (zipxFilePath.IsNotNullOrEmpty() && zipxFilePath.FileExists())
            {
                using (var zip = ZipxController.Open(zipxFilePath))
                {
                    // The cleaned short name names both the folder and the .docx, so two packages
                    // with the same short name share one folder and one target file.
                    var name = zip.FileName.FileGetShortName().RemoveEscapes().RemoveWhiteChars();
                    var documentFolderPath = Path.Combine(Path.GetTempPath(), "Legislator", "Magic!@#$" + name);

                    documentFolderPath.DirectoryCreate();

                    if (configFileShouldBeAdded)
                    {

                        using (var sw = new StreamWriter(Path.Combine(documentFolderPath, "config.txt")))
                        {
                            sw.WriteLine(zipxFilePath);
                        }
                    }
                    docxFilePath = Path.Combine(documentFolderPath, name + ".docx");
                    // Any earlier copy at the target path is removed first, so the file that is
                    // opened comes from this extraction.
                    docxFilePath.FileDelete();

                    // If extraction fails the method returns false, but docxFilePath still holds
                    // the target path set above.
                    if (zip.ExtractFileAs(JALTAVEL, docxFilePath))
                    {

                        // Handlers run before the process starts, so they can act on the extracted
                        // file before it opens.
                        if (BeforeOpen.IsNotNull())
                            BeforeOpen.Invoke(this, new Solmeren.Common.Interfeces.EventArgs<string>(docxFilePath));

                        Process.Start(docxFilePath);

                        return true;
                    }
                }
            }

            return false;
        }
    }
}
