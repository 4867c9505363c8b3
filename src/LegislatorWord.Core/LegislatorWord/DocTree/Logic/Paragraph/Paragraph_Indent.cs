/*
 * Describes a paragraph indent as an amount in points plus a separate Minus sign flag, with Type
 * choosing between a numeric value and the global left indent. It also collects TextType_Indent
 * entries in a list that cannot be replaced from outside and that XML serialization skips. Every
 * constructor chains to the parameterless one, so Type starts as NumericValueInPoints and the
 * amount at zero.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    [Serializable()]
    public class Paragraph_Indent : IParagraph_Indent
    {
        [Serializable()]
        public enum ParagraphIndentType
        {
            NumericValueInPoints = 1,
            GlobalLeftIndent = 2
        }

        public ParagraphIndentType Type { get; set; }
        public float IdentInPoints { get; set; }
        public bool Minus { get; set; }

        private List<ITextType_Indent> textIndents = new List<ITextType_Indent>();

        /// <summary>
        /// Read-only and live: entries go in through AddTextTypeIndent or by changing the returned
        /// list.
        /// </summary>
        [XmlIgnore]
        public List<ITextType_Indent> TextTypeIndents
        {
            get
            {
                return textIndents;
            }
        }

        public Paragraph_Indent()
        {
            IdentInPoints = 0;
            Type = ParagraphIndentType.NumericValueInPoints;       
        }

        public Paragraph_Indent(bool minus)
            : this()
        {
            Minus = minus;
        }

        /// <summary>
        /// Splits off the sign: -12.5 gives Minus true and IdentInPoints 12.5, while 0 or 12.5 give
        /// Minus false with the value unchanged.
        /// </summary>
        public Paragraph_Indent(float indentIdPoints)
            : this()
        {
            IdentInPoints = indentIdPoints;
            Minus = indentIdPoints < 0;
            if(Minus)
            {
                IdentInPoints = indentIdPoints * -1;
            }
        }

        /// <summary>
        /// Tworzy element dla wci?cia typu Type
        /// </summary>
        public Paragraph_Indent(ParagraphIndentType type)
            :this()
        {
            Type = type;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so Type is NumericValueInPoints; the value is
        /// stored as given, without the sign split.
        /// </summary>
        public Paragraph_Indent(float indentIdPoints, bool minus)
            : this()
        {
            IdentInPoints = indentIdPoints;
            Minus = minus;
        }

        public void AddTextTypeIndent(ITextType_Indent t)
        {
            textIndents.Add(t);
        }
    }
}
