/*
 * Holds the XML element and attribute names that the statement parsers pass to XmlHelper and
 * XElement lookups, so each value must match the source XML exactly, including case. The root
 * check compares against PaczkaSprawzdan, headers are read from Naglowek children, position lists
 * are filtered by Pozycja, and the organization unit is chosen by Jednostka and Typ.
 */
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Model
{
    class StatementElement
    {
        //elementy wspólne

        public const string PaczkaSprawzdan = "PaczkaSprawozdan";
        public const string Okres = "Okres";
        public const string Rok = "Rok";
        public const string TypOkresu = "TypOkresu";
        /// <summary>
        /// Name_Version and Wersja share one value, as do Name_StatementDate and DataSprawozdania.
        /// The header parser reads through Wersja and DataSprawozdania, so changing only one of a
        /// pair splits them.
        /// </summary>
        public const string Name_Version = "Wersja";
        public const string Name_StatementDate = "DataSprawozdania";
        public const string SymbolPozabudzetowy = "SymbolPozabudzetowy";

        public static XName Jednostki {get;set;}
        public const string Jednostka = "Jednostka";
        public const string Nazwa = "Nazwa";
        public const string Regon = "Regon";

        #region "Kolumny"
        public const string WK = "WK";//plan roczny
        public const string PK = "PK";//plan roczny
        public const string GK = "GK";//plan przed zmianami

        public const string GT = "GT";//po zmianach
        public const string PT = "PT";//plan I półrocza

        #endregion
        //GK do GT to zmiany

        public const string Sprawozdania = "Sprawozdania";

        //reprezentacja sprawozdania 
        public const string Naglowek = "Naglowek";
        public const string Wersja = "Wersja";
        public const string DataSprawozdania = "DataSprawozdania";

        public const string DysponentDotacji = "DysponentDotacji";
        public const string Pozycja = "Pozycja";


        public const string Dzial = "Dzial";
        public const string Rozdzial = "Rozdzial";
        public const string Paragraf = "Paragraf";

        #region Pozycje
        //Pole różni się w zależności od paczki sprawozdania np dla RB-27s mogą to być kolumny, a dla RB-NDS wiersze
        public const string Symbol = "Symbol";
        public const string Kod = "Kod";
        public const string P = "P";
        public const string P4 = "P4";
        public const string PL = "PL";
        public const string NA = "NA";
        public const string NZ = "NZ";
        public const string NP = "NP";
        public const string NO = "NO";
        public const string DW = "DW";
        public const string DJ = "DJ";
        public const string DP = "DP";
        public const string DO = "DO";
        public const string W = "W";
        public const string Z = "Z";
        public const string WW = "WW";
        public const string ZO = "ZO";
        public const string Typ = "Typ";
        #endregion
        /// <summary>
        /// Must stay "Id": the document parser adds missing identifiers with a literal "Id"
        /// attribute and then finds them again through this constant.
        /// </summary>
        public const string ID = "Id";
    }
}
