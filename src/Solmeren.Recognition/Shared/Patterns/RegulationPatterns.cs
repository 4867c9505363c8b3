/*
 * Builds regular-expression fragments for references to legal units (articles, paragraphs,
 * sections, points, letters, tirets) by joining smaller fragments inside property getters, so each
 * read builds a new string. Value fragments capture the first value in group VALUE and each
 * further one, joined by "i", a comma or "oraz", in VALUE2. Unit fragments wrap them in VALUES and
 * a unit group such as ART, PAR, UST, PKT or LIT. Every fragment is written in lowercase, so
 * mixed-case text matches only when the caller adds IgnoreCase, as CommonPartService does.
 */
using System.Linq;
using System.Text;

namespace Solmeren.Recognition.Shared.Patterns
{
    public static class RegulationPatterns
    {
        /// <summary>
        /// Each tiret value is a run of letters ending in "e". Example: in "tiret pierwsze i
        /// drugie", VALUE is "pierwsze" and VALUE2 is "drugie". In .NET a repeated group keeps
        /// every capture in Captures, and its Value is the last one.
        /// </summary>
        public static string wartosc_tiret
        {
            get { return @"(?<VALUE>[a-z]+e)\s*((i|,|oraz)\s*(?<VALUE2>[a-z]+e)\s*)*"; }
        }

        /// <summary>
        /// The literal "tiret" must be followed by at least one whitespace character before the
        /// values.
        /// </summary>
        public static string tiretZWartoscia
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(@"(tiret\s+(?<VALUES>");
                sb.Append(wartosc_tiret);
                sb.Append(@"))");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Each letter value is either two words joined by a pauza dash or a single word wrapped in
        /// optional quote or closing-parenthesis characters. "i" and "oraz" must have whitespace on
        /// both sides. Example: in "a–c oraz f)", VALUE is "a–c" and VALUE2 is "f)".
        /// </summary>
        public static string wartosc_litera
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(@"(?<VALUE>(([a-z]+\s*");
                sb.Append(RegulationPatterns.pauza);
                sb.Append(@"\s*[a-z]+)|((\„|\„)*[a-z]+(\”|\”|\))*)))\s*?((\si\s|,|\soraz\s)\s*(?<VALUE2>(([a-z]+\s*");
                sb.Append(RegulationPatterns.pauza);
                sb.Append(@"\s*[a-z]+)|((\„|\„)*[a-z]+(\”|\”|\))*)))\s*)*");

