/*
 * Exposes the text Value of a unit-type XML element as a BudgetHeaderUnitType enum, and prints
 * that enum's description.
 */
using GALRIZO.BestiaPlugin.Enums;
using System;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Typ Jednostki budżetowej
    /// </summary>
    public class BudgetUnitType: StringElement
    {
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public BudgetHeaderUnitType Type
        {
            get 
            {
                if (!string.IsNullOrEmpty(Value))
                {
                    BudgetHeaderUnitType unitType = BudgetHeaderUnitType.None;
                    // A failed parse sets unitType to the enum's zero value. A numeric string such
                    // as "2" converts even if no member has that number.
                    Enum.TryParse(Value, out unitType);
                    return unitType;
                }
                return BudgetHeaderUnitType.None;
            }
        }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // An empty Value prints the description of None.
            return Type.GetDescription();
        }
    }
}
