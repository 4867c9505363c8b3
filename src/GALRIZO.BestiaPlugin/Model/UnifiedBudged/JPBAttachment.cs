using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Załącznik JPB
    /// </summary>
    public abstract class JPBAttachment : AttachmentBase
    {
        /// <summary>
        /// Jednostki
        /// </summary>
        [XmlElement("Jednostka")]
        public JPBAttachmentUnit[] Units { get; set; }
    }
}
