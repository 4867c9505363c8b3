/*
 * Exposes the text Value of the header's category element as a BudgedHeaderCategory enum, parsed
 * again on every read.
 */
using System;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Kategoria dokumentu w nagłówku
    /// </summary>
    public class DocumentHeaderCategory: StringElement
    {
        /// <summary>
        /// Odczytana kategoria dokumentu
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public BudgedHeaderCategory Category
        {
            get
            {
                if (!string.IsNullOrEmpty(Value))
                {
                    BudgedHeaderCategory category = BudgedHeaderCategory.None;
                    // The match is case-sensitive. If no member matches, TryParse overwrites the
                    // None set above with the enum's zero value.
                    Enum.TryParse(Value, out category);
                    return category;
                }
                return BudgedHeaderCategory.None;
            }
        }
    }
}
