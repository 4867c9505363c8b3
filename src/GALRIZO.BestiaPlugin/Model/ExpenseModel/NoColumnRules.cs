using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Abstraction;

namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    /// <summary>
    /// Zasady wykazu wydatków bieżących (kolumna 9) B2DOT
    /// </summary>
    public class RuleColumn9_B2DOT : RuleBase, IRuleGroup
    {
        /// <summary>
        /// Nazwa grupy klasyfikacyjnej dla kolumny 9
        /// </summary>
        public override string GroupName => "B2DOT";

        /// <summary>
        /// Pobranie listy paragrafów dla kolumny 9
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetParagraphs()
        {
            // Dictionary paragraphs filtered by P4 take precedence. The fixed lists below apply
            // only when the filtered result is empty, and they are added to that same empty list.
            var paragraphsWithP4 = GetParagraphsWithP4();
            if (paragraphsWithP4.Count > 0)
                return paragraphsWithP4;
            // Budget year 2019 and later uses the first list, and 2018 and earlier the second.
            if (BudgetYear > 2018)
                paragraphsWithP4.AddRange(new[]
                {
                    "200", "220", "226", "227", "231", "232", "233", "236", "241", "243", "248", "249", "250", "251",
                    "252", "253", "254", "255", "256", "257", "258", "259", "262", "263", "264", "265", "266", "271",
                    "272", "273", "278", "280", "281", "282", "283", "288", "290"
                });
            else
                paragraphsWithP4.AddRange(new[]
                {
                    "200", "205", "231", "232", "233", "236", "241", "242", "243", "248", "249", "250", "251", "252",
                    "253", "254", "255", "256", "257", "258", "259", "262", "263", "265", "271", "272", "273", "280",
                    "281", "282", "283", "288"
                });

            return paragraphsWithP4;
        }
    }
    /// <summary>
    /// Zasady wykazu wydatków (WPF) (kolumna 10) B3SOF
    /// </summary>
    public class RuleColumn10_B3SOF : RuleBase, IRuleGroup
    {
        /// <summary>
        /// Nazwa grupy klasyfikacyjnej dla kolumny 10
        /// </summary>
        public override string GroupName => "B3SOF";

        /// <summary>
        /// Pobranie listy paragrafów dla kolumny 10
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetParagraphs()
        {
            // Dictionary paragraphs filtered by P4 take precedence. The fixed lists below apply
            // only when the filtered result is empty.
            var paragraphsWithP4 = GetParagraphsWithP4();
            if (paragraphsWithP4.Count > 0)
                return paragraphsWithP4;
            // From 2019 onward the list also holds "320".
            if (BudgetYear > 2018)
                paragraphsWithP4.AddRange(new[]
                {
                    "302", "303", "304", "305", "307", "311", "320", "321", "324", "325", "326"
                });
            else
                paragraphsWithP4.AddRange(new[]
                {
                    "302", "303", "304", "305", "307", "311", "321", "324", "325", "326"
                });

            return paragraphsWithP4;
        }
    }

    /// <summary>
    /// Zasady wykazu wydatków (PGR) (kolumna 12) B5PGW
    /// </summary>
    public class RuleColumn12_B5PGW : RuleBase, IRuleGroup
    {
        /// <summary>
        /// Nazwa grupy klasyfikacyjnej dla kolumny 12
        /// </summary>
        public override string GroupName => "B5PGW";

        /// <summary>
        /// Pobranie listy paragrafów dla kolumny 12
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetParagraphs()
        {
            // Falls back to the fixed "802" and "803" only when the P4-filtered dictionary lookup
            // finds nothing.
            var paragraphsWithP4 = GetParagraphsWithP4();
            if (paragraphsWithP4.Count > 0)
                return paragraphsWithP4;
            return new List<string> { "802", "803" };
        }

        /// <summary>
        /// Czy pozycja jest w danej kolumnie
        /// </summary>
        /// <param name="budgedPosition"></param>
        /// <returns></returns>
        public override bool IsPositionInGroup(IBudgedPositonBase budgedPosition)
        {
            // Unlike the base rule, a positive P4 does not skip the common-group and
            // paragraph-list checks.
            P4 = budgedPosition.GetP4;
            if (isPositionInGroup(budgedPosition))
                return true;

            if (IsPositionPartOfCommonGroup(budgedPosition))
                return true;

            return ParagraphIsInList(budgedPosition);
        }
    }


    /// <summary>
    /// Zasady wykazu wydatków (DLG) (kolumna 13) B6DLG
    /// </summary>
    public class RuleColumn13_B6DLG : RuleBase, IRuleGroup
    {
        /// <summary>
        /// Nazwa grupy klasyfikacyjnej dla kolumny 13
        /// </summary>
        public override string GroupName => "B6DLG";

        /// <summary>
        /// Pobranie listy paragrafów dla kolumny 13
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetParagraphs()
        {
            // Falls back to the fixed list only when the P4-filtered dictionary lookup finds
            // nothing.
            var paragraphsWithP4 = GetParagraphsWithP4();
            if (paragraphsWithP4.Count > 0)
                return paragraphsWithP4;
            return new List<string> { "801", "806", "807", "809", "811", "812", "813" };
        }

        /// <summary>
        /// Czy pozycja jest w danej kolumnie
        /// </summary>
        /// <param name="budgedPosition"></param>
        /// <returns></returns>
        public override bool IsPositionInGroup(IBudgedPositonBase budgedPosition)
        {
            // Unlike the base rule, a positive P4 does not skip the common-group and
            // paragraph-list checks.
            P4 = budgedPosition.GetP4;
            if (isPositionInGroup(budgedPosition))
                return true;

            if (IsPositionPartOfCommonGroup(budgedPosition))
                return true;

            return ParagraphIsInList(budgedPosition);
        }
    }

}
