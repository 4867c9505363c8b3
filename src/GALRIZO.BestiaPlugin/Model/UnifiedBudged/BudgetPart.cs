/*
 * Text element whose Type parses Value by name into BudgetPartType. An empty Value gives None, and
 * otherwise the result of Enum.TryParse is returned even when parsing fails.
 */
using GALRIZO.BestiaPlugin.Enums;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public class BudgetPart : StringElement
    {
        [XmlIgnore]
        public BudgetPartType Type
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Value))
                {
                    var type = BudgetPartType.None;
                    System.Enum.TryParse(this.Value, out type);
                    return type;
                }

                return BudgetPartType.None;
            }
        }

    }
}
