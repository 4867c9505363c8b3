/*
 * Two rule classes decide whether a budget position belongs to investment expense column 15
 * (groups M1IUZ and M1IWL together) or column 16 (M1IUZ only). Each GetParagraphs first takes the
 * dictionary paragraphs for its groups, filtered by the current P4. Only when that list is empty
 * does it fall back to a fixed paragraph list chosen by BudgetYear, and for column 15 also by P4.
 * IsPositionInGroup stores the position's P4 before anything else, because the base lookups read
 * it. It then tries a group match, then the shared-group check, and last the paragraph list.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;

namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    /// <summary>
    /// Zasady wykazu wydatków (inwestycyjne ) (kolumna 15) M1IUZ + M1IWL
    /// </summary>
    public class RuleColumn15_M1IUZ_M1IWL : RuleBase, IRuleGroup
    {
        /// <summary>
        /// Nazwa grupy klasyfikacyjnej dla kolumny 15
        /// </summary>
        public override string GroupName => "M1IUZ+M1IWL";

        /// <summary>
        /// Pobranie listy paragrafów dla kolumny 15
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetParagraphs()
        {
            // For "M1IUZ+M1IWL" this merges the dictionary paragraphs of both groups whose 4P
            // attribute contains P4; a non-empty result is used instead of the fixed lists below.
            var paragraphsWithP4 = GetParagraphsWithP4();
            if (paragraphsWithP4.Count > 0)
                return paragraphsWithP4;
            // A budget year of 2019 or later uses the lists in this branch; 2018 and earlier use
            // the single list in the else branch.
            if (BudgetYear > 2018)
            {
                // P4 of 0, 3 or 4 gets a list without "625", while the values listed below get the
                // same list plus "625"; if neither test matches, the list stays empty and the
                // paragraph check fails.
                if (IsP4In_0_3_4(P4))
                    paragraphsWithP4.AddRange(new[]
                    {
                        "605", "606", "613", "614", "615", "617", "619", "620", "621", "622", "623", "630", "656",
                        "657", "658", "659", "661", "662", "663", "664", "665", "666", "669", "680"
                    });
                else if (P4.Contains(1, 2, 6, 7, 8, 9))
                {
                    paragraphsWithP4.AddRange(new[]
                    {
                        "605", "606", "613", "614", "615", "617", "619", "620", "621", "622", "623", "625", "630", "656",
                        "657", "658", "659", "661", "662", "663", "664", "665", "666", "669", "680"
                    });
                }
            }
            else
                paragraphsWithP4.AddRange(new[]
                {
                    "601", "605", "606", "613", "614", "617", "619", "620", "621", "622", "623", "625", "630", "656",
                    "657", "658", "661", "662", "663", "664", "665", "666", "680"
                });

            return paragraphsWithP4;
        }

        /// <summary>
        /// Czy pozycja jest w danej kolumnie
        /// </summary>
        /// <param name="budgedPosition"></param>
        /// <returns></returns>
        public override bool IsPositionInGroup(IBudgedPositonBase budgedPosition)
        {
            // P4 must be set first, since GetParagraphsWithP4, called through GetParagraphs,
            // filters on it.
            P4 = budgedPosition.GetP4;
            // Groups M1IUZ and M1IWL fall into column 15 before any dictionary lookup.
            if (budgedPosition.Group.IsNotNullOrEmpty() && (budgedPosition.Group == "M1IUZ" || budgedPosition.Group == "M1IWL"))
                return true;

            // True when the position's group is "M1IUZ+M1IWL" itself, or when its dictionary group
            // has a parent whose symbol is M1IUZ or M1IWL and is valid for BudgetYear.
            if (isPositionInGroup(budgedPosition))
                return true;

            if (IsPositionPartOfCommonGroup(budgedPosition))
                return true;

            return ParagraphIsInList(budgedPosition);
        }

    }

    /// <summary>
    /// Zasady wykazu wydatków (inwestycyjne ) (kolumna 16) M1IUZ
    /// </summary>
    public class RuleColumn16_M1IUZ : RuleBase, IRuleGroup
    {
        /// <summary>
        /// Nazwa grupy klasyfikacyjnej dla kolumny 16
        /// </summary>
        public override string GroupName => "M1IUZ";

        /// <summary>
        /// Pobranie listy paragrafów dla kolumny 16
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetParagraphs()
        {
            var paragraphsWithP4 = GetParagraphsWithP4();
            if (paragraphsWithP4.Count > 0)
                return paragraphsWithP4;
            // The post-2018 list differs from the earlier one by adding "659" and "669".
            if (BudgetYear > 2018)
                paragraphsWithP4.AddRange(new[]
                {
                    "605", "606", "613", "614", "617", "619", "620", "621", "622", "623", "625", "630", "656", "657",
                    "658", "659", "661", "662", "663", "664", "665", "666", "669","680"
                });
            else
                paragraphsWithP4.AddRange(new[]
                {
                    "605", "606", "613", "614", "617", "619", "620", "621", "622", "623", "625", "630", "656", "657",
                    "658", "661", "662", "663", "664", "665", "666","680"
                });

            return paragraphsWithP4;
        }

        /// <summary>
        /// Czy pozycja jest w danej kolumnie
        /// </summary>
        /// <param name="budgedPosition"></param>
        /// <returns></returns>
        public override bool IsPositionInGroup(IBudgedPositonBase budgedPosition)
        {
            P4 = budgedPosition.GetP4;
            if (isPositionInGroup(budgedPosition))
                return true;

            // A P4 other than -1 is the position's own value; 0, 3 or 4 excludes it from column
            // 16, though a direct group match above has already returned true.
            if (P4 != -1)
            {
                if (IsP4In_0_3_4(budgedPosition.GetP4))
                    return false;
            }
            else
            {
                //1 wyciągnij dane P4 dla grupy pozycji
                List<int> p4 = GetGroupP4(budgedPosition.Group);
                // GetGroupP4 returns null when no dated group has P4 data, and then nothing is
                // excluded here.
                if (p4.IsNotNull())
                {
                    // In this branch only 0 excludes the position, not 3 or 4.
                    if (p4.Contains(0))
                        return false;
                }
            }

            if (IsPositionPartOfCommonGroup(budgedPosition))
                return true;

            return ParagraphIsInList(budgedPosition);
        }
    }
}
