/*
 * Checks that Besti@ XML taken from a zipx is a statement package: a null or empty path passes, a
 * root element named PaczkaSprawozdan passes, and any other root throws ArgumentException.
 */
using System;
using System.IO.Compression;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Actions
{
    internal class XmlSourceForReportTypeValidator
    {
        internal bool ValidateStatementReportFromZipx(string pathToXml)
        {
            if (string.IsNullOrEmpty(pathToXml))
            {
                // No path means the package holds no Besti@ XML yet, so there is nothing to
                // conflict with.
                return true;
            }

            XElement element = XElement.Load(pathToXml);
            if (element.Name.LocalName == "PaczkaSprawozdan")
            {
                return true;
            }

            string message = string.Format("Ten plik zipx zawiera już dokument xml Besti@, który jest przeznaczony do innego typu raportów. Pliku xml nie można podmienić. Stwórz nowy dokument zipx w celu wykonania sprawozdania budżetu. ");
            // The method never returns false; a mismatch is reported only by this exception.
            throw new ArgumentException(message);
        }
    }
}
