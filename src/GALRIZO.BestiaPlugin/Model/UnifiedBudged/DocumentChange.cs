/*
 * Holds the list of amending documents read from repeated DokumentZmieniajacy elements, plus two
 * in-memory summaries of grouped positions, one for gainings and one for expenses. The summaries
 * are excluded from XML and the constructor creates them empty, so they are filled only by calling
 * Add on them. Find picks one summary by attachment name and returns its first position matching a
 * given position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public class DocumentChanges : IComparable
    {
        /// <summary>
        /// Typed as object[] with the element mapped to DocumentChange, so the serializer fills it
        /// with DocumentChange instances; Documents narrows it back to that type.
        /// </summary>
        [XmlElement("DokumentZmieniajacy", typeof(DocumentChange))]
        public object[] Items { get; set; }

        #region IComparable
        /// <summary>
        /// Orders by hash code rather than content, and any instance ranks after null.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion

        #region Properties
        [XmlIgnore]
        public DocumentChange[] Documents
        {
            get
            {
                if (Items.IsNotNull())
                {
                    // Filters by the short type name and returns null, not an empty array, when
                    // Items is null.
                    return Items.Where(x => x.GetType().Name.Equals(typeof(DocumentChange).Name)).Cast<DocumentChange>().ToArray();
                }
                return null;
            }
        }

        [XmlIgnore]
        public DocumentChangeAttachmentGainings GainingsSummaryPositions { get; set; }

        [XmlIgnore]
        public DocumentChangeAttachmentExpenses ExpensesSummaryPositions { get; set; }
        #endregion

        public DocumentChanges()
        {
            GainingsSummaryPositions = new DocumentChangeAttachmentGainings();
            ExpensesSummaryPositions = new DocumentChangeAttachmentExpenses();
        }

        #region Methods
        public DocumentChangeGroupedPosition Find(Position position, string attachmentName = UnifiedBudgetConsts.Dochody)
        {
            DocumentChangeAttachment attachment = null;
            // Only Dochody and Wydatki select a summary; any other name leaves attachment null and
            // Find returns null.
            switch (attachmentName)
            {
                case UnifiedBudgetConsts.Dochody:
                    attachment = GainingsSummaryPositions;
                    break;
                case UnifiedBudgetConsts.Wydatki:
                    attachment = ExpensesSummaryPositions;
                    break;
            }

            if (attachment.IsNotNull() && attachment.Positions.IsNotNull())
            {
                // Chapter, Section and Kind left null on a stored position act as wildcards, while
                // ParagraphSymbol must match exactly. Example: a stored position with no chapter,
                // section 010 and paragraph 075 with P4 0 has symbol 0750, so it matches a
                // position in any chapter of section 010 whose symbol is 0750.
                return attachment.Positions.FirstOrDefault(x =>
                    (!x.Chapter.IsNotNull() || x.Chapter.Equals(position.Chapter)) &&
                    (!x.Section.IsNotNull() || x.Section.Equals(position.Section)) &&
                    x.ParagraphSymbol.Equals(position.ParagraphSymbol) &&
                    (!x.Kind.IsNotNull() || x.Kind.Equals(position.Kind)));
            }
            return null;
        }

        public void Add(DocumentChange document)
        {
            if (document.IsNotNull())
            {
                // Copies the array into a list and back, so each call allocates a new array; a
                // null document is ignored and insertion order is kept.
                List<object> documentList = new List<object>();

                if (Items.IsNotNull())
                    documentList.AddRange(Items);

                documentList.Add(document);

                Items = documentList.ToArray();
            }
        }
        #endregion
    }

    public class DocumentChange : DocumentBase
    {
    }
}
