/*
 * Attachment whose "Pozycja" elements are positions with divisions. Find returns the first
 * position equal to other in chapter, section, paragraph, paragraph extension and kind, or null if
 * none is equal.
 */
using System.Linq;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public abstract class AttachmentWithDivision : AttachmentBase
    {
        [XmlElement("Pozycja")] public PositionWithDivisions[]? Positions { get; set; }

        public PositionWithDivisions? Find(PositionWithDivisions other)
        {
            return Positions!.Where(x => x.Chapter.Equals(other.Chapter) &&
                                         x.Section.Equals(other.Section) &&
                                         x.Paragraph.Equals(other.Paragraph) &&
                                         x.ParagraphExtension.Equals(other.ParagraphExtension) &&
                                         x.Kind.Equals(other.Kind)
            ).FirstOrDefault();
        }
    }
}
