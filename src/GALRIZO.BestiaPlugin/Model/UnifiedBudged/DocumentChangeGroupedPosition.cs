/*
 * Models one budget position keyed by section, chapter, group, paragraph, P4 extension and kind,
 * with a value and before and after values, each mapped to an XML element. Derived properties join
 * paragraph and P4 into a lookup symbol and read P4 as a number, which decides IsValueInGroup. The
 * IBudgedPositonBase members are explicit, so they read and replace the element wrappers without
 * being serialized. BudgetYear and AttachmentType are kept out of XML and are set after loading by
 * PlanningDocument.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Enums;
using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public class DocumentChangeGroupedPosition : IBudgedPositonBase, IComparable
    {
        #region Properties
        [XmlElement("Dzial")]
        public StringElement Section { get; set; }

        [XmlElement("Rozdzial")]
        public StringElement Chapter { get; set; }

        [XmlElement("Grupa")]
        public StringElement Group { get; set; }

        [XmlElement("Paragraf")]
        public StringElement Paragraph { get; set; }

        [XmlElement("P4")]
        public StringElement ParagraphExtension { get; set; }

        [XmlElement("Rodzaj")]
        public KindElement Kind { get; set; }

        [XmlElement("NazwaZadania")]
        public StringElement TaskName { get; set; }

        [XmlElement("Wartosc")]
        public CurrencyElement Value { get; set; }

        [XmlElement("WartoscPrzed")]
        public CurrencyElement ValueBefore { get; set; }

        [XmlElement("WartoscPo")]
        public CurrencyElement ValueAfter { get; set; }
        #endregion

        #region Properties read-only
        public string ParagraphValue
        {
            get
            {
                if (Paragraph.IsNotNull())
                    return Paragraph.Value;

                return string.Empty;
            }
        }

        /// <summary>
        /// Example: paragraph 075 with P4 0 gives 0750; without a P4 element it gives 075; an empty
        /// paragraph gives an empty string even when P4 is set. DocumentChanges.Find matches on
        /// this value.
        /// </summary>
        public string ParagraphSymbol
        {
            get
            {
                if (Paragraph.IsNotNull())
                {
                    if (Paragraph.Value.IsNotNullOrEmpty() && ParagraphExtension != null)
                    {
                        return string.Format("{0}{1}", Paragraph.Value, ParagraphExtension.Value);
                    }

                    if (Paragraph.Value.IsNotNullOrEmpty())
                        return Paragraph.Value;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// TryParse leaves 0 on failure, so a missing or non-numeric P4 reads as 0; for example 7
        /// gives 7 and x gives 0.
        /// </summary>
        public int ParagraphExtensionIntValue
        {
            get
            {
                int intValue = 0;
                if (ParagraphExtension.IsNotNull())
                {
                    int.TryParse(ParagraphExtension.Value, out intValue);
                }
                return intValue;
            }
        }
        #endregion

        public bool IsValueInGroup()
        {
            // P4 values 0, 3 and 4 count as outside a group, and so does a missing or unparsable
            // P4 because it reads as 0; any other value, such as 6, is in a group.
            switch (this.ParagraphExtensionIntValue)
            {
                case 0:
                case 3:
                case 4:
                    return false;
                default:
                    return true;
            }
        }

        #region IBudgedPositonBase
        #region Set
        /// <summary>
        /// Explicit implementations are not public members, so XmlSerializer neither writes nor
        /// reads this value.
        /// </summary>
        ParagraphGroupType IBudgedPositonBase.ParagraphGroupType { get; set; }
        #endregion
        #region Get
        /// <summary>
        /// The getter reads Value directly, so Value must be set; the setter replaces the element
        /// with a new CurrencyElement.
        /// </summary>
        decimal IBudgedPositonBase.Value { get => this.Value.DecimalValue; set => this.Value = new CurrencyElement(value); }
        string IBudgedPositonBase.Group
        {
            get
            {
                if (!this.Group.IsNotNull())
                    return string.Empty;

                return Group.Value;
            }
            set
            {
                this.Group = new StringElement() { Value = value };
            }
        }
        int IBudgedPositonBase.GetP4 => ParagraphExtensionIntValue;
        /// <summary>
        /// A missing Kind reads as TaskKind.Brak; setting it replaces the element.
        /// </summary>
        TaskKind IBudgedPositonBase.BudgedKind { get => this.Kind.IsNotNull() ? this.Kind.Kind : TaskKind.Brak; set => this.Kind = new KindElement(value); }
        /// <summary>
        /// Unlike ParagraphSymbol, this returns the paragraph alone, without P4.
        /// </summary>
        string IBudgedPositonBase.SymbolParagraph
        {
            get
            {
                if (!Paragraph.IsNotNull())
                    return string.Empty;

                return Paragraph.Value;
            }
            set
            {
                this.Paragraph = new StringElement() { Value = value };
            }
        }
        #endregion
        #endregion

        #region IComparable
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion

        #region Extraproperties
        [XmlIgnore]
        public int BudgetYear { get; set; }

        [XmlIgnore]
        public AttachmentType AttachmentType { get; set; }

        /// <summary>
        /// Has no XmlIgnore, so it is written and read as an element named after the property.
        /// </summary>
        public bool ModifiedByLastAmendingDocument { get; set; }
        #endregion
    }
}
