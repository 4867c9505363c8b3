/*
 * Reads a legal-act mark from a zipx package. If the package has XML content, the mark is built
 * from its metryka/metryczka child element. Otherwise the package's own mark is returned. The
 * parameterless overload asks the user to pick a file first.
 */
using System;
using System.Xml.Linq;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using System.Windows.Forms;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.MarkElements;

namespace Solmeren.OfficeMailbox.Forms.Services
{
    public class LegalActMarkFromFileService
    {
        public Mark GetLegalActMarkFromFile(string fileName)
        {
            // The using block disposes the package controller on every path, including the early
            // returns.
            using (IZipxFileController zipxFile = ZipxFileController.Open(fileName))
            {
                var xEl = zipxFile.GetXml();

                // When XML is present but lacks the element, null is returned without falling back
                // to GetMark.
                if (xEl.IsNotNull())
                {
                    var xmlMark = xEl.GetChildElement("metryka", "metryczka");

                    if (xmlMark.IsNotNull())
                    {
                        var legalActMark = new Mark();
                        legalActMark.SetLegalActMark(xmlMark);
                        return legalActMark;
                    }
                }
                else
                {
                    Mark mark = zipxFile.GetMark();
                    if (mark.IsNotNull())
                    {
                        return mark;
                    }
                }
            }

            return null;
        }

        public Mark GetLegalActMarkFromFile()
        {
            using (var dialog = new System.Windows.Forms.OpenFileDialog())
            {
                // Only *.zipx files are offered; cancelling the dialog returns null.
                dialog.Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return GetLegalActMarkFromFile(dialog.FileName);
                }
            }

            return null;
        }
    }
}
