using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Forma zapisu załącznika WPF
    /// </summary>
    public class WpfAttachment : AttachmentBase
    {
        /// <summary>
        /// Opis
        /// </summary>
        [XmlElement("Opis")]
        public StringElement Description { get; set; }
        /// <summary>
        /// Pozycje
        /// </summary>
        [XmlElement("Pozycja")]
        public WpfAttachmentPosition[] Position { get; set; }
        /// <summary>
        /// <inheritdoc/>.<br/>
        /// Jest to nazwa załącznika, która jest wykorzystywana podczas jego szukania zarówno w generowaniu
        /// załacznika jak i w odczycie załączników
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This string is the key used to find the attachment, both when generating attachments
            // and when reading them. Renaming it breaks those lookups.
            return "WPF";
        }
    }
}
