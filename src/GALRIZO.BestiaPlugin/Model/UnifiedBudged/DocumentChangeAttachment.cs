/*
 * Serves as the base for the gainings and expenses summaries: an array of grouped positions read
 * from Pozycja elements and grown one item at a time by Add. The two empty subclasses let callers
 * and DocumentChanges.Find tell the attachments apart by type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public abstract class DocumentChangeAttachment : IComparable
    {
        [XmlElement("Pozycja")]
        public DocumentChangeGroupedPosition[] Positions { get; set; }

        #region Methods
        public void Add(DocumentChangeGroupedPosition position)
        {
            if (position.IsNotNull())
            {
                // Rebuilds the array on each call; a null position is skipped and new ones go at
                // the end.
                List<DocumentChangeGroupedPosition> positionList = new List<DocumentChangeGroupedPosition>();

                if (Positions.IsNotNull())
                    positionList.AddRange(Positions);

                positionList.Add(position);

                Positions = positionList.ToArray();
            }
        }
        #endregion

        #region IComparable
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    public class DocumentChangeAttachmentGainings : DocumentChangeAttachment
    {
    }

    public class DocumentChangeAttachmentExpenses : DocumentChangeAttachment
    {
    }
}
