using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Forma zapisu załącznika zawierającego tekst w textformat
    /// </summary>
    public class RtfText : AttachmentBase
    {
        /// <summary>
        /// Tekst
        /// </summary>
        [XmlElement("RTF")]
        public StringElement RTF { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Unlike the other attachments, this returns the RTF content, or empty when it is
            // absent, not a fixed attachment name.
            return RTF.IsNotNull() ? RTF.Value : string.Empty;
        }
    }
}
