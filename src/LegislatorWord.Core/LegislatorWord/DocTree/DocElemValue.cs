/*
 * Wraps a string Value and an optional second string Prim, trimming whitespace on most paths, and
 * offers a static test of whether the value differs between two wrappers.
 */
using System;

namespace LegislatorWord.DocTree
{
    [Serializable]
    public class DocElemValue : IDocElemValue
    {
        private string value1;
        public string Value
        {
            get
            {
                return value1;
            }
            set
            {
                // Trim is called on the assigned string, so assigning null throws a
                // NullReferenceException.
                value1 = value.Trim();
            }
        }

        private string prim1;
        public string Prim
        {
            get
            {
                return prim1;
            }
            set
            {
                prim1 = value.Trim();
            }
        }

        /// <summary>
        /// Value starts as an empty string here, while Prim stays null.
        /// </summary>
        public DocElemValue()
        {
            value1 = String.Empty;
        }

        /// <summary>
        /// A null argument leaves Value null, unlike the parameterless constructor, which gives an
        /// empty string.
        /// </summary>
        public DocElemValue(string value)
        {
            if (value != null)
                this.value1 = value.Trim();
        }

        /// <summary>
        /// Stores the value as given, so " a " stays " a ".
        /// </summary>
        public DocElemValue(string value, Boolean notTrimSpaces)
        {
            if (value != null)
                this.value1 = value;
        }

        public DocElemValue(string value, string prim) : this(value)
        {
            if (prim != null)
                this.prim1 = prim.Trim();
        }

        /// <summary>
        /// Only Value is compared, not Prim; two nulls give false, a single null gives true, and
        /// "a" against "a" gives false.
        /// </summary>
        public static Boolean ValueChanged(IDocElemValue oldVal, IDocElemValue newVal)
        {
            if (oldVal != null && newVal != null)
            {
                return oldVal.Value != newVal.Value;
            }
            else
            {
                return !(oldVal == null && newVal == null);
            }
        }
    }
}
