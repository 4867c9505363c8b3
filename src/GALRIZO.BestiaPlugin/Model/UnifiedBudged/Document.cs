using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Dokument Budżetu w wersji ujednolicone dokumenty budżetowe
    /// </summary>
    public abstract class DocumentBase : IComparable
    {
        /// <summary>
        /// Id
        /// </summary>
        [XmlAttribute("Id")]
        public string Id { get; set; }
        /// <summary>
        /// Wersja
        /// </summary>
        [XmlAttribute("Wersja")]
        public string Version { get; set; }
        /// <summary>
        /// ConstId
        /// </summary>
        [XmlAttribute("ConstId")]
        public string ConstId { get; set; }
        /// <summary>
        /// Nagłowek
        /// </summary>
        [XmlElement("Naglowek")]
        public DocumentHeader Header { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument sorts after this object. Order comes from hash codes, not from Id or
            // Version.
            if (obj.IsNull()) return 1;
            // Derived documents inherit this ordering unchanged.
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }

    /// <summary>
    /// Dokument Budżetu w wersji ujednolicone dokumenty budżetowe
    /// </summary>
    public class Document : DocumentBase
    {
        /// <summary>
        /// ParametryWydruku
        /// </summary>
        [XmlElement("ParametryWydruku")]
        public PrinterSettings PrinterSettings { get; set; }
        /// <summary>
        /// DokumentyZmieniajace
        /// </summary>
        [XmlElement("DokumentyZmieniajace")]
        public DocumentChanges Changes { get; set; }
        /// <summary>
        /// Załączniki
        /// </summary>
        [XmlElement("Zalaczniki")]
        public Attachments Attachments { get; set; }
    }
}
