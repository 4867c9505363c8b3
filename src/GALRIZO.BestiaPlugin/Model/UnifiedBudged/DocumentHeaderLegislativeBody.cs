/*
 * Exposes the text Value of the header's legislative-body element as a
 * BudgetHeaderLegislativeBodyType enum, parsed on each read.
 */
using System;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Organ podejmujący dokument
    /// </summary>
    public class DocumentHeaderLegislativeBody: StringElement
    {
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public BudgetHeaderLegislativeBodyType Category
        {
            get
            {
                if (!string.IsNullOrEmpty(Value))
                {
                    BudgetHeaderLegislativeBodyType legislativeBodyType = BudgetHeaderLegislativeBodyType.None;
                    // Spaces are replaced because enum member names cannot contain them. A stored
                    // "A B" is looked up as the member "A_B", and a failed lookup yields the zero
                    // value.
                    Enum.TryParse(Value.Replace(" ", "_"), out legislativeBodyType);
                    return legislativeBodyType;
                }
                return BudgetHeaderLegislativeBodyType.None;
            }
        }
    }
}
