/*
 * Holds the Polish text used for column headers, row labels and section titles in the budget
 * statement reports, so headings come from one place. Each numbered section title (I., II., III.)
 * sits next to the same title without its numeral. The values carry Polish diacritics, so the file
 * must stay in an encoding that keeps them.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation
{
    public class ReportColumnsName
    {
        /// <summary>
        /// Const members are copied into calling code at compile time, so callers in other
        /// assemblies keep an old value until they are rebuilt.
        /// </summary>
        public const string Lp = "Lp.";
        public const string Dzial = "Dział";
        public const string Rozdzial = "Rozdział";
        public const string Paragraf = "§";
        public const string Nazwa = "Nazwa";
        public const string Dochody = "Dochody";
        public const string Wydatki = "Wydatki";
        public const string Wykonanie = "wykonanie";
        public const string Plan = "plan";
        public const string ProcentWykonania = "% wyk.";

        public const string PlanWydatkowOgolemZTego = "Plan wydatków ogółem z tego:";
        public const string WykonanieWydatkowOgolemZTego = "Wykonanie wydatków ogółem z tego:";
        public const string ProcentWykonanieOgolemZTego = "% wykonanie ogółem z tego:";


        /// <summary>
        /// The leading space is part of the value, so any text built by joining this onto another
        /// word gets its separator from here.
        /// </summary>
        public const string WykonanieOgolemZTego = " wykonanie ogółem z tego:";
        public const string Biezace = "bieżące";
        public const string Ogolem = "ogółem";
        public const string Majatkowe = "majątkowe";
        /// <summary>
        /// Unlike the constants above, these are ordinary static fields: any code can reassign them
        /// at runtime, and the new text then applies wherever they are read afterwards.
        /// </summary>
        public static string WydatkiOgolem = "Wydatki ogółem";
        public static string WydatkiMajatkowe = "Wydatki majątkowe";
        public static string WydatkiBiezace = "Wydatki bieżące";
        public static string zTego = "z tego:";

        public static string WydatkiJednostekBudzetowych = "wydatki jednostek budżetowych,";
        public static string DotacjeNaZadaniaBiezace = "dotacje na zadania bieżące";
        public static string SwiadczeniaNaRzeczOsobFizycznych = "świadczenia na rzecz osób fizycznych;";
        public static string WyplatyZTytuluPoreczen = "wypłaty z tytułu poręczeń i gwarancji";
        public static string ObslugaDlugu = "obsługa długu";

        public static string InwestycjeIZakupyInwestycyjne = "inwestycje i zakupy inwestycyjne";
        public static string ZakupyIObjecieAkcjiUdzialow = "zakup i objęcie akcji i udziałów oraz wniesienie wkładów do spółek prawa handlowego.";

        public static string WygnagrodzieniaISkladkiOdNIchNaliczane = "wynagrodzenia i składki od nich naliczane";
        public static string WydatkiZwiazanezRealizacjaIchStatusowychZadan = "wydatki związane z realizacją ich statutowych zadań;";
        public static string NaProgramyFinansowanezUdzialemSrodkow = "na programy finansowane z udziałem środków o których mowa w art. 5 ust. 1 pkt 2 i 3,";

        /// <summary>
        /// Each numbered title is paired with the same text without its numeral, so a wording
        /// change has to be made in both members.
        /// </summary>
        public const string I_RealizacjaBudzetu = "I. Realizacja budżetu w złotych";
        public const string RealizacjaBudzetu = "Realizacja budżetu w złotych";

        public const string II_RealizacjaDochodow = "II. Realizacja dochodów w złotych";
        public const string RealizacjaDochodow = "Realizacja dochodów w złotych";

        public const string III_RealizacjaWydatkow = "III. Realizacja wydatków w złotych";
        public const string RealizacjaWydatkow = "Realizacja wydatków w złotych";
        /// <summary>
        /// Both percentage labels begin with a space that belongs to the value, like the one on
        /// WykonanieOgolemZTego.
        /// </summary>
        public const string ProcentDoWydtakowOgolem = " % do wydatków ogółem";
        public const string ProcentDoDochodowOgolem = " % do dochodów ogółem";
        public const string WTym = "w tym:";

        public const string WydatkiNaProgramFinansowaniaZUdzialemSrodkow = "wydatki na programy finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3";
        public const string WydatkiRazem = "Wydatki razem";
        public const string PlanOgolemZTego = "plan ogółem, z tego:";
        public const string DochodyOgolem = "Dochody ogółem";
        public const string WydatkiInwestycyjne = "Wydatki inwestycyjne";

        public const string Wzlotych = "w złotych";
    }
}
