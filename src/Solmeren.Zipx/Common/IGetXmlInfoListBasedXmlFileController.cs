using Solmeren.Zipx.Package.RootElements.XmlFiles;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.Zipx.Common
{
    /// <summary>
    /// Each overload reads the same file list from a different source: parsed XML, raw XML text, or
    /// an open package.
    /// </summary>
    public interface IGetXmlInfoListBasedXmlFileController : IDisposable
    {
        /// <summary>
        /// Metoda służąca do pobierania informacji o występujących w pliku XML plikach
        /// </summary>
        /// <returns>Lista informacji o plikach</returns>
        /// <returns>Instancja obiektu opisującego element należy do kontroli programu wywołującego 
        /// i musi być zwolniona po zakończeniu pracy.</returns>
        List<IXmlInfo> GetXmlInfoListBasedXmlFile(XElement xml);

        /// <summary>
        /// Metoda służąca do pobierania informacji o występujących w pliku XML plikach
        /// </summary>
        /// <returns>Lista informacji o plikach</returns>
        /// <returns>Instancja obiektu opisującego element należy do kontroli programu wywołującego 
        /// i musi być zwolniona po zakończeniu pracy.</returns>
        List<IXmlInfo> GetXmlInfoListBasedXmlFile(string xmlText);

        /// <summary>
        /// Reads the list straight from an open package, not from XML that the caller passes in.
        /// </summary>
        List<IXmlInfo> GetXmlInfoListBasedXmlFile(IZipxFileController zipx);
    }
}
