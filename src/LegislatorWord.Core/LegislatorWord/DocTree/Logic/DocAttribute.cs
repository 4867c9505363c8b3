/*
 * Serializable holder tying a group attribute to a value, a number, an optional document type
 * attribute and two field-creation flags. The constructors set only the attribute and the value.
 */
using System;

namespace LegislatorWord.DocTree.Logic
{
    [Serializable]
    public class DocAttribute : IDocAttribute
    {
        public int Nr { get; set; }

        public IDocGroupAttribute Attribute { get; set; }

        public IDocTypeAttribute DocTypeAttribute { get; set; }

        public string Value { get; set; }

        public bool CreateField { get; set; }

        public bool CreateAsUserField { get; set; }

        public DocAttribute(IDocGroupAttribute attr)
        {
            this.Attribute = attr;
        }

        /// <summary>
        /// With the single-argument constructor, Value stays null.
        /// </summary>
        public DocAttribute(IDocGroupAttribute attr, string value) : this(attr)
        {
            this.Value = value;
        }
    }
}
