/*
 * Serializable pairing of an attribute symbol with a list of value parts and a field-creation
 * flag. The constructors chain so that Value is already a list before any single part is added to
 * it.
 */
using System;
using System.Collections.Generic;

namespace LegislatorWord.DocTree.Logic
{
    [Serializable]
    public class RegExAttribute : IRegExAttribute
    {
        public string AttributeSymbol { get; set; }

        public IDocGroupAttribute Attribute { get; set; }

        public List<IPartOfAttributeValue> Value { get; set; }

        public bool CreateField { get; set; }

        public RegExAttribute()
        {
            this.Value = new List<IPartOfAttributeValue>();
        }

        public RegExAttribute(string attr) : this()
        {
            this.AttributeSymbol = attr;
        }

        public RegExAttribute(string attr, IPartOfAttributeValue value) : this(attr)
        {
            this.Value.Add(value);
        }

        public RegExAttribute(string attr, IPartOfAttributeValue value, bool createField) : this(attr, value)
        {
            this.CreateField = createField;
        }

        /// <summary>
        /// Uses the given list itself as Value, in place of the empty one from the parameterless
        /// constructor. Later changes to that list by the caller show here, and a null argument
        /// leaves Value null.
        /// </summary>
        public RegExAttribute(string attr, List<IPartOfAttributeValue> value) : this(attr)
        {
            this.Value = value;
        }

        public RegExAttribute(string attr, List<IPartOfAttributeValue> value, bool createField) : this(attr, value)
        {
            this.CreateField = createField;
        }

    }
}
