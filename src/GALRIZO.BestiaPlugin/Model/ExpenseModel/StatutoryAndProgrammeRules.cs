using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Abstraction;

namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    /// <summary>
    /// Zasady wykazu wydatków (wydatki związane z realizacją zadań statutowych) (kolumna 8) B1PZB
    /// </summary>
    public class RuleColumn8_B1PZB : RuleBase, IRuleGroup
    {
        /// <summary>
        /// Nazwa grupy klasyfikacyjnej dla kolumny 8
        /// </summary>
        public override string GroupName => "B1PZB";

        /// <summary>
        /// Paragrafy słownika z P4 mają pierwszeństwo; stała lista obowiązuje, gdy słownik ich nie zna.
        /// </summary>
        protected override List<string> GetParagraphs()
        {
            var paragraphsWithP4 = GetParagraphsWithP4();
            if (paragraphsWithP4.Count > 0)
                return paragraphsWithP4;
            return new List<string>
            {
                "413", "414", "416", "421", "422", "423", "424", "426", "427", "428", "429", "430", "431", "433",
                "434", "435", "436", "437", "438", "439", "441", "442", "443", "444", "445", "446", "447", "448",
                "451", "452", "453", "455", "458", "459", "460", "461", "470", "472", "474", "475", "477", "480"
            };
        }
    }

    /// <summary>
    /// Zasady wykazu wydatków (wydatki bieżące na programy finansowane z udziałem środków, o których
    /// mowa w art. 5 ust. 1 pkt 2 i 3) (kolumna 11) B4SUZ
    /// </summary>
    public class RuleColumn11_B4SUZ : RuleBase, IRuleGroup
    {
        /// <summary>
        /// Nazwa grupy klasyfikacyjnej dla kolumny 11
        /// </summary>
        public override string GroupName => "B4SUZ";

        /// <summary>
        /// Wydatek bieżący (paragraf 2xx do 4xx) należy do programu, gdy jego P4 nie jest 0, 3 ani 4.
        /// </summary>
        public override bool IsPositionInGroup(IBudgedPositonBase budgedPosition)
        {
            P4 = budgedPosition.GetP4;
            if (isPositionInGroup(budgedPosition))
                return true;

            if (P4 == -1 || IsP4In_0_3_4(P4))
                return false;

            var paragraph = budgedPosition.SymbolParagraph;
            return paragraph.IsNotNullOrEmpty() && "234".IndexOf(paragraph[0]) >= 0;
        }
    }
}
