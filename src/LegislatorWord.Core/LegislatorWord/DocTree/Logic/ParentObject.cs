/*
 * Describes how to locate a related element by its symbol and compare one of its attributes with
 * an attribute of the current element. It also provides the string comparison used for that.
 * CompareAttributes either demands exact equality or, in the similar mode, a looser match that
 * ignores case, Polish diacritics and a short word ending.
 */
using System;

namespace LegislatorWord.DocTree.Logic
{
    [Serializable]
    public class ParentObject : IParentObject
    {
        [Serializable]
        public enum ParentObjectType
        {
            parentOfElemToFind,
            elemToFind
        }


        /// <summary>
        /// similar - true gdy jeden atrybuty? zawiera się w drugim
        /// same - true gdy atrybuty taki sam
        /// </summary>
        [Serializable]
        public enum AttributeComparisonType
        {
            similar,
            same
        }

        public bool SetToParent { get; set; }
        public string ElemToFindSymbol { get; set; }
        public string ElemToFindAttributeSymbol { get; set; }
        public string ElemAttributeSymbol { get; set; }

        public ParentObjectType TypeOfParent { get; set; }
        public AttributeComparisonType TypeOfAttributeComparison { get; set; }

        public ParentObject(ParentObjectType parentObjectType, string elemToFindSymbol, string elemToFindAttributeSymbol, string elemAttributeSymbol, AttributeComparisonType attributeComparisonType)
        {
            this.TypeOfParent = parentObjectType;
            this.ElemToFindSymbol = elemToFindSymbol;
            this.ElemToFindAttributeSymbol = elemToFindAttributeSymbol;
            this.ElemAttributeSymbol = elemAttributeSymbol;
            this.TypeOfAttributeComparison = attributeComparisonType;
        }

        /// <summary>
        /// Returns false whenever either string is null or empty, whatever the mode. In the similar
        /// mode both strings are lowercased and stripped of diacritics. If their lengths differ,
        /// two characters are cut from the longer and one from the shorter; equal lengths are
        /// compared whole. Example: "Ustawy" and "ustawie" (6 and 7 characters) both become
        /// "ustaw", so the result is true.
        /// </summary>
        public static bool CompareAttributes(AttributeComparisonType comparisonType, string attr1, string attr2)
        {
            if (!string.IsNullOrEmpty(attr1) && !string.IsNullOrEmpty(attr2))
            {
                switch (comparisonType)
                {
                    case AttributeComparisonType.similar:
                        {
                            string _attr1 = attr1.ToLower();
                            _attr1 = ReplacePolishChars(_attr1);
                            string _attr2 = attr2.ToLower();
                            _attr2 = ReplacePolishChars(_attr2);

                            // The length test reads the original strings; each replacement swaps
                            // one character for one, so it does not change the lengths being
                            // compared.
                            if (attr1.Length > attr2.Length)
                            {
                                _attr1 = _attr1.Substring(0, _attr1.Length - 2);
                                _attr2 = _attr2.Substring(0, _attr2.Length - 1);
                            }
                            else if (attr1.Length < attr2.Length)
                            {
                                _attr1 = _attr1.Substring(0, _attr1.Length - 1);
                                _attr2 = _attr2.Substring(0, _attr2.Length - 2);
                            }

                            return _attr1 == _attr2;
                        }
                    case AttributeComparisonType.same:
                        {
                            // Exact, case-sensitive ordinal comparison with no normalization.
                            return attr1 == attr2;
                        }
                }
            }
            return false;
        }

        /// <summary>
        /// Maps lowercase letters with diacritics to their base letters only; uppercase forms are
        /// left alone, and the only caller lowercases first.
        /// </summary>
        private static string ReplacePolishChars(string t)
        {
            string _t = t;
            _t = _t.Replace("ą", "a");
            _t = _t.Replace("ć", "c");
            _t = _t.Replace("ę", "e");
            _t = _t.Replace("ł", "l");
            _t = _t.Replace("ń", "n");
            _t = _t.Replace("ó", "o");
            _t = _t.Replace("ś", "s");
            _t = _t.Replace("ź", "z");
            _t = _t.Replace("ż", "z");
            return _t;
        }
    }
}
