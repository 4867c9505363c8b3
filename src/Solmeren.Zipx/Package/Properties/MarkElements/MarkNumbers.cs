/*
 * Stores a mark's numbers as entries of a MarkNumberType and a text value. Lookups walk the list
 * in order and return the first entry of the requested type, with Default as the usual type.
 * GetNumber returns the entry or null, while GetNumberText returns its text or an empty string.
 * Add appends without checking, so for repeated types only the first entry is ever found.
 */
namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    using System.Xml.Linq;
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Extensions;

    public class MarkNumbers : ZipxXmlBaseCollection<MarkNumber>
    {
        [PropertyVisibility(false)]
        public MarkNumber Default => this.list != null && list.Count > 0 ? this.GetNumber(MarkNumberType.Default) : null;

        public MarkNumbers() { }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                foreach (XElement elem in xml.Elements())
                {
                    MarkNumber number = new MarkNumber();
                    number.LoadXml(elem);
                    this.list.Add(number);
                }
            }
        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "mark");
        }

        /// <summary>
        /// Example: entries (Other, "12") and (Default, "3") give "3" for Default; a type that is
        /// not present gives string.Empty, never null.
        /// </summary>
        public string GetNumberText(MarkNumberType type)
        {
            if (this.list != null && this.list.Count > 0)
            {
                foreach (MarkNumber number in this.list)
                {
                    if (number.Type == type)
                    {
                        return number.Number;
                    }
                }
            }
            return string.Empty;
        }

        public string GetNumberText() => this.GetNumberText(MarkNumberType.Default);

        /// <summary>
        /// Same first-match rule as GetNumberText, but returns the entry itself so callers can tell
        /// a missing number from an empty one.
        /// </summary>
        public MarkNumber GetNumber(MarkNumberType type)
        {
            if (this.list != null && this.list.Count > 0)
            {
                foreach (MarkNumber number in this.list)
                {
                    if (number.Type == type)
                    {
                        return number;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// No duplicate check; a second entry of an existing type is stored but hidden from both
        /// lookups.
        /// </summary>
        public MarkNumbers Add(MarkNumberType type, string number)
        {
            this.list.Add(new MarkNumber { Type = type, Number = number });
            return this;
        }
    }

    public class MarkNumber : ZipxXmlBase
    {
        /// <summary>
        /// New entries start as Default, so Add(type, ...) or loaded data must set any other type.
        /// </summary>
        public MarkNumber() => this.Type = MarkNumberType.Default;

        public MarkNumberType Type { get; set; }

        public string Number { get; set; }

        protected override XName N(string localName) => this.Get(localName, "mark");
    }
}
