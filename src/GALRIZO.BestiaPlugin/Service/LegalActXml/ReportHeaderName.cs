/*
 * Polish heading and label texts for budget report tables: column titles for division, chapter,
 * paragraph sign and group, income and expense headings, plan and total labels, and the connecting
 * phrases placed before sub-rows.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    public static class ReportHeaderName
        {
        /// <summary>
        /// These six are static fields rather than constants, so their values are read at run time
        /// and can be reassigned while the program runs; the rest are compile-time constants.
        /// </summary>
        public static string WydatkiOgolem = "Wydatki Ogółem";
        public static string OgolemBiezace = "Ogółem bieżące";
        public static string OgolemMajatkowe = "Ogółem majątkowe";

        public static string WydatkiMajatkowe = "Wydatki majątkowe";
        public static string WydatkiBiezace = "Wydatki bieżące";
        public static string Ogolem = "Ogółem";

        public const string Rozdzial = "Rozdział";
        public const string Dzial = "Dział";
        public const string ParagrafZnak = "§";
        public const string Grupa = "Grupa";

        public const string ParagrafGrupaZnak = "§/Grupa";
        public const string Wyszczegolnienie = "Wyszczególnienie";
        public const string Dochody = "Dochody";
        public const string Wydatki = "Wydatki";
        public const string WydatkiJednostekBudzetowych = "wydatki jednostek budżetowych";
        public const string Biezace = "Bieżące";
        public const string Majatkowe = "Majątkowe";
        public const string Plan = "Plan";

        public const string LP = "Lp.";
        public const string Wartosc = "Wartość";
        public const string Razem = "Razem";
        public const string PlanOgolem = "Plan ogółem";
        public const string Nazwa = "Nazwa";

        /// <summary>
        /// The embedded newline breaks the heading so the paragraph sign sits on its own second
        /// line.
        /// </summary>
        public const string KlasyfikacjaPar = "Klasyfikacja\n §";
        

        public const string WTym = "w tym:";
        public const string zTego = "z tego";
        }
    }
