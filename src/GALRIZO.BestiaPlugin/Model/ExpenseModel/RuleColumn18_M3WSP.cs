/*
 * Decides whether a position belongs to group M3WSP. It tries the inherited group test, then
 * RuleBase's common-group test, then the paragraph list, and stops at the first one that accepts.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    public class RuleColumn18_M3WSP : RuleBase, IRuleGroup
    {
        public override string GroupName => "M3WSP";

        protected override List<string> GetParagraphs()
        {
            // Paragraph 603 alone is used when GetParagraphsWithP4 yields nothing.
            var _fromBase = GetParagraphsWithP4();

            if (_fromBase.Count > 0)
            {
                return _fromBase;
            }
            else
            {
                return new List<string>() { "603" };
            }
        }

        public override bool IsPositionInGroup(IBudgedPositonBase budgedPosition)
        {
            // P4 is refreshed from the position on each call, so one rule instance can be checked
            // against several positions in turn.
            this.P4 = budgedPosition.GetP4;
            if (isPositionInGroup(budgedPosition))
            {
                return true;
            }
            else if (this.IsPositionPartOfCommonGroup(budgedPosition))
            {
                return true;
            }
            else if (ParagraphIsInList(budgedPosition))
            {
                return true;
            }
            return false;
        }
    }
}