                return sb.ToString();
            }
        }

        /// <summary>
        /// A character class of the soft hyphen and several dash and minus signs, used wherever a
        /// range separator may appear; not_pauza is the same set negated.
        /// </summary>
        public static string pauza
        {
            get
            {
                // In this non-verbatim string the result is a backslash followed by U+00AD, so the
                // soft hyphen is escaped inside the class.
                var jp = "\\\u00AD";
                return "[" + jp + @"\–\-\−\-\−\—\‒\˗]";
            }
        }
        public static string not_pauza
        {
            get
            {
                var jp = "\\\u00AD";
                return "[^" + jp + @"\–\-\−\-\−\—\‒\˗]";
            }
        }

        /// <summary>
        /// cz_wspolna requires exactly one of this marker before the common-part text.
        /// </summary>
        public static string cz_wsp_znak
        {
            get { return @"՟"; }
        }

        /// <summary>
        /// Accepts "lit", "litera" or "litery", then an optional dot or comma. Example: in "lit. a
        /// i b", LIT is the whole phrase, VALUE is "a" and VALUE2 is "b".
        /// </summary>
        public static string literaZWartoscia
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(@"(?<LIT>(lit(er(a|y))?\s*(\.|,)?\s*(?<VALUES>");
                sb.Append(wartosc_litera);
                sb.Append(@")))");

                return sb.ToString();
            }
        }

        /// <summary>
        /// The optional ")" sits inside VALUES, so for "pkt 3)" VALUES is "3)" while VALUE is "3".
        /// </summary>
        public static string punktZWartoscia
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(@"(?<PKT>((pkt|punkt)\s*(\.|,)?\s*(?<VALUES>");
                sb.Append(wartosc_liczba);
                sb.Append(@"\)?)))");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Both the unit word and the punctuation are optional here, so a bare "2" matches as UST.
        /// ustepZWartosciaITekst below requires the word "ust", "ustęp" or "ustep".
        /// </summary>
        public static string ustepZWartoscia
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(@"(?<UST>(((ust|ust[ęe]p)?\s*(\.|,)?\s*)?(?<VALUES>");
                sb.Append(wartosc_liczba);
                sb.Append(@")))");

                return sb.ToString();
            }
        }

        public static string ustepZWartosciaITekst
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(@"(?<UST>(((ust|ust[ęe]p)\s*(\.|,)?\s*)(?<VALUES>");
                sb.Append(wartosc_liczba);
                sb.Append(@")))");

                return sb.ToString();
            }
        }

        /// <summary>
        /// A suffix is either a single letter after whitespace, where "i" is excluded, or a run of
        /// letters right after the number. The exclusion keeps the "i" in "10 i 11" from being read
        /// as a suffix of 10.
        /// </summary>
        public static string wartoscLitera
        {
            get
            {
                return @"((\s+([a-h]|[j-z]))|[a-z]+)";
            }
        }
        /// <summary>
        /// A prim mark is either a bracketed number or letter group, as in "10a[1]" or "12.[a]", or
        /// one or more apostrophes.
        /// </summary>
        public static string wartoscPrim
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(@"(\[");
                sb.Append(@"([0-9a-z]+((\s+([a-h]|[j-z]))|[a-z]*)?\.*)");
                sb.Append(@"\]|\'+)");
                return sb.ToString();
            }
        }

        //np 10a, 10b, 12.
        public static string wartoscLiczbaLitera_bezPrim
        {
            get
            {
                return @"([0-9]+(((\s+([a-h]|[j-z]))|[a-z]*)?\.*))";
            }
        }

        //np 10a, 10b, 12. lub 10a[1], 12.[a]
        public static string wartoscLiczbaLitera
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(@"([0-9]+(((\s+([a-h]|[j-z]))|[a-z]*)?\.*(");
                sb.Append(wartoscPrim);
                sb.Append(@")?))");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Each value is either a range of two numbers around a pauza or a single
        /// wartoscLiczbaLitera value; the range is listed first, so it is tried first. Example: in
        /// "5–7 i 9a", VALUE is "5–7" and VALUE2 is "9a".
        /// </summary>
        public static string wartosc_liczba
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(@"(?<VALUE>(([0-9]+[a-z]*\s*");
                sb.Append(RegulationPatterns.pauza);
                sb.Append(@"\s*[0-9]+([a-z]*)?)|");
                sb.Append(wartoscLiczbaLitera);
                sb.Append(@"))\s*(((\si\s)|,|(\soraz\s))\s*(?<VALUE2>(([0-9]+([a-z]*)?\s*");
                sb.Append(RegulationPatterns.pauza);
                sb.Append(@"\s*[0-9]+([a-z]*)?)|(");
                sb.Append(wartoscLiczbaLitera);
                sb.Append(@")))\s*)*");

                return sb.ToString();
            }
        }

        /// <summary>
        /// "{1}" makes the unit group occur exactly once. "par" and "§" also land in group ART
        /// here, while par_ZWartoscia puts them in PAR.
        /// </summary>
        public static string art_parZWartoscia
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(@"((?<ART>((art|par|§)\s*(\.|,)?\s*(?<VALUES>");
                sb.Append(wartosc_liczba);
                sb.Append(@"))){1})");

                return sb.ToString();
            }
        }

        public static string art_ZWartoscia
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(@"((?<ART>(art\s*(\.|,)?\s*(?<VALUES>");
                sb.Append(wartosc_liczba);
                sb.Append(@"))){1})");

                return sb.ToString();
            }
        }

        public static string par_ZWartoscia
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(@"((?<PAR>((par|§)\s*(\.|,)?\s*(?<VALUES>");
                sb.Append(wartosc_liczba);
                sb.Append(@"))){1})");

                return sb.ToString();
            }
        }

        /// <summary>
        /// An article reference, then optionally a paragraph one, as in "art. 5 § 2". Both parts
        /// define VALUES and VALUE, so in .NET those groups collect captures from both, and their
        /// Value comes from the paragraph when it is present.
        /// </summary>
        public static string art_par
        {
            get
            {
                return art_ZWartoscia + @"\s*(" + par_ZWartoscia + @")?";
            }
        }

        /// <summary>
        /// With RegexOptions.Singleline and the ^...$ anchors added in CommonPartService, the lazy
        /// VALUE must still reach the end of the text, newlines included.
        /// </summary>
        public static string cz_wspolna
        {
            get { return "(?<" + "COMMON_PART" + ">" + cz_wsp_znak + @"{1}\s*(?<VALUE>.+?))"; }
        }

    }
}
