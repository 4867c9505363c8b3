using System.Linq;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced
{
    /// <summary>
    /// Przypisanie pozycji sprawozdania (Rb-28S) do kolumn szczegółowego wykazu wydatków, według
    /// paragrafu i jego czwartej cyfry (P4), tymi samymi grupami paragrafów co kolumny wydatków
    /// uchwały (B1WIP, B2DOT, B3SOF, B4SUZ, B5PGW, B6DLG, M1IUZ+M1IWL, M1IUZ, M2ZAU i M3WSP).
    /// </summary>
    public static class StatementPositionColumnExtensions
    {
        private static readonly string[] Wages = { "401", "402", "404", "405", "406", "407", "408", "409", "410", "411", "412", "417", "418", "471", "478" };

        private static readonly string[] Grants = { "200", "205", "220", "226", "227", "231", "232", "233", "236", "241", "242", "243", "248", "249", "250", "251", "252", "253", "254", "255", "256", "257", "258", "259", "262", "263", "264", "265", "266", "271", "272", "273", "278", "280", "281", "282", "283", "288", "290" };

        private static readonly string[] Benefits = { "302", "303", "304", "305", "307", "311", "320", "321", "324", "325", "326" };

        private static readonly string[] Guarantees = { "802", "803" };

        private static readonly string[] Debt = { "801", "806", "807", "809", "811", "812", "813" };

        private static readonly string[] Investments = { "605", "606", "613", "614", "615", "617", "619", "620", "621", "622", "623", "625", "630", "656", "657", "658", "659", "661", "662", "663", "664", "665", "666", "669", "680" };

        private static readonly string[] Shares = { "601", "603" };

        /// <summary>
        /// Czwarta cyfra paragrafu inna niż 0, 3 i 4 oznacza program finansowany z udziałem środków,
        /// o których mowa w art. 5 ust. 1 pkt 2 i 3.
        /// </summary>
        private static bool IsProgramme(this StatementPosition position) => position.P4 != 0 && position.P4 != 3 && position.P4 != 4;

        private static bool IsIn(this StatementPosition position, string[] paragraphs) => paragraphs.Contains(position.Paragraph);

        /// <summary>Wynagrodzenia i składki od nich naliczane.</summary>
        public static bool IsPositionIn8Column(this StatementPosition position) => position.IsIn(Wages) && !position.IsProgramme();

        /// <summary>Dotacje na zadania bieżące.</summary>
        public static bool IsPositionInColumn10(this StatementPosition position) => position.IsIn(Grants) && !position.IsProgramme();

        /// <summary>Świadczenia na rzecz osób fizycznych.</summary>
        public static bool IsPositionInColumn11(this StatementPosition position) => position.IsIn(Benefits) && !position.IsProgramme();

        /// <summary>Wydatki bieżące na programy finansowane z udziałem środków UE.</summary>
        public static bool IsPositionInColumn12(this StatementPosition position) => position.IsProgramme() && !position.IsPositionInColumn15();

        /// <summary>Wypłaty z tytułu poręczeń i gwarancji.</summary>
        public static bool IsPositionInColumn13(this StatementPosition position) => position.IsIn(Guarantees);

        /// <summary>Obsługa długu.</summary>
        public static bool IsPositionInColumn14(this StatementPosition position) => position.IsIn(Debt);

        /// <summary>Wydatki majątkowe.</summary>
        public static bool IsPositionInColumn15(this StatementPosition position) => position.IsExpenseAssetPosition();

        /// <summary>Inwestycje i zakupy inwestycyjne.</summary>
        public static bool IsPositionInColumn16(this StatementPosition position) => position.IsIn(Investments);

        /// <summary>Inwestycje na programy finansowane z udziałem środków UE.</summary>
        public static bool IsPositionInColumn17(this StatementPosition position) => position.IsIn(Investments) && position.IsProgramme();

        /// <summary>Zakup i objęcie akcji i udziałów oraz wniesienie wkładów do spółek.</summary>
        public static bool IsPositionInColumn18(this StatementPosition position) => position.IsIn(Shares);
    }
}
