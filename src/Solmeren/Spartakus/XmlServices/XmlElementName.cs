/*
 * Holds the local names of the XML elements and attributes that XmlReader looks up when it reads a
 * package. XmlReader inherits this class so it can use the names unqualified. Its lookups compare
 * local names only, so any namespace on the document's elements does not change which constants
 * match.
 */
namespace Solmeren.Spartakus.XmlServices
{
    /// <summary>
    /// The class is neither static nor sealed, and XmlReader relies on that to inherit it.
    /// </summary>
    public class XmlElementName
    {
        //Elemnty wspólne dla wszystkich artykułów
        public const string FUNDAMENTAL_ACTS = "ustawa";
        /// <summary>
        /// These five names are looked up only among the direct children of the root element, and
        /// the first match wins.
        /// </summary>
        public const string PUBLISHER = "organ_publikacyjny";
        public const string JOURNAL_NAME = "nazwa_dziennika";
        public const string LEGAL_ACT_BASE_TITLE = "tytul_ustawy";
        /// <summary>
        /// SYMBOL is read as a child element of the root and also as an attribute of a publication
        /// element.
        /// </summary>
        public const string SYMBOL = "symbol";
        public const string URL = "url";

        /// <summary>
        /// Every child of the ARTICLE element is treated as a legal act, whatever its name, so the
        /// LEGAL_ACT name does not affect which children are read.
        /// </summary>
        public const string ARTICLE = "artykul";
        public const string LEGAL_ACT = "akt";
        public const string METRICS = "metryka";
        public const string TITLE = "tytul";
        public const string ADDITIONAL_UNIT_NUMBER = "dodatkowe-jednostki";
        public const string PUBLICATION = "publikacja";
        public const string KEYWORDS = "hasla";
        public const string KEYWORD = "haslo";
        public const string RELATIONS = "relacje";
        public const string RELATION = "relacja";

        //Atrybuty
        public const string NR = "nr";
        public const string TYPE_NAME = "nazwa";
        public const string NUMBER = "numer";
        public const string TYPE_DESCRIPTION = "opis-typu";
        public const string DATE = "data";
        public const string PUBLICATION_DATE = "data-publikacji";
        public const string LEGISLATIVE_BODY_GENETIVE = "organ-wydajacy";
        public const string LEGISLATIVE_BODY_NOMINATIVE = "organ-wydajacy-m";

        //Atrybuty
        public const string YEAR = "rok";
        public const string POSITION = "pozycja";
        public const string JOURNAL_NUMBER = "nrdziennika";

        //Atrybuty
        public const string ID = "id";
        public const string TYPE = "typ";
        public const string MASTER_ID = "nadrzedny";
        public const string SLAVE_ID = "podrzedny";
        public const string META_FILE_SIZE = "rozmiar-paczki";
        /// <summary>
        /// Matching uses exact, case-sensitive string equality, so this name, including its
        /// non-ASCII letter, must match the document exactly.
        /// </summary>
        public const string TOTAL_COUNT = "wszystkich-aktów";

    }
}
