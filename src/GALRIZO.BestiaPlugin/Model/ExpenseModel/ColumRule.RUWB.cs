/*
 * Rule for expense column 7 (group B1WIP) that keeps the base IsPositionInGroup. Its paragraphs
 * come from the dictionary filtered by P4, or else from a fixed list.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Abstraction;

namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    /// <summary>
    /// Zasady wykazu wydatków (RUWB) (kolumna 7)
    /// </summary>
    public class RuleColumn7_B1WIP : RuleBase, IRuleGroup
    {
        /// <summary>
        /// Nazwa grupy klasyfikacyjnej dla kolumny 7
        /// </summary>
        public override string GroupName => "B1WIP";

        protected override List<string> GetParagraphs()
        {
            var paragraphsWithP4 = GetParagraphsWithP4();
            if (paragraphsWithP4.Count > 0)
                return paragraphsWithP4;
            // Returned only when the dictionary gives no P4-filtered paragraphs for B1WIP.
            return new List<string>() { "401", "402", "404", "405", "406", "407", "408", "409", "410", "411", "412", "417", "418", "471", "478" };
        }
    }
}
