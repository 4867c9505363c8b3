/*
 * Decides whether a position belongs to the shares column group; which groups count depends on
 * BudgetYear. IsPositionInGroup checks the position's own group first, then RuleBase's
 * common-group test, then the paragraph list.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    public class RuleColumn17_M2ZAU : RuleBase, IRuleGroup
    {
        public override string GroupName => groupName;
        /// <summary>
        /// Empty until GetParagraphs runs and sets it from BudgetYear.
        /// </summary>
        private string groupName = string.Empty;

        protected override List<string> GetParagraphs()
        {
            if (BudgetYear > 2018)
            {
                groupName = "M2ZAU";

            }
            else
            {
                groupName = "M2ZAU+M3WSP";
            }
            // When GetParagraphsWithP4 yields nothing, paragraph 601 alone is used.
            var _fromBase = GetParagraphsWithP4();

            if (_fromBase.Count > 0)
            {
                return _fromBase;
            }
            else
            {
                return new List<string>() { "601" };
            }


        }

        public override bool IsPositionInGroup(IBudgedPositonBase budgedPosition)
        {
            // P4 is taken from the position on every call, replacing the value from any earlier
            // position.
            this.P4 = budgedPosition.GetP4;
            if (!string.IsNullOrEmpty(budgedPosition.Group))
            {
                // Example: Group M3WSP is accepted for BudgetYear 2018. For 2019 it is not, and
                // the position falls through to the later tests.
                if (BudgetYear > 2018)
                {
                    if (budgedPosition.Group.Equals("M2ZAU"))
                        return true;

                }
                else
                {
                    if (budgedPosition.Group.Equals("M2ZAU") || budgedPosition.Group.Equals("M3WSP"))
                        return true;



                }

            }
            if (this.IsPositionPartOfCommonGroup(budgedPosition))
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
