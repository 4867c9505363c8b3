using Solmeren.Common.Interfeces;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties.MarkElements;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    /// <summary>
    /// The in-memory act document together with its attachments and signature state.
    /// </summary>
    public interface ILegalActXmlFile
    {
        /// <summary>
        /// Identyfikator lapx'a
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Właściwości pliku
        /// </summary>
        Mark Mark { get; }

        /// <summary>
        /// Zawartość Xml aktu prawnego
        /// </summary>
        XElement XmlDocument { get; }

        /// <summary>
        /// Drzewko Xml aktu prawnego z namespace na tagu glownym.
        /// </summary>
        XElement XmlDocumentWithNamespace { get; }

        /// <summary>
        /// Wersja programu, w którym wykonana została edycja
        /// </summary>
        EditorVersion EditorVersion { get; }

        /// <summary>
        /// Wszystkie załączniki w pliku xml
        /// </summary>
        LegalActXmlAttachment[] AllAttachments { get; }

        /// <summary>
        /// Załączniki wewnętrzne tekstowe i binarne w pliku xml
        /// </summary>
        LegalActXmlAttachment[] InternalAttachments { get; }

        /// <summary>
        /// Załączniki binarne w pliku xml
        /// </summary>
        LegalActXmlAttachment[] BinaryAttachments { get; }

        /// <summary>
        /// Czy w pliku xml istnieją załączniki(wewnętrzne i binarne)
        /// </summary>
        bool HasAttachments { get; }

        /// <summary>
        /// Sprawdzenie czy plik jest podpisany
        /// </summary>
        bool IsSigned { get; }

        /// <summary>
        /// Finds elements under baseElement by following the child names one level at a time.
        /// </summary>
        IEnumerable<XElement> GetElements(string baseElement, params string[] children);

        /// <summary>
        /// Removes the signature elements from the act XML, after which IsSigned turns false.
        /// </summary>
        void RemoveSingnatures();

        /// <summary>
        /// Sets the named element to the given content.
        /// </summary>
        void SetElement(string elementName, params XObject[] content);
    }
}
