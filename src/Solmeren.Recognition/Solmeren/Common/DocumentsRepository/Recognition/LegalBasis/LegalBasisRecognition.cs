/*
 * Finds legal-basis references in Polish text: article and paragraph units, the type of act
 * (ustawa, uchwała, zarządzenie, statut and so on) and its title. It does this with large regular
 * expressions built from string properties, and every read of a property rebuilds the full
 * pattern. GetLegalBasis first trims the text so it starts at a lead-in phrase. It then matches
 * the whole text against podstawyPrawneCalosc and turns each LEGALBASIS_VALUE and
 * LEGALBASIS_VALUE2 capture into an act through getLegalBasis. That method calls GetMainUnits and
 * GetUnits, which walk down the Article, SubParagraph, Point, Letter, Dash chain and attach
 * children to their parent unit. The derogation entry points use patterns that also accept
 * violation phrases, and the XElement overloads first split element text into sentences.
 * LegalBasisText start indexes are carried through every step, so unit positions point back into
 * the text that was matched.
 */
using Solmeren;
using Solmeren.Recognition.Shared.Patterns;
using Solmeren.Recognition.Shared.Services;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    using Utils = Solmeren.Recognition.LegalBasis.Utils.Utils;

    /// <summary>
    /// Klasa rozpoznaje i wyodrębnia odwołania do aktów wewnętrznych ustanawianych przez jednostki samorządu terytorialnego
    /// </summary>
    class LegalBasisRecognition : BaseRecognitionService, IDisposable
    {
        #region Private properties
        /// <summary>
        /// Odwołania do aktów prawnych lub do aktów wewnętrznych, połączone w jedną regexpresję określajcą odwołania
        /// Przykład:
        /// 1.
        ///     (((\,?\s*ustawy|uchwały|rozporządzenia)\s*(?<TITLE>.*?)\s*))
        /// 2.
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     ((?<ARTICLES>(?<ARTICLES_VALUE>(([aA]rt|[pP]ar)(\.+|\s+|,+)).*?))(\,|;)?){1}
        ///     (
        /// 	    (
        /// 		    (\s+i\s+)|(\s+oraz\s+)
        ///             |(\s*;\s*)
        /// 	    )
        /// 	    (?<ARTICLES_VALUE2>(([aA]rt|[pP]ar)(\.+|\s+|,+)).*?)
        ///         (\,|;)?
        /// 	    \s*
        ///     )*
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     (
        /// 	    (
        /// 		    (\,\s+)|(\s+)|(\s+ustawy.*?kodeks\s+)|(\s+ustawy\s+)
        ///             |(\s+uchwały\s+)|(\s+rozporządzenia\s+)|(\s+KPA\s+)
        ///             |(\s+Kodeksu\s+)|(\s+ustawy\s+[^\w\s]+\s+)
        ///             |(\s+ustawą\s+)|(\s+prawa\s+)|(\s+karty\s+)
        ///             |(\s+ksh\s+)|(\s+statutu.*?\(zarządzenie[^\)]*\))
        ///         )
        /// 	    (?<TITLE>.*?)\s*
        ///     )
        /// </summary>
        private string przywolanie
        {
            get
            {
                // Joins the structured unit pattern, the act type and the lazy title. TITLE
                // matches as little as it can, so it only takes text when something after it in an
                // enclosing pattern, such as an anchoring $, forces it to grow.
                return art_paragrafy + typAktu + tytulAktu;//<TITLE>.*?
            }
        }

        /// <summary>
        /// Odwołania do rozporządzenia, połączone w jedną regexpresję określajcą tylko rodzaj odwołania
        /// Przykład:
        /// 1.
        ///     (((\,?\s*ustawy|uchwały|rozporządzenia)\s*(?<TITLE>.*?)\s*))
        /// 2.
        ///     \s*
        ///     (\,?\s*ustawy|uchwały|rozporządzenia)
        ///     \s*
        /// </summary>
        private string typAktu
        {
            get
            {
                // The TYPE alternatives use classes such as [lł] and [aą], so words match with or
                // without Polish diacritics. The "ustawy.*?kodeks[^u]" branch takes one more
                // character after "kodeks" that is not "u", which keeps "kodeksu" out of that
                // branch. The long statut/regulamin branch is tried before the bare "statutu". It
                // matches only when a reference to a zarządzenie follows (in parentheses, as a
                // załącznik, or as "nadanego … zarządzeniem"), and that text stays in the original
                // string where SetLegalBasisInfo can find it.
                return @"(\s*(?<TYPE>(\,?\s*ustawy|(ustawy.*?kodeks[^u])|ustawą|uchwa[lł]y|rozporz[aą]dzenia|KPA" +
                    @"|ksh|kodeksu" +
                    @"|regulaminu" +
                    @"|(za[lł][aą]cznika\s*(nr\s+\d+)\s*do\s*)?zarz[aą]dzenia|prawa|karty|" +
                    @"((statutu|((obowi[aą]zuj[aą]cego\s+w\nadleśnictwie.+?)regulaminu)).+?(" +
                    @"(\(zarz[aą]dzenie)|" +
                    @"(za[lł][aą]cznik(\s*nr\s+\d+)?\s+do\s+zarz[aą]dzenia(.+?w\s+sprawie\s+nadania\s+statutu)?)|" +
                    @"((nadanego|(nadany\s+przez.*?)|wprowadzonego)\s+zarz[aą]dzeniem)" +
                    @")" +
                    @"|statutu" +
                    @"|konstytucji" +
                ")))\\s*)";
            }
        }

        /// <summary>
        /// Odwołania aktów wewnętrznych do innych aktów wewnętrznych, połączone w jedną regexpresję określajcą tylko rodzaj odwołania
        /// Przykład:
        /// 1.
        ///     (((\,?\s*ustawy|uchwały|rozporządzenia)\s*(?<TITLE>.*?)\s*))
        /// 2.
        ///     \s*
        ///     (\,?\s*uchwały|zarządzenie)
        ///     \s*
        /// </summary>
        private string typAktuWewnetrznego
        {
            get
            {
                // Only uchwały and zarządzenie/zarządzenia. przywolanieOgolne offers this as an
                // alternative to typAktu when a reference has no article units in front of it.
                return @"(\s*(?<TYPE>(\,?\s*uchwa[lł]y|zarz[aą]dzeni[ae]))\s*)";
            }
        }

        /// <summary>
        /// Ciąg znaków w nawiasach
        /// </summary>
        private string tekstWNawiasach
        {
            get
            {
                // Two alternatives. The first is a parenthesised run with no nested parentheses.
                // The second is a slash-delimited segment containing a journal marker (dz. u.,
                // t.j. or tekst jednolity, m. p.), running to the next slash or to the end of the
                // text. Only innermost pairs match, so GetLegalActTitle reapplies the pattern: "(a
                // (b) c)" loses "(b)" on the first pass and "(a  c)" on the second.
                string tekstWNawiasach1 = @"((\([^()]*\))|(\/[^\/]*((dz[\s\.]*u[\s\.]*)|(t(ekst)?[\s\.]*j(edn\.?(olity)?)?[\s\.]*)|" +
                    @"(m[\s\.]*p[\s\.]*))[^\/]*(\/|$)))";
                return tekstWNawiasach1;
            }
        }

        /// <summary>
        /// Tytuł odwołania do aktu prawnego lub aktu wewnętrznego, zawarty wewnątrz grupy o nazwach np. TITLE, VALUE, ...
        /// Przykład:
        /// 1.
        ///     (((\,?\s*ustawy|uchwały|rozporządzenia)\s*(?<TITLE>...))
        /// 2.
        ///     ((\s*?(?<TITLE>.*?)\s*))
        /// </summary>
        private string tytulAktu
        {
            get
            {
                // TITLE and the whitespace around it are all lazy or optional, so how far TITLE
                // reaches is decided by what the enclosing pattern requires after it.
                // GetLegalActTitle trims the captured text later.
                return @"((\s*?(?<TITLE>.*?)\s*))";
            }
        }

        /// <summary>
        /// Odwołania lub przywołania do jakiegoś aktu prawnego, z grupami o nazwach np. TITLE, VALUE, ...
        /// Przykład:
        /// 1.
        ///     (((\,?\s*ustawy|uchwały|rozporządzenia)\s*(?<TITLE>...))
        /// 2.
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     ((?<ARTICLES>(?<ARTICLES_VALUE>(([aA]rt|[pP]ar)(\.+|\s+|,+)).*?))(\,|;)?){1}
        ///     (
        /// 	    (
        /// 		    (\s+i\s+)|(\s+oraz\s+)
        ///             |(\s*;\s*)
        /// 	    )
        /// 	    (?<ARTICLES_VALUE2>(([aA]rt|[pP]ar)(\.+|\s+|,+)).*?)
        ///         (\,|;)?
        /// 	    \s*
        ///     )*
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     (
        /// 	    (
        /// 		    (\,\s+)|(\s+)|(\s+ustawy.*?kodeks\s+)|(\s+ustawy\s+)
        ///             |(\s+uchwały\s+)|(\s+rozporządzenia\s+)|(\s+KPA\s+)
        ///             |(\s+Kodeksu\s+)|(\s+ustawy\s+[^\w\s]+\s+)
        ///             |(\s+ustawą\s+)|(\s+prawa\s+)|(\s+karty\s+)
        ///             |(\s+ksh\s+)|(\s+statutu.*?\(zarządzenie[^\)]*\))
        ///         )
        /// 	    (?<TITLE>.*?)\s*
        ///     )
        /// </summary>
        private string przywolanieOgolne
        {
            get
            {
                // Accepts an optional ':' or '-' and an optional form of "przepis". Then comes one
                // of two shapes: loosely captured units (art., par. or § followed by lazy text)
                // followed by an act type, or an act type alone from typAktu or
                // typAktuWewnetrznego. The second shape lets a reference such as "uchwały Rady …"
                // count as a basis without any article. The loose ARTICLES text is split into real
                // units later by GetMainUnits.
                return @":?\s*\-?\s*(przepis(y|em|u|ów|ami)?)?\s*" +
                    @"((((?<ARTICLES>(?<ARTICLES_VALUE>((([aA]rt|[pP]ar)(\.+|\s+|,+))|§).*?)){1})"
                    + typAktu + ")" +
                    "|(" + typAktu + "|" + typAktuWewnetrznego + "))" +
                    tytulAktu;
            }
        }

        /// <summary>
        /// Słowa znamienne dla sugerujące, że zawarta dalej tekst to podstawa prawna
        /// </summary>
        private string naPodstawie
        {
            get
            {
                // The lead-in phrases are "(działając) Na podstawie", "w związku z upoważnieniem
                // zawartym w", "zgodnie z", "podstawą zawarcia … jest/są" and "(i) w oparciu o".
                // The "zawarcia.*(jest|s[aą])" part is greedy, so it reaches the last "jest" or
                // "są" in the matched text. GetLegalBasis also uses this pattern as the point
                // where it cuts the input.
                string naPodstawie = @"(\s*((dzia[lł]aj[aą]c\s*)?(Na\s*podstawie\s*){1})|(\s*w\s*zwi[aą]zku\s*z?\s*" +
                    @"(upoważnieniem\s+zawartym\s+w\s*))|(\s*zgodnie\s*z\s*)|(podstaw[aą]\s*" +
                    @"zawarcia.*(jest|s[aą])" +
                    @"\s*)|(i?\s*w\s+oparciu\s+o)\s*)\s*";
                return naPodstawie;
            }
        }

        /// <summary>
        /// Pierwsza podstawa prawna
        /// </summary>
        private string podstawaPrawnaPierwsza
        {
            get
            {
                // The lead-in is optional, so a basis listed after the first one can appear
                // without repeating "na podstawie".
                return "(" + naPodstawie + ")?" + przywolanieOgolne;
            }
        }

        /// <summary>
        /// Pozostałe podstawy prawne
        /// </summary>
        private string podstawaPrawnaPozostale
        {
            get
            {
                // Same content as podstawaPrawnaPierwsza, wrapped in one more group so it can sit
                // as a single unit inside the repeated LEGALBASIS_VALUE2 group.
                return "((" + naPodstawie + ")?" + przywolanieOgolne + ")";
            }
        }

        /// <summary>
        /// Podstawy prawne zawierające jednostki podstawy oraz akt prawny, z grupami o nazwach np. TITLE, VALUE, ...
        /// Przykład:
        /// 1.
        ///     (\s*((dzia[lł]aj[aą]c\s*)?(Na\s*podstawie\s*){1})|(\s*w\s*zwi[aą]zku\s*z?\s*)|(\s*zgodnie\s*z\s*)|(\s*w\s*oparciu\s*o)\s*)\s*
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     (
        /// 	    (
        /// 		    (\,\s+)|(\s+)|(\s+ustawy.*?kodeks\s+)|(\s+ustawy\s+)|(\s+ustawy\s+[^\w\s]+\s+)
        ///             |(\s+ustawą\s+)|(\s+prawa\s+)|(\s+ksh\s+)|(\s+statutu.*?\(zarządzenie)
        ///         )
        /// 	    (?<TITLE>.*?)\s*
        ///     )
        /// 2.
        ///     (\s*((dzia[lł]aj[aą]c\s*)?(Na\s*podstawie\s*){1})|(\s*w\s*zwi[aą]zku\s*z?\s*)|(\s*zgodnie\s*z\s*)|(\s*w\s*oparciu\s*o)\s*)\s*
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     (?<ARTICLES>(?<ARTICLES_VALUE>(([aA]rt|[pP]ar)(\.+|\s+|,+)).*?))
        ///     \s*?
        ///     (\,|;)\s*
        ///     (
        /// 	    (
        /// 		    (\s+i\s+)|(\s+oraz\s+)|(\s*;\s*)
        /// 	    )
        /// 	    (?<ARTICLES_VALUE2>(([aA]rt|[pP]ar)(\.+|\s+|,+)).*?)
        /// 	    \s*
        ///     )*
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     (
        /// 	    (
        /// 		    (\,\s+)|(\s+)|(\s+ustawy.*?kodeks\s+)|(\s+ustawy\s+)|(\s+ustawy\s+[^\w\s]+\s+)
        ///             |(\s+ustawą\s+)|(\s+prawa\s+)|(\s+ksh\s+)|(\s+statutu.*?\(zarządzenie)
        ///         )
        /// 	    (?<TITLE>.*?)\s*
        ///     )
        /// </summary>
        private string podstawaPrawnaZJEdnostkami
        {
            get
            {
                // A lead-in followed by przywolanie, which uses the structured art_paragrafy
                // units, then the type and the title, all in one group.
                return @"((" + naPodstawie + ")?" + przywolanie + ")";
            }
        }

        /// <summary>
        /// Podstawy prawne połączone w jedną regexpresję określajcą receptę
        /// Przykład:
        /// 1.
        ///     (\s*((dzia[lł]aj[aą]c\s*)?(Na\s*podstawie\s*){1})|(\s*w\s*zwi[aą]zku\s*z?\s*)|(\s*zgodnie\s*z\s*)|(\s*w\s*oparciu\s*o)\s*)\s*
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     ((?<ARTICLES>(?<ARTICLES_VALUE>(([aA]rt|[pP]ar)(\.+|\s+|,+))|§).*?)){1}
        ///     (
        /// 	    (
        /// 		    (\s+i\s+)|(\s+oraz\s+)
        ///             |(\s*;\s*)
        /// 	    )
        /// 	    (?<ARTICLES_VALUE2>(([aA]rt|[pP]ar)(\.+|\s+|,+))|§..*?)
        ///     )*
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     (
        /// 	    (
        /// 		    (\,\s+)|(\s+)|(\s+ustawy.*?kodeks\s+)|(\s+ustawy\s+)
        ///             |(\s+uchwały\s+)|(\s+rozporządzenia\s+)
        ///             |(\s+ksh\s+)|(\s+KPA\s+)|(\s+ustawy\s+[^\w\s]+\s+)
        ///             |(\s+ustawą\s+)|(\s+prawa\s+)|(\s+karty\s+)|(\s+statutu.*?\(zarządzenie)
        ///         )
        /// 	    (?<TITLE>.*?)\s*
        ///     )
        /// </summary>
        private string podstawyPrawne
        {
            get
            {
                // LEGALBASIS_VALUE is followed by one or more separators (i, comma, oraz or
                // whitespace), each followed by a LEGALBASIS_VALUE2. Because of the "+", this
                // branch needs at least two bases; a lone basis is left to
                // podstawaPrawnaPojeduncza. Each repetition becomes a separate Capture of
                // LEGALBASIS_VALUE2, and callers read the individual bases from those captures.
                return "((?<LEGALBASIS_VALUE>(" + podstawaPrawnaPierwsza + "))" +
                    "\\s*((i|,|oraz|\\s)" +
                        "\\s*(?<LEGALBASIS_VALUE2>" + podstawaPrawnaPozostale + ")\\s*)+)";
            }
        }

        /// <summary>
        /// Pojedyncza podstawy prawne połączone w regexpresję określajcą receptę
        /// </summary>
        private string podstawaPrawnaPojeduncza
        {
            get
            {
                // A single basis uses the same LEGALBASIS_VALUE name, so callers read the first
                // basis from one place whichever branch matched.
                return "((?<LEGALBASIS_VALUE>(" + podstawaPrawnaPierwsza + ")))";
            }
        }

        /// <summary>
        /// Tekst występujący po podstawie prawnej: uchwala się, zarządzam, postanawiam, ustala się
        /// </summary>
        private string uchwalaSie
        {
            get
            {
                // The whole group is optional, so text with no closing verb still matches. When a
                // verb is present (uchwala, zarządza(m), postanawia(m), ustala(m)), the ".*" after
                // it swallows the rest of the text, keeping the operative part out of the last
                // basis. The "(m|\s+|$)" tail rejects longer words: in "zarządzania" the
                // "zarządza" is followed by "n", so it is not taken as the verb.
                return @"([\s,;\:]*(((uchwala|zarz[aą]dza(m|\s+|$)|postanawia(m|\s+|$)|ustala(m|\s+|$))[,\s]*).*(nast[eę]puje)?(:,\.)*\s*)?)";
            }
        }

        /// <summary>
        /// Podstawy prawne połączone w jedną regexpresję określajcą receptę wraz z tekstem można uchwalać (zarządzam, uchwala się itp)
        /// Przykład:
        /// 1.
        ///     ^(
        ///     (\s*((dzia[lł]aj[aą]c\s*)?(Na\s*podstawie\s*){1})|(\s*w\s*zwi[aą]zku\s*z?\s*)|(\s*zgodnie\s*z\s*)|(\s*w\s*oparciu\s*o)\s*)\s*
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     (
        /// 	    (
        /// 		    (\,\s+)|(\s+)|(\s+ustawy.*?kodeks\s+)|(\s+ustawy\s+)|
        ///             (\s+ustawy\s+[^\w\s]+\s+)
        ///             |(\s+ustawą\s+)|(\s+prawa\s+)|(\s+ksh\s+)|(\s+statutu.*?\(zarządzenie)
        ///         )
        /// 	    (?<TITLE>.*?)\s*
        ///     )
        ///     )
        ///     [,;:\s]*
        ///     (uchwala|zarządza m,|postanawiam,|ustala się)
        /// 2.
        ///     (
        ///     (\s*((dzia[lł]aj[aą]c\s*)?(Na\s*podstawie\s*){1})|(\s*w\s*zwi[aą]zku\s*z?\s*)|(\s*zgodnie\s*z\s*)|(\s*w\s*oparciu\s*o)\s*)\s*
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     ((?<ARTICLES>(?<ARTICLES_VALUE>(([aA]rt|[pP]ar)(\.+|\s+|,+))|§).*?)){1}
        ///     (
        /// 	    (
        /// 		    (\s+i\s+)|(\s+oraz\s+)
        ///             |(\s*;\s*)
        /// 	    )
        /// 	    (?<ARTICLES_VALUE2>(([aA]rt|[pP]ar)(\.+|\s+|,+))|§..*?)
        ///     )*
        ///     (przepis(y|em|u|ów|ami)?)?
        ///     \s*
        ///     (
        /// 	    (
        /// 		    (\,\s+)|(\s+)|(\s+ustawy.*?kodeks\s+)|(\s+ustawy\s+)
        ///             |(\s+uchwały\s+)|(\s+rozporządzenia\s+)
        ///             |(\s+ksh\s+)|(\s+KPA\s+)|(\s+ustawy\s+[^\w\s]+\s+)
        ///             |(\s+ustawą\s+)|(\s+prawa\s+)|(\s+karty\s+)|(\s+statutu.*?\(zarządzenie)
        ///         )
        /// 	    (?<TITLE>.*?)\s*
        ///     )
        ///     )
        ///     [,;:\s]*
        ///     (uchwala|zarządza m,|postanawiam,|ustala się)
        /// </summary>
        private string podstawyPrawneCalosc
        {
            get
            {
                // Anchored at both ends, so the whole text must be used up. The lazy TITLE of the
                // last basis therefore grows until uchwalaSie or the end of the text can match.
                // For "Na podstawie art. 18 ustawy o samorządzie gminnym uchwala się, co
                // następuje:" that TITLE stops just before "uchwala". The multi-basis branch is
                // tried first; when it cannot cover the text, the single-basis branch is used.
                return "^((" + podstawyPrawne + ")?\\s*|" + podstawaPrawnaPojeduncza + ")" + uchwalaSie + "$";
            }
        }

        /// <summary>
        /// Organ wydający oraz tytuł aktu
        /// </summary>
        private string organWydajacyMianownik
        {
            get
            {
                // TITLE is greedy, so the split falls at the last organ word that is followed by
                // whitespace. CutTitle keeps only TITLE. For example, "w sprawie opłat wójt gminy"
                // gives TITLE "w sprawie opłat ", and the trailing space is trimmed later.
                return @"(?<TITLE>.*)(?<VALUE>((rada)|(zarz[aą]d)|(komisja)|(sejmik)|(wojewoda)|(w[oó]jt)|(burmistrz)|(prezydent)|
				(marsza[łl]ek)|(dyrektor)|(minister)|(prezes)|(szef)|(przewodnicz[aą]cy)|(oraz\s+uchwa[lł]y\s+nr))\s+.*)";
            }
        }

        /// <summary>
        /// Tekst występujący w tytule po  oraz uchwały
        /// </summary>
        private string orazUchwaly
        {
            get
            {
                // Uses the same greedy layout: TITLE is everything before the last connector found
                // (oraz uchwały, w związku z uchwałą, gdyż, ", a ", ", do ", zwanej dalej, w myśl
                // której, …). For "w sprawie budżetu, zwanej dalej uchwałą budżetową" the optional
                // comma lets TITLE keep "w sprawie budżetu, ". CutTitle's later
                // trailing-punctuation step turns that into "w sprawie budżetu".
                return @"(?<TITLE>.*)(?<VALUE>((oraz\s+(na\s+podstawie)?\s*uchwa[lł]y)|(w\s+zwi[aą]zku\s+z\s+uchwa[lł][aą])|(który\s*stanowi)|(gdyż)|(\,\s*stąd)
				|(\,?\s*zgodnie\s*z\s*\,?\s*którym\s*)|(\,\s*uchwałą\s*)|(\,\s*(a|do)\s+)|(\,?\s*zwanej\s*dalej\s*)|(co\s*oznacza\s*)|(w\s*myśl\s*której\s*)|(stanowi(ący)?\s*\,?\s*że\s*)|(oraz\s+w\s+oparciu\s+o\s+uchwa[lł][eę]))\s*.*)";
            }
        }

        #region Separator
        /// <summary>
        /// Wyrażenie separatora
        /// </summary>
        private string separator
        {
            get
            {
                // The nested "+" lets SEPARATOR absorb any run of spaces and commas between a unit
                // number and the sub-unit list that follows it.
                return "(?<SEPARATOR>(\\s|,)+)+";
            }
        }

        #endregion

        #region Wyrażenia regularne
        /// <summary>
        /// Wyrażenie regularne do znalezienia jednostek ze wszystkich
        /// </summary>
        private string przywolanieArtykulyParagrafy
        {
            get
            {
                // Splits a run of top-level units into UNIT captures. The lazy UNIT text stops
                // where a connector plus a new art./par./§ can begin. "art. 2 i art. 3" gives
                // "art. 2" and "art. 3". A "§" can start a new UNIT with no connector, so "art. 5
                // § 1" gives "art. 5" and "§ 1". Sub-unit words such as "ust." stay inside their
                // UNIT.
                return @"^(?<UNITS>(\s*\,|\si\s|\soraz\s|(Na\s*podstawie\s*)|(\s*w\s*zwi[aą]zku\s*z?\s*)|(\s*w\s*zw\.*\s*z\s*)|(\s*zgodnie\s*z\s*))?(\s*przepis(em|u|ów|ami)?)?\s*(?<UNIT>\s*((([aA]rt|[pP]ar)(\.+|\s+|,+))|§).*?))+$";
            }
        }

        /// <summary>
        /// Wyrażenie regularne do znalezienia artykułów lub paragrafów
        /// </summary>
        private string przywolanieArtPar
        {
            get
            {
                // Splits one top-level unit into its UNIT and a SUBUNIT tail that starts at the
                // first ust/pkt/punkt/lit/tir. "art. 5 ust. 2 pkt 3" gives UNIT "art. 5 " and
                // SUBUNIT "ust. 2 pkt 3". GetUnits passes the SUBUNIT one level down.
                return @"^(?<UNITS>(\si\s|\soraz\s.*?)?(?<UNIT>\s*((([aA]rt|[pP]ar)(\.+|\s+|,+))|§).*?)(?<SUBUNIT>(ust|pkt|punkt|lit|tir).*?)?)+$";
            }
        }

        /// <summary>
        /// Wyrażenie regularne do znalezienia ustępu
        /// </summary>
        private string przywolanieUstep
        {
            get
            {
                // Same shape one level down. UNIT must start with "ust" followed by a dot,
                // whitespace or comma, and SUBUNIT starts at pkt/punkt/lit/tir. "ust. 2 pkt 3 lit.
                // a" gives "ust. 2 " and "pkt 3 lit. a".
                return @"^(?<UNITS>(\si\s|\soraz\s)?(?<UNIT>\s*(ust(\.+|\s+|,+)).*?)(?<SUBUNIT>(pkt|punkt|lit|tir).*?)?)+$";
            }
        }

        /// <summary>
        /// Wyrażenie regularne do znalezienia punktu
        /// </summary>
        private string przywolaniePunkt
        {
            get
            {
                // Point level: the keyword is pkt or punkt, and the SUBUNIT tail may only start at
                // lit or tir.
                return @"^(?<UNITS>(\si\s|\soraz\s)?(?<UNIT>\s*((pkt|punkt)(\.+|\s+|,+)).*?)(?<SUBUNIT>(lit|tir).*?)?)+$";
            }
        }

        /// <summary>
        /// Wyrażenie regularne do znalezienia litery
        /// </summary>
        private string przywolanieLitera
        {
            get
            {
                // Letter level: the keyword is lit, and only tir can start the SUBUNIT tail.
                return @"^(?<UNITS>(\si\s|\soraz\s)?(?<UNIT>\s*((lit)(\.+|\s+|,+)).*?)(?<SUBUNIT>(tir).*?)?)+$";
            }
        }

        /// <summary>
        /// Wyrażenie regularne do znalezienia tiret
        /// </summary>
        private string przywolanieTiret
        {
            get
            {
                // Last level of the chain. GetChildUnitType gives None after Dash, so GetUnits
                // never descends further from a tiret, whatever this SUBUNIT holds.
                return @"^(?<UNITS>(\si\s|\soraz\s)?(?<UNIT>\s*((tir|tiret)(\.+|\s+|,+)).*?)(?<SUBUNIT>.*?)?)+$";
            }
        }

        #endregion Wyrażenia regularne

        #region Wyrażenia Raport z delegacji

        /// <summary>
        /// Odwołania do aktów prawnych lub do uchwał organów samorządowych.
        /// Czyli dzielimy podstawy prawne od naruszeń.
        /// </summary>
        private string typAktuNaruszenia
        {
            get
            {
                // TYPE carries an optional WYZEJ_WYMIENIONA prefix ("wskazanej powyżej" or "ww.").
                // Because the prefix sits inside TYPE, the text passed to GetLegalActType includes
                // it, and classification still works because it is done by substring. The list is
                // narrower than typAktu: there is no ksh, prawa, karty, statutu, regulaminu or
                // konstytucji.
                return @"(\s*(?<TYPE>(?<WYZEJ_WYMIENIONA>((wskazanej\s*powyżej)|(ww\.?))\s*)?(\,?\s*ustawy|uchwały|rozporz[aą]dzenia|KPA|Kodeksu?|zarz[aą]dzenia))\s*?)";
            }
        }

        /// <summary>
        /// Odwołania do i tekstu zaczynająćego się od: przepisy|...|§ ,..|art.|.. ,..|par.|.. ,...
        ///    i typu aktu (ustawy|rozporz.|uchwał)
        /// </summary>
        private string przywolanieNaruszenia
        {
            get
            {
                // In this variant the art./par./§ units are required and the type with title is
                // optional, so every derogation pattern needs at least one unit before it accepts
                // a reference.
                return @"(przepis(y|em|u|ów|ami)?)?\s*" +
                    @"((?<ARTICLES>(?<ARTICLES_VALUE>((([aA]rt|[pP]ar)(\.+|\s+|,+))|§).*?)){1})" +
                    @"(" + typAktuNaruszenia + tytulAktu + ")?";
            }
        }

        /// <summary>
        /// Odwołania do przywoałania naruszenia
        /// </summary>
        private string przywolanie_z_naruszeniem
        {
            get
            {
                // Not anchored. GetAnyRefernce runs it through Regex.Matches, so every occurrence
                // in a sentence becomes its own match with its own LEGALBASIS_VALUE.
                return "((?<LEGALBASIS_VALUE>((" + naruszenie + ")?" + przywolanieNaruszenia + ")))";
            }
        }

        /// <summary>
        /// Opis odwołania objętego naruszeniem
        /// </summary>
        private string naruszenie
        {
            get
            {
                // POWTORZENIE phrases say that a provision repeats, copies or modifies other text
                // ("jest powtórzeniem", "powiela treść", "stanowi modyfikację").
                string powtorzenie = @"(?<POWTORZENIE>\s*((powtarza(ją)?)|(jest|są)\s*(niedopuszczalnym)?\s*powtórzeniem\s*(treści)?\s*)|(powyższ[ye]\s*(przepisy?|postanowienie)\s*(również)?\s*(powiela(ją)?|powtarza(ją)?)\s*(treść|zapis|brzmienie)\s*)|
					(stanowi(ą)?\s*(bowiem)?\s*(niedopuszczalne)?\s*powtórzenie\s*(przepisu|regulacji|treści)?\s*)|(stanowi([aą](c[ye]?)?)?\s*(niedopuszczalną)?\s*modyfikację\s*)|(powtórzyła\s*zapis\s*))";
                // DELEGACJA phrases say that an act exceeds or does not fit within the statutory
                // delegation ("z przekroczeniem delegacji", "wykracza poza zakres delegacji").
                string delegacja = @"(?<DELEGACJA>\s*(z\s*przekroczeniem\s*(delegacji|upoważnienia)\s*((zawarte(j|go))|" +
                    @"(ustanowione(j|go))|(określone(j|go))|(zapisane(j|go)))?\s*(w|z)?\s*)
				|(wykracza(ją)?\s*poza\s*(zakres|ramy)\s*delegacji\s*(ustawowej)?\s*(wynikającej)?\s*z?\s*)
				|(wykraczającymi?\s*poza\s*delegację\s*wynikającą\s*z\s*)|(nie\s*(mieszczą|mieści)\s*się\s*w\s*zakresie\s*delegacji))";

                // POWTORZENIE and DELEGACJA are alternatives nested inside NARUSZENIE. Any of the
                // three kinds of phrase therefore fills NARUSZENIE, and getLegalBasis sets
                // Derogation for all of them.
                string naruszenie = @"(?<NARUSZENIE>(\s*((w\s*(istotnej)?\s*sprzeczności\s*z\s*(regulacją|treścią)?\s*)|(z\s*rażącym\s*naruszeniem\s*)|(narusza(ją)?\s*)|(narusza\s*przepisy\s*)|(narusza\s*postanowienia\s*)|(nieprawidłowe\s+wypełnienie\s*delegacji\s*z\s*)
				|(przekroczenie\s+upoważnienia\s+z\s*)|(naruszeniem\s+prawa\s*\,?\s*tj\s*\.?\s*)|(czym\s+naruszyła\s*)
				|(narusza\s+prawo\s+(tj\.?)?\s*)|(sprzeczne\s+z\s*)|(nie\s+wypełnia\s+dyspozycji\s*(przepisu)?\s*)
				|(naruszenia\s*)
				|(narusza\s*prawo\s*w\s*sposób\s*istotny\s*\,?\s*a?\s*w\s*szczególności\s*)
				|(narusz(ono|a)\s*(zatem|więc)?\s*)
				|(z\s*przekroczeniem\s*normy\s*(kompetencyjnej)?\s*(zawartej|zapisanej)\s*w\s*)
				|(co\s*pozostaje\s*w\s*sprzeczności\s*z\s*zakresem\s*(przyznanego\s*(radzie)?\s*)\s*upoważnienia\s*(wynikającego)?\s*z\s*)
				|(w\s*sposób\s*istotnie\s*naruszający\s*prawo\s*wykonała\s*delegację\s*z\s*)|(stanowi(ą)?\s*(istotne|poważne)?\s*naruszenie\s*)
				|(nie\s*wypełni(ł)?a\s*(w\s*całości)?\s*delegacji\s*\,?\s*(o\s*której\s*mowa)?\s*w?\s*)
				|(wyczerpuje\s*kompetencje\s*przyznane\s*(jej)?\s*w\s*)|(stanowią?\s*wykroczenia\s*z?\s*)|(przekroczył(a)?\s*zakres\s*kompetencji\s*wynikającej\s*z\s*)|(naruszeniem\s*)|(wykracza\s*poza\s*zakres\s*upoważnienia\s*(ustawowego)?\s*((wynikającego\s*z\s*)?|przewidzianego\s*w?))|"
                    + powtorzenie + "|" + delegacja +
                ")" +
                ")" +
                "\\s*)";
                return naruszenie;
            }
        }

        /// <summary>
        /// Opis czy treść została objęta naruszeniem
        /// </summary>
        private string naruszeniaCalosc
        {
            get
            {
                // Unlike podstawyPrawneCalosc, the leading "^.*?" lets any sentence text come
                // before the first reference, and there is no closing-verb part. Because the
                // prefix is lazy, the bases start at the earliest position from which the rest of
                // the pattern can still reach $.
                return "^.*?((" + podstawyPrawneNaruszenia + ")?\\s*|" + podstawaPrawnaPojedunczaNaruszenia + ")$";
            }
        }

        /// <summary>
        /// Derogation counterpart of podstawyPrawne. It needs at least two references because of
        /// the trailing "+".
        /// </summary>
        private string podstawyPrawneNaruszenia
        {
            get
            {
                // Here "i" and "oraz" must be surrounded by whitespace. The lazy "\s*?" leaves
                // leading spaces to the next reference's own optional lead-in.
                return "((?<LEGALBASIS_VALUE>(" + podstawaPrawnaPierwszaNaruszenia + "))" +
                    "\\s*((\\s+i\\s+|,|\\s+oraz\\s+|\\s)" +
                        "\\s*?(?<LEGALBASIS_VALUE2>" + podstawaPrawnaPozostaleNaruszenia + ")\\s*)+)";
            }
        }

        /// <summary>
        /// Zdefiniowana pierwsza podstawa prawna objęta naruszeniem
        /// </summary>
        private string podstawaPrawnaPierwszaNaruszenia
        {
            get
            {
                // A reference may be introduced by a lead-in or by a violation phrase, so "narusza
                // art. 7 ustawy" and "na podstawie art. 7 ustawy" both parse. Only the second form
                // leaves NARUSZENIE empty.
                return "((" + naPodstawie + ")|(" + naruszenie + "))?" + przywolanieNaruszenia;
            }
        }

        /// <summary>
        /// Zdefiniowane pozostałe podstawy prawne objęte naruszeniem
        /// </summary>
        private string podstawaPrawnaPozostaleNaruszenia
        {
            get
            {
                // Same as the first derogation basis, wrapped in a group so each repetition is
                // stored as a LEGALBASIS_VALUE2 capture. getLegalBasisWithDerogations also matches
                // single references against it.
                return @"(((" + naPodstawie + ")|(" + naruszenie + "))?" + przywolanieNaruszenia + @")";
            }
        }

        /// <summary>
        /// Zdefiniowania pojedyńcza podstawa prawna objęta naruszeniem
        /// </summary>
        private string podstawaPrawnaPojedunczaNaruszenia
        {
            get
            {
                // The single-reference branch keeps the LEGALBASIS_VALUE name, so
                // GetLegalBasisWithDerogations reads both branches the same way.
                return "((?<LEGALBASIS_VALUE>(" + podstawaPrawnaPierwszaNaruszenia + ")))";
            }
        }
        #endregion Wyrażenia Raport z delegacji

        #region Wyrażenia regularne dde

        #region Ustęp

        /// <summary>
        /// Matches an ustęp keyword and value followed by an optional list of points, all captured
        /// as UST_PKT.
        /// </summary>
        private string ustep_z_punktem
        {
            get
            {
                // USTEP_VALUE uses the number-or-letter value pattern. Because VALUE_USTEP_PUNKT
                // is optional, a plain ustęp can also match this branch.
                return "(?<UST_PKT>((ust|ust[ęe]p)\\s*(\\.|,)?\\s*(?<USTEP_VALUES>(?<USTEP_VALUE>" + RegulationPatterns.wartoscLiczbaLitera + ")" + separator + "(?<VALUE_USTEP_PUNKT>(" + punkty + "))?   )))";
            }
        }

        /// <summary>
        /// Chooses between the ustęp-with-points form and the plain ustęp.
        /// </summary>
        private string ustep_calosc
        {
            get
            {
                // The with-points form is listed first, so a following point list is attached to
                // its ustęp when the whole pattern can still match.
                return "((" + ustep_z_punktem + ")|(" + ustep + "))";
            }
        }

        /// <summary>
        /// A list of ustępy. The first goes to USTEPY_VALUE and each later one is a separate
        /// capture of USTEPY_VALUE2.
        /// </summary>
        private string ustepy
        {
            get
            {
                // Items may be joined by " i ", a comma, " oraz " or bare whitespace.
                return "(?<USTEPY_VALUE>(" + ustep_calosc + "))\\s*?((\\si\\s|,|\\soraz\\s|\\s+)" +
                    @"\s*(?<USTEPY_VALUE2>" + ustep_calosc + ")\\s*)*";
            }
        }
        #endregion Ustęp

        #region Artykuły i Paragrafy
        /// <summary>
        /// Artykuł lub Paragraf
        /// </summary>
        private string art_par
        {
            get
            {
                // "{1}" repeats exactly once, so it does not change what matches. ART_VALUES holds
                // the plain number pattern for an article or paragraph with no sub-units.
                return @"((?<ART>(([aA]rt|[pP]ar|§)\s*(\.|,)?\s*(?<ART_VALUES>" + RegulationPatterns.wartosc_liczba + "))){1})";
            }
        }
        #endregion

        #region Litera
        /// <summary>
        /// A letter followed by an optional tiret list, captured as LIT_TIRET.
        /// </summary>
        private string litera_z_tiretem
        {
            get
            {
                // LITERA_VALUE accepts only lower-case Latin letters here, unlike the plain
                // litera, which uses the shared letter value pattern.
                return @"(?<LIT_TIRET>(lit(er(a|y))?\s*(\.|,)?\s*(?<LITERA_VALUES>(?<LITERA_VALUE>[a-z]+)" + separator + @"(?<VALUE_LITERA_TIRET>(" + tirety + @"))?   )))";
            }
        }

        /// <summary>
        /// The letter-with-tirets form is tried before the plain letter.
        /// </summary>
        private string litera_calosc
        {
            get
            {
                return "((" + litera_z_tiretem + ")|(" + litera + "))";
            }
        }
        /// <summary>
        /// A list of letters. The first goes to LITERY_VALUE and each later one is a capture of
        /// LITERY_VALUE2.
        /// </summary>
        private string litery
        {
            get
            {
                // Joining words need no surrounding whitespace here, unlike in ustepy and punkty.
                return "(?<LITERY_VALUE>(" + litera_calosc + "))\\s*((i|,|oraz)" +
                    @"\s*(?<LITERY_VALUE2>" + litera_calosc + ")\\s*)*";
            }
        }
        #endregion Litera

        #region Punkt
        /// <summary>
        /// A plain point with its value.
        /// </summary>
        private string punkt
        {
            get
            {
                // The optional ")" after the value accepts numbering written as "1)".
                return @"(?<PKT>((pkt|punkt)\s*(\.|,)?\s*(?<PUNKT_VALUES>" + RegulationPatterns.wartosc_liczba + @"\)?)))";
            }
        }

        private string tiret
        {
            get
            {
                // Needs the full word "tiret" followed by whitespace; "tir." alone does not match
                // here.
                return @"(tiret\s+(?<VALUE>" + RegulationPatterns.wartosc_tiret + "))";
            }
        }

        /// <summary>
        /// A list of tirets: the first in TIRET_VALUE, each later one a capture of TIRET_VALUE2.
        /// </summary>
        private string tirety
        {
            get
            {
                return @"(?<TIRETY_VALUE>((?<TIRET_VALUE>(" + tiret + @"))\s*((i|,|oraz)" +
                    @"\s*(?<TIRET_VALUE2>" + tiret + ")\\s*)*))";
            }
        }

        /// <summary>
        /// A plain letter with its value.
        /// </summary>
        private string litera
        {
            get
            {
                // "lit", "litera" and "litery" are all accepted, with an optional dot or comma
                // before the value.
                return @"(?<LIT>(lit(er(a|y))?\s*(\.|,)?\s*(?<LITERA_VALUES>" + RegulationPatterns.wartosc_litera + ")))";
            }
        }
        #endregion Punkt

        /// <summary>
        /// Regex do przywołań z przepisami prawnymi
        /// </summary>
        public string oznaczeniePrzepisow
        {
            get
            {
                // Public pattern for a list of provision references. It needs a non-space
                // character at the start, then one or more unit runs, with or without an act type,
                // separated by lazy text and running to the end of the text.
                return @"^\s*\S+.*?(((" + art_paragrafy + typAktu + ")|(" + art_paragrafy + @")).*?)+$";
            }
        }

        /// <summary>
        /// An article or paragraph followed directly by points.
        /// </summary>
        private string art_par_z_punktem
        {
            get
            {
                // VALUE_ART_PUNKT is required, so this branch only takes an article whose number
                // is followed by points; otherwise art_par_calosc moves on to the next
                // alternative.
                return "((?<ART_PKT>(([aA]rt|[pP]ar|§)\\s*(\\.|,)?\\s*(?<ART_VALUES>" +
                    @"(?<ART_VALUE_PKT>" + RegulationPatterns.wartoscLiczbaLitera + ")" +
                    separator + "(?<VALUE_ART_PUNKT>(" + punkty + @"))   ))){1})";
            }
        }

        /// <summary>
        /// An article or paragraph followed directly by ustępy.
        /// </summary>
        private string art_par_z_ustepem
        {
            get
            {
                // VALUE_ART_USTEP is required, just as the point list is in art_par_z_punktem.
                return "((?<ART_UST>(([aA]rt|[pP]ar|§)\\s*(\\.|,)?\\s*(?<ART_VALUES>" +
                    @"(?<ART_VALUE_UST>" + RegulationPatterns.wartoscLiczbaLitera + ")" +
                    separator + "(?<VALUE_ART_USTEP>(" + ustepy + @"))   ))){1})";
            }
        }

        /// <summary>
        /// Any one article-level item: with points, with ustępy, or plain.
        /// </summary>
        private string art_par_calosc
        {
            get
            {
                // Order matters. punkt_z_litera and ustep both accept a value without its keyword,
                // so a bare value after the article number can be read as a point or as a ustęp.
                // The first alternative that lets the whole match succeed wins.
                return "((" + art_par_z_punktem + "{1})|(" + art_par_z_ustepem + "{1})|(" + art_par + "{1}))";
            }
        }

        /// <summary>
        /// Regex do przywołań z przepisami takimi jak artykuł lub paragraf
        /// </summary>
        public string art_paragrafy
        {
            get
            {
                // ARTICLES holds the whole chain. Connectors include "w związku z", so "art. 5 w
                // związku z art. 7" stays in one ARTICLES group, and each item after the first is
                // a capture of ARTICLES_VALUE2.
                return "((?<ARTICLES>(((?<ARTICLES_VALUE>(" + art_par_calosc + "))\\s*?((\\si\\s|,|\\soraz\\s" +
                    @"|\sw\s+zwi[aą]zku\s+z?|w\s+zw.\s+z|\s+)" +
                        "\\s*(?<ARTICLES_VALUE2>" + art_par_calosc + ")\\s*)*))){1})";
            }
        }

        /// <summary>
        /// A point with optional letters after it, captured as PKT_LIT.
        /// </summary>
        private string punkt_z_litera
        {
            get
            {
                // The "\s*" alternative makes the pkt/punkt keyword optional, and the letter list
                // after the separator is optional too.
                return @"(?<PKT_LIT>((pkt|punkt|\s*)\s*(\.|,)?\s*" +
                    @"(?<PUNKT_VALUES>(?<PUNKT_VALUE>" + RegulationPatterns.wartoscLiczbaLitera + @"\)?)" +
                    separator + @"(?<VALUE_PUNKT_LITERA>(" + litery + @"))?   )))";
            }
        }

        /// <summary>
        /// The point-with-letters form is tried before the plain point.
        /// </summary>
        private string punkt_calosc
        {
            get
            {
                return @"((" + punkt_z_litera + ")|(" + punkt + "))";
            }
        }

        /// <summary>
        /// A list of points: the first in PUNKTY_VALUE, each later one a capture of PUNKTY_VALUE2.
        /// </summary>
        private string punkty
        {
            get
            {
                // Connectors here are " i ", a comma or " oraz "; bare whitespace is not enough to
                // join two points.
                return "(?<PUNKTY_VALUE>(" + punkt_calosc + "))\\s*?((\\si\\s|,|\\soraz\\s)" +
                    @"\s*(?<PUNKTY_VALUE2>" + punkt_calosc + ")\\s*)*";
            }
        }

        /// <summary>
        /// A plain ustęp.
        /// </summary>
        private string ustep
        {
            get
            {
                // The keyword and its punctuation are both optional, so a bare number after an
                // article counts as a ustęp when art_par_z_ustepem is tried.
                return @"(?<UST>(((ust|ust[ęe]p)?\s*(\.|,)?\s*)?(?<USTEP_VALUES>" + RegulationPatterns.wartosc_liczba + @")))";
            }
        }
        #endregion Wyrażenia regularne dde

        #region Recepta

        /// <summary>
        /// A unit list with no act type or title after it.
        /// </summary>
        private string przywolanieBezTypuAktu
        {
            get
            {
                // The same pattern as art_paragrafy. GetSingleUnits anchors it at both ends, so
                // the text must consist only of units.
                return art_paragrafy;
            }
        }

        #endregion Recepta

        #endregion Private properties
        /// <summary>
        /// Pobranie wszystkich podstaw prawnych
        /// </summary>
        /// 
        /// <param name="text">Tekst w którym znajdują się podstawy prawne</param>
        public List<ILegalBasisAct> GetLegalBasis(string text)
        {
            try
            {
                // Counts characters cut from the front of text. The count is added to every
                // reported index, so LegalBasisText positions refer to the caller's original
                // string.
                int startOffset = 0;
                int removedCount;

                //Zwracane wartości
                List<ILegalBasisAct> basises = new List<ILegalBasisAct>();


                //Odcięcie tekstu przed na podstawie (występują czasem podstawy prawne wewnętrzne autora lub zastrzeżeń, które należy odrzucić)
                string pattern = "^(?<BEFORE>.*?)(?<AFTER>" + naPodstawie + ".*)$";
                // BEFORE is lazy, so AFTER starts at the earliest place a lead-in can begin,
                // including whitespace that the lead-in's "\s*" absorbs. In "Uchwała nr 5. Na
                // podstawie art. 18 ustawy", AFTER starts at the space at index 13, so startOffset
                // becomes 13.
                Match match = Regex.Match(text, pattern, regOptions);
                if (match.Success)
                {
                    string afterText = text;
                    try
                    {
                        // The out value is AFTER's index, which equals the number of characters
                        // dropped. If this throws, the empty catch leaves both text and offset as
                        // they were.
                        afterText = GetGroupValue(match.Groups, "AFTER", out removedCount);
                        startOffset += removedCount;
                    }
                    catch
                    {
                    }
                    if (!string.IsNullOrWhiteSpace(afterText))
                    {
                        text = afterText;
                    }
                }

                // Drops stacked lead-ins. BEFORE greedily takes one or more of them, and AFTER
                // must still begin with one, so only the last lead-in stays in the text.
                pattern = "^(?<BEFORE>(" + naPodstawie + ")+)(?<AFTER>("+ naPodstawie + ").*)$";
                match = Regex.Match(text, pattern, regOptions);
                if (match.Success)
                {
                    string afterText = text;
                    try
                    {
                        afterText = GetGroupValue(match.Groups, "AFTER", out removedCount);
                        startOffset += removedCount;
                    }
                    catch
                    {
                    }
                    if (!string.IsNullOrWhiteSpace(afterText))
                    {
                        text = afterText;
                    }
                }

                //Kontynuacja na podstawie następującego tekstu : Na podstawie art. 50 ust. 2 ustawy z dnia 5 czerwca 1998 r. o samorządzie powiatowym (Dz.U. z 2013 r., poz. 595) (oraz innych)
                match = Regex.Match(text, @"^\s*" + naPodstawie + @".*$");
                // When the text still does not begin with a lead-in, it is cut to start at the
                // first art., par. or §. The anchored basis patterns can then start on a unit. The
                // lazy prefix picks the earliest such marker.
                if (!match.Success)
                {
                    match = Regex.Match(text, @"^.*?(?<AFTER>(((([aA]rt|[pP]ar)(\.+|\s+|,+))|§).*?))$");
                    if (match.Success)
                    {
                        // The number of characters before AFTER is added to the running offset, as
                        // in the earlier cuts.
                        text = GetGroupValue(match.Groups, "AFTER", out removedCount);
                        startOffset += removedCount;
                    }
                }

                //Pobieranie podstaw
                Match match1 = Regex.Match(text, podstawyPrawneCalosc, regOptions);

                // When nothing matches, the list comes back empty; no exception is thrown for
                // unrecognised text.
                if (match1.Success)
                {
                    //Pobranie tekstu podstaw prawnych
                    List<LegalBasisText> basisTexts = new List<LegalBasisText>();
                    // LEGALBASIS_VALUE occurs once in either branch of podstawyPrawneCalosc, so
                    // its single value is the first basis.
                    Group group = match1.Groups["LEGALBASIS_VALUE"];
                    if (!string.IsNullOrEmpty(group.Value))
                    {
                        basisTexts.Add(new LegalBasisText(group.Value, group.Index + startOffset));
                    }
                    // For a repeated group, Value holds only the last repetition, so all later
                    // bases are read from Captures.
                    group = match1.Groups["LEGALBASIS_VALUE2"];
                    if (!string.IsNullOrEmpty(group.Value))
                    {
                        foreach (Capture capture in group.Captures)
                        {
                            basisTexts.Add(new LegalBasisText(capture.Value, capture.Index + startOffset));
                        }
                    }

                    //Przetwarzanie podstawy prawnej
                    foreach (LegalBasisText basisText in basisTexts)
                    {
                        // getLegalBasis re-matches each basis on its own against the anchored
                        // first-basis pattern to get its units, type and title.
                        ILegalBasisAct basis = getLegalBasis(basisText, false);
                        //Tu ew. łączenie artykałów z ich podjednostkami
                        basis = CheckArtPar(basis);

                        // Drops an ustawa that has neither a title nor units and keeps everything
                        // else. Type ustawa, Title "" and 0 units gives !(true) || false, which is
                        // false, so the basis is dropped. The same case with 2 units is kept.
                        if (!(basis.Type == LegalActType.ustawa && string.IsNullOrEmpty(basis.Title)) || basis.Units.Count != 0)
                        {
                            basises.Add(basis);
                        }

                        //Skracanie tytułu
                        CutTitle(basis);
                        // SetBeltetoTitle reads the ShortTitle that CutTitle has just set. The
                        // variable refers to the same object that was added to the list, so these
                        // changes show in the list even though they come after Add.
                        SetBeltetoTitle(basis);
                    }

                    //sprawdzenie odwołań do aktów
                    basises = CheckLegalActs(basises);
                }
                // Before returning, CheckLegalActs has merged titles split across neighbouring
                // bases and removed the bases that were absorbed.
                return basises;
            }
            catch (Exception ex)
            {
                // The method name is prefixed to the message, and the original exception is kept
                // as InnerException.
                throw new Exception("GetLegalBasis: " + ex.Message, ex);
            }
        }



        /// <summary>
        /// Pobranie wszystkich podstaw prawnych od poziomu 'ustęp' w dół głęboki
        /// </summary>
        /// 
        /// <param name="text">Tekst w którym znajdują się podstawy prawne</param>
        public List<ILegalBasisAct> GetLegalBasisWithSingleUnits(string text, bool parseRange = false)
        {
            //Pobranie wszystkich podstaw prawnych
            var legalBasis = GetLegalBasis(text);

            //Przetworzenie podstaw prawnych - wstrzeliwanie podjednostek
            if (parseRange)
            {
                // Ranges are expanded on the full unit tree before SetSingleUnits flattens it to
                // leaves.
                ParseUnitsRangeIfExist(legalBasis);
            }

            //Zmiana jednostek aby były tylko jednostkami o typie 'ustęp' i poniżej
            SetSingleUnits(legalBasis);

            // Each act's Units now holds only leaf units; the intermediate parents are gone.
            return legalBasis;
        }

        /// <summary>
        /// Pobranie wszystkich pojedynczych jedjednostek prawnych na podstawie tekstu w formie 'oznaczenia przepisów'
        /// </summary>
        /// 
        /// <param name="text">Tekst w formie 'oznaczenia przepisów'</param>
        public List<ILegalBasisActUnit> GetSingleUnits(string text)
        {
            // Parses text that is only a unit list, with no act type, and returns all leaf units.
            try
            {
                // Anchored at both ends. If the text is not purely units, ARTICLES is an unmatched
                // group, its value is "", GetMainUnits finds no UNIT and the result is an empty
                // list.
                Match match = Regex.Match(text, @"^" + przywolanieBezTypuAktu + "$", regOptions);
                GroupCollection groups = match.Groups;
                int removedCount;
                // ARTICLES is the first group of an anchored pattern, so its index is 0, which
                // matches the 0 passed to GetMainUnits below.
                string value = GetGroupValue(groups, "ARTICLES", out removedCount);
                List<ILegalBasisActUnit> allUnitsFromText = GetMainUnits(new LegalBasisText(value, 0));
                // Moves paragraphs that follow an article under that article before the leaves are
                // collected.
                allUnitsFromText = CheckArtParOfUnits(allUnitsFromText);
                List<ILegalBasisActUnit> singleUnits = new List<ILegalBasisActUnit>();
                foreach (ILegalBasisActUnit unit in allUnitsFromText)
                {
                    //Pobranie wszystkich jednostek konkretnych, bez tych przygotowujących
                    List<ILegalBasisActUnit> leafs = Utils.GetUnitsOfLeafs(unit);
                    // Leaves are appended in unit order, so the result follows the order of the
                    // text.
                    singleUnits = singleUnits.Concat(leafs).ToList();
                }
                return singleUnits;
            }
            catch (Exception ex)
            {
                throw new Exception("GetSingleUnits: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Pobranie wszystkich podstaw prawnych wraz z ewentualnymi objętymi naruszeniami
        /// </summary>
        /// 
        /// <param name="text">Tekst w którym znajdują się podstawy prawne</param>
        public List<ILegalBasisAct> GetLegalBasisWithDerogations(string text)
        {
            // Unlike GetLegalBasis, the text is not trimmed first, so capture indexes are already
            // relative to the given text.
            try
            {
                //Zwracane wartości
                List<ILegalBasisAct> allBasis = new List<ILegalBasisAct>();
                List<ILegalBasisAct> basises = new List<ILegalBasisAct>();

                //Pobieranie podstaw z naruszeniami
                Match matchWithVariouty = Regex.Match(text, naruszeniaCalosc, regOptions);
                // naruszeniaCalosc skips any leading prose, so a sentence that only contains
                // references somewhere inside it can still match.
                if (matchWithVariouty.Success)
                {
                    //Pobranie tekstu podstaw prawnych
                    List<LegalBasisText> basisTexts = new List<LegalBasisText>();
                    Group group = matchWithVariouty.Groups["LEGALBASIS_VALUE"];
                    if (!string.IsNullOrEmpty(group.Value))
                    {
                        // No offset is added here, because this method never removes a prefix from
                        // the text.
                        LegalBasisText basisText = new LegalBasisText(group.Value, group.Index);

                        // withDerogations selects the derogation first-basis pattern, where units
                        // are required and a violation phrase may introduce the reference.
                        ILegalBasisAct basis = getLegalBasis(basisText, true);
                        allBasis.Add(basis);
                    }

                    group = matchWithVariouty.Groups["LEGALBASIS_VALUE2"];
                    if (!string.IsNullOrEmpty(group.Value))
                    {
                        foreach (Capture capture in group.Captures)
                        {
                            LegalBasisText basisText = new LegalBasisText(capture.Value, capture.Index);
                            ILegalBasisAct basis = getLegalBasis(basisText, true);
                            allBasis.Add(basis);
                        }
                    }

                    //Przetwarzanie podstawy prawnej

                    foreach (ILegalBasisAct basis in allBasis)
                    {
                        // Keeps only bases that have units and are not uchwały. CutTitle still
                        // runs on every basis, including those dropped.
                        if (basis.Units.Count > 0 && basis.Type != LegalActType.uchwala)
                        {
                            basises.Add(basis);
                        }
                        //Skracanie tytułu
                        CutTitle(basis);
                    }
                }
                // An empty list means either no match or no basis with units.
                return basises;
            }
            catch (Exception ex)
            {
                throw new Exception("GetLegalBasis: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Pobranie wszystkich podstaw prawnych wraz z ewentualnymi objętymi naruszeniami - główny wywoływany
        /// </summary>
        /// 
        /// <param name="xml">Tekst zawierający znaczniki HTML</param>
        public List<ILegalBasisAct> GetLegalBasisWithDerogations(XElement xml)
        {
            // A null element yields an empty list.
            List<ILegalBasisAct> allBasis = new List<ILegalBasisAct>();
            if (xml != null)
            {
                // Parsing the element's string form builds a separate tree, so the in-place edits
                // below do not touch the caller's element.
                XElement xmlLegalBasis = XElement.Parse(xml.ToString());
                // Links are unwrapped before unwanted sections are removed, so link text inside
                // the kept content becomes plain text.
                RepairLexLinks(ref xmlLegalBasis);
                RemoveUnwantedElement(ref xmlLegalBasis);
                // Removes CRLF pairs and turns tabs into spaces, then parses again. The root
                // element is passed as one unit, so its whole text is split into sentences below.
                XElement xEle = XElement.Parse(xmlLegalBasis.ToString().Replace("\r\n", string.Empty).Replace("\t", " ").Trim());
                GetLegalBasisWithDerogations(xEle, ref allBasis);
            }
            return allBasis;
        }

        /// <summary>
        /// Walks a flat list of elements and skips any whose class is one of the names listed
        /// below.
        /// </summary>
        public List<ILegalBasisAct> GetLegalBasisWithDerogations(List<XElement> html)
        {
            List<ILegalBasisAct> allBasis = new List<ILegalBasisAct>();
            // The same names that RemoveUnwantedElement strips as element names are checked here
            // against the class attribute.
            List<string> ignoreTags = new List<string>(new string[] { "metryka", "podstawa-prawna", "podpisy", "tresc-przypisow", "Signature" });
            foreach (XElement element in html)
            {
                // Elements with no class attribute are skipped entirely. Only each element's own
                // class is checked, and no link repair is done on this path.
                if (element.Value != null && element.Attribute("class") != null && element.Attribute("class").Value != null && !ignoreTags.Contains(element.Attribute("class").Value))
                {
                    // Results from every element go into the one shared list, in element order.
                    GetLegalBasisWithDerogations(element, ref allBasis);
                }
            }
            return allBasis;
        }

        /// <summary>
        /// Dla podanego tekstu pobieranie wszytkich wartości 
        /// </summary>
        /// 
        /// <param name="text">Tekst w którym znajdują się odwołania</param>
        /// <param name="regExpr">Wyrażenie regularne wg, którego zostanie wyodrębiony tekst</param>
        /// <param name="groupName">Nazwa grupy dla enumeracji, która zawiera dane dla wyrażenia 'regexpr'</param>
        /// <param name="withStartAndEndChar">Sprawdzanie tekstu czy zaczyna sie od znaku '^' i kończy znakiem '$'!</param>
        /// <param name="captures">Pobrane wartości</param>
        public List<string> GetValues(string text, string regExpr, string groupName, bool withStartAndEndChar, out List<Capture> captures)
        {
            List<string> values = new List<string>();
            captures = new List<Capture>();
            // Anchors the pattern with ^ and $ only when asked to.
            Match match = Regex.Match(text, (withStartAndEndChar ? "^" : "") + regExpr + (withStartAndEndChar ? "$" : ""), regOptions);
            if (match.Success)
            {
                // An unanchored match may cover only part of the text, which leaves lazy groups
                // short. If the anchored form also matches, it is preferred, because anchoring
                // stretches the lazy groups across the whole text.
                if (!withStartAndEndChar)
                {
                    Match matchEnd = Regex.Match(text, @"^" + regExpr + @"$", regOptions);
                    if (matchEnd.Success)
                    {
                        match = matchEnd;
                    }
                }
                // The base group name gives the first value. The same name with "2" appended gives
                // every later repetition, for example ARTICLES_VALUE and ARTICLES_VALUE2.
                Group group = match.Groups[groupName];
                if (!string.IsNullOrEmpty(group.Value))
                {
                    values.Add(group.Value);
                    // Only the first capture of the base group is recorded, since the patterns
                    // declare it once.
                    captures.Add(group.Captures[0]);
                }
                // Every capture of the repeated "2" group is returned, in order of appearance.
                group = match.Groups[groupName + "2"];
                if (!string.IsNullOrEmpty(group.Value))
                {
                    foreach (Capture capture in group.Captures)
                    {
                        values.Add(capture.Value);
                        captures.Add(capture);
                    }
                }
            }
            return values;
        }

        public List<LegalBasisText> GetValues(LegalBasisText text, string regExpr, string groupName, bool withStartAndEndChar, out List<Capture> captures)
        {
            List<LegalBasisText> values = new List<LegalBasisText>();
            captures = new List<Capture>();
            // Same logic as the string overload, but each result carries its absolute position.
            Match match = Regex.Match(text.Text, (withStartAndEndChar ? "^" : "") + regExpr + (withStartAndEndChar ? "$" : ""), regOptions);
            if (match.Success)
            {
                if (!withStartAndEndChar)
                {
                    Match matchEnd = Regex.Match(text.Text, @"^" + regExpr + @"$", regOptions);
                    if (matchEnd.Success)
                    {
                        match = matchEnd;
                    }
                }
                Group group = match.Groups[groupName];
                if (!string.IsNullOrEmpty(group.Value))
                {
                    // The index within text.Text plus text.StartIndex gives the position in the
                    // outer source string.
                    values.Add(new LegalBasisText(group.Value, group.Index + text.StartIndex));
                    captures.Add(group.Captures[0]);
                }
                group = match.Groups[groupName + "2"];
                if (!string.IsNullOrEmpty(group.Value))
                {
                    foreach (Capture capture in group.Captures)
                    {
                        values.Add(new LegalBasisText(capture.Value, capture.Index + text.StartIndex));
                        captures.Add(capture);
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Pobranie metryki z nazwy akty
        /// </summary>
        /// <param name="text">Tekst ze metryką (Np: U.P.G.K. Rejonowego w Bytomiu z dnia 23 kwietnia 1991 r. w sprawie wprowadzenia modelu ewidencji i operatu ewidencyjnego dla gruntów i obiektów rolnych oraz leśnych)</param>
        /// <returns></returns>
        /// 
        public LegalBasisInfo GetInternalLegalBasisInfo(string text)
        {
            // The whole text serves as both the original string and the title to parse.
            ILegalBasisAct legalBasisAct = new LegalBasisAct(text);
            SetLegalBasisInfo(ref legalBasisAct, text);
            // LegalBasisInfo is only assigned when a body, number or date is found, or when the
            // type is statut; otherwise it keeps whatever the constructor set.
            return legalBasisAct.LegalBasisInfo;
        }

        #region Private methods

        /// <summary>
        /// Sprawdzanie odwołań do aktów prawnych
        /// </summary>
        private List<ILegalBasisAct> CheckLegalActs(List<ILegalBasisAct> basises)
        {
            // Merges bases whose title was split across two neighbouring matches. foundFirst set
            // to false means "skip the next basis, it was absorbed".
            List<ILegalBasisAct> resultBasises = new List<ILegalBasisAct>();
            bool foundFirst = true;
            int i = 0;
            //Cała logika pod załączniki
            foreach (var basis in basises)
            {
                // Titles that end in a phrase about amending ("o zmianie", "w sprawie zmiany") are
                // joined with the following basis. This is only done when a following basis
                // exists.
                if ((basis.Title.Trim().ToLower() == "o zmianie" ||
                    basis.Title.Trim().ToLower().EndsWith("i o zmianie")
                    || basis.Title.Trim().ToLower().EndsWith("w sprawie zmiany"))
                    && i < basises.Count - 1)
                {
                    // When the next basis is a zarządzenie, its OrginalString is appended after a
                    // space.
                    if (basis.Title.Trim().ToLower().EndsWith("w sprawie zmiany") && basises[i + 1].Type == LegalActType.zarzadzenie)
                    {
                        basis.Title = basis.Title + " " + basises[i + 1].OrginalString;
                    }
                    else
                    {
                        // Otherwise the next basis is appended through its string form (its
                        // ToString()), with no space in between.
                        basis.Title = basis.Title + basises[i + 1];
                    }
                    resultBasises.Add(basis);
                    // The merged neighbour is skipped on the next iteration.
                    foundFirst = false;
                }
                else if (basis.Type == LegalActType.statut && basis.Title.Trim().ToLower().EndsWith("stanowiącego załącznik do") && i < basises.Count - 1 && basises[i + 1].Type == LegalActType.zarzadzenie && !basises[i + 1].IsInternal)
                {
                    // A statut that is a załącznik to an external zarządzenie is not kept itself.
                    // Its title is extended, and its units are handed to the following
                    // zarządzenie, which is then judged on its own turn.
                    basis.Title = basis.Title + basises[i + 1];
                    basises[i + 1].Units = basis.Units;
                }
                else if (basis.Type == LegalActType.zarzadzenie && basis.Title.Trim().ToLower().EndsWith("w sprawie nadania") && !basis.IsInternal && i < basises.Count - 1 && basises[i + 1].Type == LegalActType.statut && basises[i + 1].IsInternal)
                {
                    // An external zarządzenie "w sprawie nadania" followed by an internal statut
                    // gets " statutu" appended, and that statut is skipped.
                    basis.Title = basis.Title + " statutu";
                    resultBasises.Add(basis);
                    foundFirst = false;
                }
                else
                {
                    // Example: for [A "o zmianie", B, C], A becomes A plus B and is kept, B is
                    // skipped because foundFirst was false, and C is kept.
                    if (foundFirst)
                    {
                        resultBasises.Add(basis);
                    }
                    else
                    {
                        // Resets the flag, so only one basis is skipped after each merge.
                        foundFirst = true;
                    }
                }

                i++;
            }
            return resultBasises;
        }

        /// <summary>
        /// Sets the title shown to the user from ShortTitle, so it must run after CutTitle.
        /// </summary>
        private void SetBeltetoTitle(ILegalBasisAct basis)
        {
            basis.BeltetoShortTitle = basis.ShortTitle;
            // The comparison ignores case, so "KSH" and "ksh" are both replaced with the full code
            // name.
            if (basis.BeltetoShortTitle.ToLower() == "ksh")
            {
                basis.BeltetoShortTitle = "Kodeks Spółek Handlowych";
            }
        }

        //Pobieranie jednostek zawierających podjednostki wstrzyknięte (np. art.4-7  => art. 4, art.5, art.6, art.7)
        private void ParseUnitsRangeIfExist(List<ILegalBasisAct> legalBasis)
        {
            // The helper is disposed as soon as the ranges have been expanded in place.
            using (LegalBasisActUnitRecognition recognition = new LegalBasisActUnitRecognition())
            {
                //Pobranie i przetworzenie jednostek
                recognition.ParseUnitsRangeIfExist(legalBasis);
            }
        }

        //Zastąpienie jednostek podstaw prawnych ich jednostkami końcowymi
        private void SetSingleUnits(List<ILegalBasisAct> legalBasis)
        {
            // Replaces each act's unit tree with a flat list of its leaves, in order.
            foreach (var basis in legalBasis)
            {
                List<ILegalBasisActUnit> units = new List<ILegalBasisActUnit>();
                foreach (var unit in basis.Units)
                {
                    //Pobranie wszystkich jednostek konkretnych, bez tych przygotowujących
                    List<ILegalBasisActUnit> leafs = Utils.GetUnitsOfLeafs(unit);
                    units.AddRange(leafs);
                }
                basis.Units = units;
            }
        }

        //Metoda naprawia jednostki, które zawierają artykuł - zawierający paragraf w podjednostce
        private ILegalBasisAct CheckArtPar(ILegalBasisAct basis)
        {
            try
            {
                List<ILegalBasisActUnit> units = new List<ILegalBasisActUnit>();
                bool checkAgain = true;
                // Repeats until no Article is directly followed by a Paragraph. The unit list here
                // holds only top-level units, because children are attached to their parent rather
                // than returned.
                while (checkAgain)
                {
                    // Zero or one unit needs no regrouping.
                    if (basis.Units.Count > 1)
                    {
                        for (int i = 0; i < basis.Units.Count - 1; i++)
                        {
                            // The flag is cleared for each pair checked. It stays true only when
                            // the break below is reached, which forces a fresh scan.
                            checkAgain = false;
                            // Example: "art. 5 § 1" gives [Article 5, Paragraph 1], which becomes
                            // [Article 5 with child § 1]. [art. 5, § 1, § 2, art. 6] becomes [art.
                            // 5 {§ 1, § 2}, art. 6].
                            if (basis.Units[i].Type == LegalActUnitType.Article && basis.Units[i + 1].Type == LegalActUnitType.Paragraph)
                            {
                                checkAgain = true;
                                ILegalBasisActUnit art = null;
                                units = new List<ILegalBasisActUnit>();
                                // Rebuilds the whole list. Each non-article unit becomes a
                                // Paragraph child of the most recent article.
                                foreach (ILegalBasisActUnit unit in basis.Units)
                                {
                                    if (unit.Type == LegalActUnitType.Article)
                                    {
                                        art = unit;
                                        units.Add(art);
                                    }
                                    else
                                    {
                                        // Units that come before the first article have no article
                                        // to join and are left out of the new list.
                                        if (art != null)
                                        {
                                            unit.Type = LegalActUnitType.Paragraph;
                                            art.Units.Add(unit);
                                        }
                                    }
                                }
                                // The new list holds only articles, so the next pass finds no pair
                                // and ends the loop.
                                basis.Units = units;
                                // The for loop is left at once because basis.Units has just been
                                // replaced.
                                break;
                            }
                        }
                    }
                    else
                    {
                        checkAgain = false;
                    }
                }

                return basis;
            }
            catch (Exception ex)
            {
                throw new Exception("CheckArtPar: " + ex.Message, ex);
            }
        }

        //Metoda naprawia jednostki, które zawierają artykuł - zawierający paragraf w podjednostce
        private List<ILegalBasisActUnit> CheckArtParOfUnits(List<ILegalBasisActUnit> units)
        {
            try
            {
                List<ILegalBasisActUnit> resultUnits = new List<ILegalBasisActUnit>();
                // Same grouping as CheckArtPar, applied to a bare unit list, with a single
                // regrouping pass.
                bool checkAgain = true;
                while (checkAgain)
                {
                    if (units.Count > 1)
                    {
                        for (int i = 0; i < units.Count - 1; i++)
                        {
                            checkAgain = false;
                            if (units[i].Type == LegalActUnitType.Article && units[i + 1].Type == LegalActUnitType.Paragraph)
                            {
                                checkAgain = true;

                                ILegalBasisActUnit art = null;
                                resultUnits = new List<ILegalBasisActUnit>();
                                foreach (ILegalBasisActUnit unit in units)
                                {
                                    if (unit.Type == LegalActUnitType.Article)
                                    {
                                        art = unit;
                                        resultUnits.Add(art);
                                    }
                                    else
                                    {
                                        if (art != null)
                                        {
                                            unit.Type = LegalActUnitType.Paragraph;
                                            art.Units.Add(unit);
                                        }
                                    }
                                }
                                // The flag is cleared before the break, so the while loop ends
                                // after this one rebuild.
                                checkAgain = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        checkAgain = false;
                    }
                }
                // When no article–paragraph pair was found, resultUnits stays empty and the input
                // list is returned unchanged.
                return resultUnits.Count > 0 ? resultUnits : units;
            }
            catch (Exception ex)
            {
                throw new Exception("CheckArtPar: " + ex.Message, ex);
            }
        }

        //Metoda skraca tytuł (z numerami uchwał lub związkowe w nowe uchwały)
        private void CutTitle(ILegalBasisAct basis)
        {
            try
            {
                // ShortTitle starts as the text before the last organ word, or as the whole title
                // when no organ word is found.
                var regex = new Regex(organWydajacyMianownik, regOptions);
                var match = regex.Match(basis.Title);
                if (match.Success)
                {
                    // Only TITLE is kept; the organ word and everything after it are dropped.
                    basis.ShortTitle = GetGroupValue(match.Groups, "TITLE");
                }
                else
                {
                    basis.ShortTitle = basis.Title;
                }

                //Odcięcie 'oraz uchwałt nr X' (powinny zostać przypisane do wcześniejszej uchwały)
                try
                {
                    int licznik = 0;
                    bool wykonano = false;
                    // Each pass cuts at the last connector still present, so repeated passes peel
                    // off earlier connectors too. The count of 30 bounds the loop.
                    do
                    {
                        licznik++;
                        // A failure inside this loop is caught on its own, so ShortTitle keeps
                        // whatever the loop had reached.
                        regex = new Regex(orazUchwaly, regOptions);
                        match = regex.Match(basis.ShortTitle);
                        if (match.Success)
                        {
                            basis.ShortTitle = GetGroupValue(match.Groups, "TITLE");
                            wykonano = true;
                        }
                        else
                        {
                            wykonano = false;
                        }
                    }
                    while (wykonano && licznik < 30);
                }
                catch
                {
                }
                //Trim
                basis.ShortTitle = basis.ShortTitle.Trim();

                //Obcięcie tekstów 
                regex = new Regex(@"^(?<BEFORE>.*?)\s+[0-9]*\s*\)+\,*$");
                // Removes a trailing footnote-like number with closing parentheses and commas: "o
                // lasach 12)," becomes "o lasach".
                basis.ShortTitle = regex.Replace(basis.ShortTitle, @"${BEFORE}");
                // A title left ending in the joining word "oraz" loses those 4 characters.
                if (basis.ShortTitle.EndsWith("oraz"))
                {
                    basis.ShortTitle = basis.ShortTitle.Substring(0, basis.ShortTitle.Length - 4);
                }
                basis.ShortTitle = basis.ShortTitle.Trim();

                // Drops one trailing comma or dot and the whitespace around it.
                regex = new Regex(@"^(?<BEFORE>.*?)\s*(\,|\.)\s*$");
                basis.ShortTitle = regex.Replace(basis.ShortTitle, @"${BEFORE}");

                // Collapses every run of whitespace to one space.
                regex = new Regex(@"\s+");
                basis.ShortTitle = regex.Replace(basis.ShortTitle, @" ");
                // Removes a trailing ",postanawiam:" that the title matching picked up.
                regex = new Regex(@",*\s*postanawiam:");
                basis.ShortTitle = regex.Replace(basis.ShortTitle, "");
            }
            catch
            {
                // Any failure falls back to the untouched full title, so ShortTitle is always
                // assigned.
                basis.ShortTitle = basis.Title;
            }
        }

        #region Following methods - only for basis with derogations

        /// <summary>
        /// Fallback for sentences that do not fit the whole-sentence derogation pattern. It finds
        /// each reference on its own.
        /// </summary>
        private List<ILegalBasisAct> GetAnyRefernce(string text)
        {
            try
            {
                // Every match found is a separate reference, wherever it sits in the sentence.
                MatchCollection matches = GetAnyRefernce(text, przywolanie_z_naruszeniem);
                if (matches.Count > 0)
                {
                    return GetAnyRefernce(matches);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetAnyRefernce: " + ex.Message, ex);
            }
            // Returns null rather than an empty list when nothing matched; callers check for both.
            return null;
        }

        /// <summary>
        /// Converts each match's LEGALBASIS_VALUE into an act.
        /// </summary>
        private List<ILegalBasisAct> GetAnyRefernce(MatchCollection matches)
        {
            List<ILegalBasisAct> basises = new List<ILegalBasisAct>();
            foreach (Match match in matches)
            {
                if (match.Success)
                {
                    //Pobranie tekstu podstaw prawnych
                    List<LegalBasisText> basisTexts = new List<LegalBasisText>();

                    // Only LEGALBASIS_VALUE is read, because przywolanie_z_naruszeniem defines no
                    // repeated group.
                    Group group = match.Groups["LEGALBASIS_VALUE"];
                    if (!string.IsNullOrEmpty(group.Value))
                    {
                        // The index is relative to the sentence text that was searched.
                        basisTexts.Add(new LegalBasisText(group.Value, group.Index));
                    }

                    //Przetwarzanie podstawy prawnej
                    foreach (LegalBasisText basisText in basisTexts)
                    {
                        ILegalBasisAct basis = getLegalBasisWithDerogations(basisText);
                        basises.Add(basis);
                    }
                }
            }

            return basises;
        }

        /// <summary>
        /// Unanchored search with the shared regOptions.
        /// </summary>
        private MatchCollection GetAnyRefernce(string text, string pattern)
        {
            return Regex.Matches(text, pattern, regOptions);
        }

        /// <summary>
        /// Usunięcie nieprzydatnych elementów które w niczym nie pomagają pobrac wyłknięcia dla interpretacji art i par
        /// </summary>
        private void RemoveUnwantedElement(ref System.Xml.Linq.XElement xml)
        {
            // Matches on local name only, so these elements are removed whatever namespace they
            // have. Remove() on the sequence detaches every element selected.
            xml.Descendants().Where(x => x.Name.LocalName == "metryka"
                || x.Name.LocalName == "podstawa-prawna"
                || x.Name.LocalName == "podpisy"
                || x.Name.LocalName == "tresc-przypisow"
                || x.Name.LocalName == "Signature").Remove();
        }

        /// <summary>
        /// Zastąpienie linków do serwisu LEX ich zawartością
        /// </summary>
        private void RepairLexLinks(ref System.Xml.Linq.XElement xml)
        {
            // Selects link elements whose cel attribute contains the host named in the filter.
            System.Xml.Linq.XElement[] allElements = xml.Descendants().Where(x => x.Name.LocalName == "link" 
                                                                                 && x.Attribute("cel") != null 
                                                                                 && x.Attribute("cel").Value.Contains("lex.online.wolterskluwer.pl")).ToArray();
            // Going from the end handles a nested link before the link that contains it. XLinq
            // copies nodes that already have a parent when they are added, so unwrapping the outer
            // link first would leave the inner array entry outside the tree.
            for (int i = allElements.Length - 1; i >= 0; i--)
            {
                // The link element is replaced by its own child nodes, so its text stays in place.
                allElements[i].ReplaceWith(allElements[i].Nodes());
            }
        }

        /// <summary>
        /// Splits an element's text into sentences and collects the references found in each one.
        /// Every result is tagged with the nearest data-id.
        /// </summary>
        private void GetLegalBasisWithDerogations(XElement e, ref List<ILegalBasisAct> list)
        {
            if (e.Value != null)
            {
                if (!string.IsNullOrWhiteSpace(e.Value))
                {
                    // Dots in common abbreviations become "|" for now, so the sentence splitter
                    // below does not break at "art.", "Dz.", "r." and so on. Order matters:
                    // "Dz.U." becomes "Dz|U|".
                    string text = e.Value.Replace("art.", "art|")
                                                .Replace("ust.", "ust|")
                                                .Replace("pkt.", "pkt|")
                                                .Replace("lit.", "lit|")
                                                .Replace("tir.", "tir|")
                                                .Replace("Dz.", "Dz|")
                                                .Replace("U.", "U|")
                                                .Replace("M.", "M|")
                                                .Replace("P.", "P|")
                                                .Replace("poz.", "poz|")
                                                .Replace("zw.", "zw|")
                                                .Replace("tj.", "tj|")
                                                .Replace("ww.", "ww|")
                                                .Replace("r.", "r|");
                    // A sentence is the shortest run from a non-space character to a '.', '!', '?'
                    // or ':' that is followed by whitespace or an end of line. With Multiline, $
                    // also matches at each line end. Text after the last terminator is left out of
                    // every sentence.
                    MatchCollection mc = Regex.Matches(text, @"(\S.+?[.!?\:])(?=\s+|$)", RegexOptions.Multiline);
                    bool founded = false;
                    foreach (Match m in mc)
                    {
                        // Each sentence has the abbreviation dots put back before parsing, so the
                        // patterns see the usual "art." form.
                        string zrozumiale = m.Value.Replace("art|", "art.")
                                                    .Replace("ust|", "ust.")
                                                    .Replace("pkt|", "pkt.")
                                                    .Replace("lit|", "lit.")
                                                    .Replace("tir|", "tir.")
                                                    .Replace("Dz|", "Dz.")
                                                    .Replace("U|", "U.")
                                                    .Replace("M|", "M.")
                                                    .Replace("P|", "P.")
                                                    .Replace("poz|", "poz.")
                                                    .Replace("zw|", "zw.")
                                                    .Replace("tj|", "tj.")
                                                    .Replace("ww|", "ww.")
                                                    .Replace("r|", "r.");
                        if (m.Success)
                        {
                            // The whole-sentence derogation parse is tried first. GetAnyRefernce
                            // is used only when it finds nothing.
                            List<ILegalBasisAct> res = GetLegalBasisWithDerogations(zrozumiale);
                            if (res != null && res.Count > 0)
                            {
                                // Every act from this sentence gets the data-id of e or of its
                                // nearest ancestor that has one.
                                ParentXmlElementId(e, ref res);
                                list.AddRange(res);
                                founded = true;
                            }
                            else
                            {
                                res = GetAnyRefernce(zrozumiale);
                                if (res != null && res.Count > 0)
                                {
                                    ParentXmlElementId(e, ref res);
                                    list.AddRange(res);
                                    founded = true;
                                }
                            }
                        }
                        else
                        {
                            List<ILegalBasisAct> res = GetLegalBasisWithDerogations(zrozumiale);
                            if (res != null && res.Count > 0)
                            {
                                ParentXmlElementId(e, ref res);
                                list.AddRange(res);
                                founded = true;
                            }
                        }
                    }
                    // When no sentence was found, or no sentence produced a result, the whole
                    // unsplit element text is parsed once as a last attempt.
                    if (mc.Count == 0 || (mc.Count > 0 && !founded))
                    {
                        List<ILegalBasisAct> res = GetLegalBasisWithDerogations(e.Value);
                        if (res != null && res.Count > 0)
                        {
                            ParentXmlElementId(e, ref res);
                            list.AddRange(res);
                            founded = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigns one element id to every act in the list. The ref is not needed for this, because
        /// only the acts' properties change.
        /// </summary>
        private void ParentXmlElementId(XElement e, ref List<ILegalBasisAct> result)
        {
            foreach (ILegalBasisAct act in result)
            {
                // The id is looked up again for each act; the result is the same each time.
                act.ParentXmlElementId = GetParentXmlElementId(e);
            }
        }

        /// <summary>
        /// Walks up from e itself, so e's own data-id wins over any ancestor's.
        /// </summary>
        private string GetParentXmlElementId(XElement e)
        {
            if (e != null)
            {
                if (e.Attribute("data-id") != null)
                {
                    return e.Attribute("data-id").Value;
                }
                else if (e.Parent != null)
                {
                    return GetParentXmlElementId(e.Parent);
                }
            }
            // Returns null when neither e nor any ancestor has a data-id, or when e is null.
            return null;
        }


        #endregion Following methods - only for basis with derogations

        /// <summary>
        /// Metoda rozpoznaje rodzaj akt wewnętrzny (uchwałę lub zarządzenie). Dla ustawy, kpa, ksh ... prawa karty itd, przypisuje typ ustawy. Jeżeli rodzaju nie będzie można określić zostanie przypisany typ nieokreślony none, używając regexpresji określonych w klasie BasisText, pobiera tekst podstawy prawnej (np.na podstawie art. 8 pkt 1. ustawy...), na jego podstawie pobiera podjednostki i tekst tutułu tj. odwołania do aktu wewnętrznego. Z obowiązującymi zmianami.
        /// </summary>
        /// 
        /// <param name="basisText">Tekst zawierający podstawę prawną</param>
        /// <param name="withDerogations">Czy pobierać tylko podstawę czy podstawę wraz z objętymi naruszeniami</param>
        private ILegalBasisAct getLegalBasis(LegalBasisText basisText, bool withDerogations)
        {
            // The raw basis text is kept as the act's original string; SetLegalBasisInfo and
            // CheckLegalActs read it later.
            ILegalBasisAct basis = new LegalBasisAct(basisText.Text);

            //Pobieranie wartości
            int removedCount;

            //Pobranie jednostek
            Match match = Regex.Match(basisText.Text,
                @"^" + (withDerogations ? podstawaPrawnaPierwszaNaruszenia : podstawaPrawnaPierwsza) + "$",
                regOptions);
            // The first-basis pattern is anchored, so its lazy TITLE runs to the end of this basis
            // text.
            GroupCollection groups = match.Groups;
            // removedCount receives the ARTICLES index within this basis. Adding the basis's own
            // start gives absolute positions for the units.
            string value = GetGroupValue(groups, "ARTICLES", out removedCount);
            List<ILegalBasisActUnit> units = GetMainUnits(new LegalBasisText(value, removedCount + basisText.StartIndex));
            basis.Units.AddRange(units);

            //Pobranie typu aktu
            string typeText = base.GetGroupValue(groups, "TYPE");
            // An empty or unknown type text gives LegalActType.none.
            basis.Type = GetLegalActType(typeText);

            //Pobranie tytułu
            string title = base.GetGroupValue(groups, "TITLE");

            // Internal-style acts (statut, zarządzenie, uchwała) get their title and metadata from
            // SetLegalBasisInfo. All other types are handled in the else branch.
            if (basis.Type == LegalActType.statut || basis.Type == LegalActType.zarzadzenie || basis.Type == LegalActType.uchwala)
            {
                SetLegalBasisInfo(ref basis, title);
            }
            else
            {
                // Only a "regulamin" reference (regulamin) counts as internal in this branch.
                basis.IsInternal = basis.Type == LegalActType.regulamin;

                //Naprawa tytułu i przypisanie grupy "TITLE"
                basis.Title = GetLegalActTitle(title);

                //Naprawa wywoływanego tytułu (jeżeli istnieje)
                basis.CalledTitle = GetLegalActCalledTitle(title);

                // These groups exist only in the derogation patterns, so the flags are read only
                // in that mode, and only for non-internal types.
                if (withDerogations)
                {
                    //Czy w odwołaniu znajdował się zapis: wskazanej powyżej ustawy | ww. ustawy
                    string wyzej = base.GetGroupValue(groups, "WYZEJ_WYMIENIONA");
                    // True when the reference said "ww." or "wskazanej powyżej", meaning it points
                    // back to an act named earlier.
                    basis.PrevLegalBasisAct = wyzej != null && wyzej.Length > 0;

                    //Pobranie tekstu naruszenia i przypisanie do zwracanego obiektu 'basis'
                    string violation = base.GetGroupValue(groups, "NARUSZENIE");
                    // Any of the violation, repetition or delegation phrases fills NARUSZENIE,
                    // because the latter two are nested in it.
                    if (!string.IsNullOrWhiteSpace(violation))
                    {
                        basis.Derogation = true;
                    }
                }

                if (string.IsNullOrEmpty(basis.Title.Trim()))
                {
                    // A bare "KPA" reference with no title gets "KPA" as its title.
                    if (typeText.Trim().ToLower() == "kpa")
                    {
                        basis.Title = "KPA";
                    }
                }
                else if (typeText.Trim().ToLower() == "kodeksu" || typeText.Trim().ToLower() == "kodeks" || typeText.Trim().ToLower().EndsWith("kodeks"))
                {
                    string lower = basis.Title.ToLower();
                    // Known genitive forms are turned into the nominative. Unlisted titles pass
                    // through unchanged, so "pracy" becomes "Kodeks pracy" and "karnego" becomes
                    // "Kodeks karny".
                    if (lower == "drogowego")
                    {
                        basis.Title = "drogowy";
                    }
                    else if (lower == "cywilnego")
                    {
                        basis.Title = "cywilny";
                    }
                    else if (lower == "karnego")
                    {
                        basis.Title = "karny";
                    }
                    else if (lower == "karnego wyborczego")
                    {
                        basis.Title = "karny wyborczy";
                    }
                    else if (lower == "karnego skarbowego")
                    {
                        basis.Title = "karny skarbowy";
                    }
                    else if (lower == "wyborczego")
                    {
                        basis.Title = "wyborczy";
                    }
                    else if (lower == "morskiego")
                    {
                        basis.Title = "morski";
                    }
                    // The "Kodeks " prefix is added to every title in this branch, whether it was
                    // mapped or not.
                    basis.Title = "Kodeks " + basis.Title;
                }
                else if (typeText.Trim().ToLower() == "ksh")
                {
                    basis.Title = "KSH";
                }
                else if (basis.Type == LegalActType.ustawa)
                {
                    // Titles that start with "o lasach", or that have a dated "z dnia … o lasach"
                    // form, are reduced to "o lasach".
                    if (basis.Title.Trim().StartsWith("o lasach"))
                    {
                        basis.Title = "o lasach";
                    }
                    else
                    {
                        // This regex ignores case on its own, independently of regOptions.
                        Regex regex = new Regex(@"\s*z\s*dni?a.+?\so\s+lasach", RegexOptions.IgnoreCase);
                        if (regex.Match(basis.Title).Success)
                        {
                            basis.Title = "o lasach";
                        }
                    }
                }
            }

            // The act always comes back, even when the anchored match failed and every group is
            // empty.
            return basis;
        }

        /// <summary>
        /// Określenie dodatkowej metryki o ile występuje np. Zarządzenie Komornika Sądu Rejonowego w Bytomiu z dnia 16 czerwca 2014 r. w sprawie prowadzenia kasy operacyjnej w Kancelarii Komornika Sądowego przy Sądzie Rejonowym w Bytomiu
        /// </summary>
        private void SetLegalBasisInfo(ref ILegalBasisAct legalBasisAct, string groupTitle)
        {
            //Organ ustanawiający akt wewnętrzny
            string legislativeBodyName = string.Empty;

            //Numer aktu wewnętrznego
            string documentNumber = string.Empty;

            //Data dokumentu
            string date = string.Empty;
            // Stays null unless a DATE group is found.
            DateTime? documentDate = null;

            //Szuka nazwy organu nadającego
            Regex regex = new Regex("nadany\\s+przez\\s+(?<LBODY>.+)", RegexOptions.IgnoreCase);
            Match match = regex.Match(legalBasisAct.OrginalString);
            if (match.Success && !regex.Match(groupTitle).Success)
            {
                groupTitle = match.Groups["LBODY"].Value;
            }
            else
            {
                // Otherwise the text about a zarządzenie "w sprawie nadania statutu" is taken from
                // a załącznik reference in the original string.
                regex = new Regex(@"(za[lł][aą]cznik(\s*nr\s+\d+)?\s+do\s+zarz[aą]dzenia(?<TEXT>(.+?w\s+sprawie\s+nadania\s+statutu)))", RegexOptions.IgnoreCase);
                match = regex.Match(legalBasisAct.OrginalString);
                if (match.Success && !regex.Match(groupTitle).Success)
                {
                    if (match.Groups["TEXT"].Value.IsNotNullOrEmpty())
                    {
                        groupTitle = match.Groups["TEXT"].Value;
                    }
                }
            }

            // The pattern with a date is tried first; the dateless pattern is the fallback.
            Match groupTitleMatch = Regex.Match(groupTitle, LegalActInfoPatterns.legalBasisInfo, regOptions);
            if (!groupTitleMatch.Success)
            {
                groupTitleMatch = Regex.Match(groupTitle, LegalActInfoPatterns.legalBasisInfoWithoutDate, regOptions);
            }

            if (groupTitleMatch.Success)
            {
                // Any group missing from a match yields an empty string here, which the later
                // checks treat as absent.
                legislativeBodyName = GetGroupValue(groupTitleMatch.Groups, "LEGISLATIVE_BODY");
                documentNumber = GetGroupValue(groupTitleMatch.Groups, "DOCUMENT_NUMBER");
                date = GetGroupValue(groupTitleMatch.Groups, "DATE");
                if (date.IsNotNullOrEmpty())
                {
                    documentDate = CommonShared.Extensions.DateTimeExtensions.FromDateName(date);
                    // FromDateName signals failure with DateTime.MinValue. The numeric
                    // day-first/day-last parser is then tried, e.g. "14.10.2010".
                    if (documentDate.IsNotNull() && documentDate == DateTime.MinValue)
                    {
                        documentDate = GetDateByString(date);
                    }
                }
                // The cleaned TITLE from the metadata match becomes the act's title.
                legalBasisAct.Title = GetLegalActTitle(GetGroupValue(groupTitleMatch.Groups, "TITLE"));
            }
            else
            {
                // With no metadata match, the whole text being parsed is cleaned and used as the
                // title.
                legalBasisAct.Title = GetLegalActTitle(groupTitle);
            }

            //Przypisanie metryki internal legal basis info
            if (legislativeBodyName.IsNotNullOrEmpty() || documentNumber.IsNotNullOrEmpty() || documentDate.IsNotNull()
                || legalBasisAct.Type == LegalActType.statut)
            {
                // A statut always gets an info object, even when body, number and date are all
                // empty.
                legalBasisAct.LegalBasisInfo = new LegalBasisInfo()
                {
                    DocumentDate = documentDate,
                    DocumentNumber = documentNumber.Trim(),
                    LegislativeBodyName = legislativeBodyName.Trim()
                };

                if (legalBasisAct.Type == LegalActType.statut)
                {
                    legalBasisAct.IsInternal = true;
                }
                else
                {
                    // A zarządzenie whose body text contains "ministra", or either of the two
                    // other fragments listed, is treated as external. Every other act with
                    // metadata is internal.
                    if ((legislativeBodyName.Trim().ToLower().Contains("ministra") || legislativeBodyName.Trim().ToLower().Contains("mośznil") || legislativeBodyName.Trim().ToLower().Contains("mosznil")) && legalBasisAct.Type == LegalActType.zarzadzenie)
                    {
                        legalBasisAct.IsInternal = false;
                    }
                    else
                    {
                        legalBasisAct.IsInternal = true;
                    }
                }
            }
            else if (legalBasisAct.Type == LegalActType.zarzadzenie || legalBasisAct.Type == LegalActType.uchwala)
            {
                // A zarządzenie or uchwała without metadata is still internal. Other types
                // reaching this point keep their IsInternal value.
                legalBasisAct.IsInternal = true;
            }
        }

        //Pobranie tytułu na podstawie metryki bazowej (Zarządzenie nr 12 z dnia 20 marca 2001 r. w ...)
        private string GetInternalActTitle(LegalBasisInfo internalLegalBasisInfo, string dateString)
        {
            // Builds "<body> nr <number> z dnia <date> roku" and leaves out any part that is
            // missing.
            string result = string.Empty;

            if (internalLegalBasisInfo.LegislativeBodyName.IsNotNullOrEmpty())
            {
                result = internalLegalBasisInfo.LegislativeBodyName;
            }
            if (internalLegalBasisInfo.DocumentNumber.IsNotNullOrEmpty())
            {
                // A space is added only when something comes before; body "Wójta Gminy" and number
                // "12" with no date give "Wójta Gminy nr 12".
                if (result.IsNotNullOrEmpty())
                    result += " ";
                result = string.Format("{0}nr {1}", result, internalLegalBasisInfo.DocumentNumber);
            }
            // The text uses dateString, not the stored DateTime, and only when a real date (not
            // MinValue) is set.
            if (internalLegalBasisInfo.DocumentDate.IsNotNull() && internalLegalBasisInfo.DocumentDate != DateTime.MinValue)
            {
                if (result.IsNotNullOrEmpty())
                    result += " ";
                result = string.Format("{0}z dnia {1} roku", result, dateString);
            }
            // With nothing set, the result is "".
            return result.Trim();
        }

        /// <summary>
        /// Metoda rozpoznaje rodzaj akt wewnętrzny (uchwałę lub zarządzenie). Dla ustawy, kpa, ksh ... prawa karty itd, przypisuje typ ustawy. Jeżeli rodzaju nie będzie można określić zostanie przypisany typ nieokreślony none, używając regexpresji określonych w klasie BasisText, pobiera tekst podstawy prawnej (np.na podstawie art. 8 pkt 1. ustawy...), na jego podstawie pobiera podjednostki i tekst tutułu tj. odwołania do aktu wewnętrznego.
        /// </summary>
        /// 
        /// <param name="basisText">Tekst zawierający podstawę prawną</param>
        private ILegalBasisAct getLegalBasisWithDerogations(LegalBasisText basisText)
        {
            // Like getLegalBasis but simpler: no metadata lookup, no Derogation flag and no kodeks
            // or KSH renaming.
            ILegalBasisAct basis = new LegalBasisAct(basisText.Text);

            //Pobieranie wartości - wariant drugi
            int removedCount;

            //Pobranie jednostek od drugiej podstawy prawnej
            Match match = Regex.Match(basisText.Text, @"^" + podstawaPrawnaPozostaleNaruszenia + "$", regOptions);
            // Anchored, so the lazy TITLE runs to the end of the reference text.
            GroupCollection groups = match.Groups;

            // On failure the act keeps only its original string and has no units.
            if (match.Success)
            {
                string value = GetGroupValue(groups, "ARTICLES", out removedCount);
                List<ILegalBasisActUnit> units = GetMainUnits(new LegalBasisText(value, removedCount + basisText.StartIndex));
                basis.Units.AddRange(units);

                //Pobranie rodzaju aktu prawnego
                string typeText = base.GetGroupValue(groups, "TYPE");
                basis.Type = GetLegalActType(typeText);

                //Czy w odwołaniu znajdował się zapis: wskazanej powyżej ustawy | ww. ustawy
                string wyzej = base.GetGroupValue(groups, "WYZEJ_WYMIENIONA");

                // Records whether the reference pointed back to an act named earlier.
                basis.PrevLegalBasisAct = wyzej != null && wyzej.Length > 0;

                //Pobranie tytułu wraz z obiętego naruszenia i przypisanie tytuły
                string title = base.GetGroupValue(groups, "TITLE");

                //Naprawa tytułu i przypisanie grupy "TITLE"
                basis.Title = GetLegalActTitle(title);

                //Naprawa wywoływanego tytułu (jeżeli istnieje)
                basis.CalledTitle = GetLegalActCalledTitle(title);
            }
            return basis;
        }

        //Metoda naprawia tytuł aktu, aby usunąć z niego inne znaczniki nie będące tytułem.
        private string GetLegalActTitle(string title)
        {
            // Cleans a raw TITLE capture, step by step, down to the act's name.
            string legalActTitle = title;

            //Zamiana myślników na spacje
            Regex regex = new Regex(@"\s*[\–\-\−\-\−\—]\s*");
            // Any dash variant, with the whitespace around it, becomes a single space.
            legalActTitle = regex.Replace(legalActTitle, @" ");

            //Odcięcie wystąpienia nawiasu zwykłego lub \
            regex = new Regex(@"^(?<BEFORE>.*?)(\(|\\).*$");
            // Everything from the first "(" or backslash to the end of the text is dropped.
            legalActTitle = regex.Replace(legalActTitle, @"${BEFORE}");

            //Odcięcie występujących i wielokrotnych nawiasow (Dz.U lub t.jedn., K.C itp)
            bool find = true;
            // Regex.Replace removes all current matches in one pass. The loop repeats only when a
            // removal exposes a new bracket or journal segment.
            while (find)
            {
                regex = new Regex(tekstWNawiasach, regOptions);
                legalActTitle = regex.Replace(legalActTitle, "");
                if (!regex.IsMatch(legalActTitle))
                {
                    find = false;
                }
            }

            //Odcięcie 'oraz obwieszczenia'
            regex = new Regex(@"^(?<BEFORE>.*?)oraz\s+obwieszczeni[aeu].*$");
            // Cuts a trailing "oraz obwieszczenia/obwieszczenie/obwieszczeniu" and everything
            // after it.
            legalActTitle = regex.Replace(legalActTitle, @"${BEFORE}");

            //Odcięcie daty na końcu zapisu tytułu do czasu 
            string s = @"(z\s*(dn(ia|.)\s*)?(?<DATE>[0-9]{1,2}(\s*|\.)\S*?(\s*|\.)([0-9]{4}|[0-9]{3}[il]))(\s*r(oku)?\s*\.?\s*(-|–)*)?)$";
            regex = new Regex(s, regOptions);

            Match match = regex.Match(legalActTitle);
            // When the title ends with a date phrase, every date phrase in it is removed.
            if (match.Success)
            {
                s = @"(z\s*(dn(ia|.)\s*)?(?<DATE>[0-9]{1,2}(\s*|\.)\S*?(\s*|\.)([0-9]{4}|[0-9]{3}[il]))(\s*r(oku)?\s*\.?\s*(-|–)*)?)";
                regex = new Regex(s, regOptions);
                legalActTitle = regex.Replace(legalActTitle, @"");
            }
            else
            {
                //Nie potrafi zidentyfikować daty z przodu nazwy postaci "w sprawie z dnia 1-go lipca 2010 - o Gminach"
                //Rozstrzygający się z szablonem ustawy
                s = @"(?<BEFORE>.*)(z\s*(dn(ia|.)\s*)?(?<DATE>[0-9]{1,2}(\s*|\.)\S*?(\s*|\.)([0-9]{4}|[0-9]{3}[il]))(\s*r(oku)?\s*\.?\s*(-|–)*))(?<AFTER>[^\.]+)";
                regex = new Regex(s, regOptions);
                // Otherwise, the text before the last date and the dot-free text after it are
                // kept, joined by a space.
                legalActTitle = regex.Replace(legalActTitle, @"${BEFORE} ${AFTER}");
            }

            //Po staremu
            s = @"(z\s*(dn(ia|.)\s*)?(?<DATE>[0-9]{1,2}(\s*|\.)\S*?(\s*|\.)([0-9]{4}|[0-9]{3}[il]))(\s*r(oku)?\s*\.?\s*(-|–)*)?)";
            regex = new Regex(s, regOptions);
            // A final pass removes any date phrase still left anywhere in the title.
            legalActTitle = regex.Replace(legalActTitle, @"");

            //Odcięcie wszystkiego po nawiasie lub -
            regex = new Regex(@"[(]{0}\)\s*$");
            // "[(]{0}" matches nothing, so this removes a closing parenthesis at the very end,
            // with any whitespace after it.
            legalActTitle = regex.Replace(legalActTitle, @"");

            // Drops one trailing ',', ';', ':', '-', '[' or '/'.
            regex = new Regex(@"[\,;:\-\[\/]\s*$");
            legalActTitle = regex.Replace(legalActTitle, @"");

            // Drops one leading ',', ';', ':', '-' or whitespace character, together with the
            // spaces after it.
            regex = new Regex(@"^[\s\,;:\-]\s*");
            legalActTitle = regex.Replace(legalActTitle, @"");

            //Odcięcie dziennika i roku
            regex = new Regex(@"^(?<TEXT>.+?)\s*\[?\/?\s*(dz\.|tekst\s+jedn|t[\.\s]*j[\.\s]+|dziennik|z\s+p[oó][żzź]n(iejszymi)?[\.\s]+zm).*$", RegexOptions.IgnoreCase);
            // Cuts at the first journal marker ("Dz.", "tekst jedn", "t.j.", "dziennik", "z późn.
            // zm.") and keeps the text before it, ignoring case.
            legalActTitle = regex.Replace(legalActTitle, @"${TEXT}");
            regex = new Regex(@"^(?<TEXT>.+?)\s*\,?\s*[aA]rt\.\s*\d+.*$", RegexOptions.IgnoreCase);
            // A trailing ", art. N …" that leaked into the title is cut off.
            legalActTitle = regex.Replace(legalActTitle, @"${TEXT}");
            legalActTitle = legalActTitle.Trim();
            return legalActTitle;
        }

        //Metoda naprawia tytuł wywoływanego aktu, aby usunąć z niego inne znaczniki nie będące tytułem.
        private string GetLegalActCalledTitle(string title)
        {
            // Finds the short name introduced by "zwanej dalej ustawą …".
            string calledLegalActTitle = title;

            //Wyrażenie odczytujące tytuł wywoływany (zwanej dalej ustawą ...)
            Regex regex = new Regex(@"^.*(?<TITLE>.+)\s*(\,|-)?\s*zwane(ą|j|go)\s*(dalej|w\s*dalszej\s*części\s*(rozstrzygnięcia)?\s*)?\s*ustawą\s*(?<CALLED_TITLE>.+?)\s*((\.|\,).*)?$", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            string groupCalledTitle = "";

            //Jeżeli odwołuje się do innego akty (zwany ustawą)
            Match match = regex.Match(calledLegalActTitle);
            // CALLED_TITLE is lazy and stops at the first '.' or ',' after it. "…, zwanej dalej
            // ustawą o samorządzie, oraz …" gives "o samorządzie".
            if (match.Success)
            {
                groupCalledTitle = Utils.GetGroupValue(match.Groups, "CALLED_TITLE");
                if (groupCalledTitle.Length > 0)
                {
                    regex = new Regex(@"^\s*\w.+$");
                    // A name that does not start with a word character gives "" rather than null.
                    if (regex.IsMatch(groupCalledTitle))
                    {
                        regex = new Regex(@"\s+");
                        groupCalledTitle = regex.Replace(groupCalledTitle, " ");
                        return groupCalledTitle;
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            // null means no "zwan… ustawą" phrase was found, or the captured name was empty.
            return null;
        }

        /// <summary>
        /// Pobranie typ aktu na podstawie wyrażenia m.in. rozporządzenia, ustawa, uchwała...
        /// </summary>
        /// <param name="typeText">Wyrażenie typu aktu (ustawa, rozporządzenia itp.)</param>
        private LegalActType GetLegalActType(string typeText)
        {
            // Order matters. "ustaw" is checked first, so "ustawy ... kodeks" becomes ustawa.
            // "uchwal"/"uchwał" is checked before "zarządz", because a resolution title can
            // contain "zarządu".
            typeText = typeText.ToLower();
            // Matching is by substring, so "ww. ustawy" and ",ustawy" both give ustawa, and
            // "zarządzenia" gives zarzadzenie.
            if (typeText.Contains("ustaw"))
            {
                return LegalActType.ustawa;
            }
            else if (typeText.Contains("uchwal") || typeText.Contains("uchwał"))
            {
                return LegalActType.uchwala;
            }
            else if (typeText.Contains("rozporz"))
            {
                return LegalActType.rozporzadzenie;
            }
            else if (typeText.Contains("zarządz") || typeText.Contains("zarzadz"))
            {
                return LegalActType.zarzadzenie;
            }
            else if (typeText.Contains("kodeks"))
            {
                return LegalActType.ustawa;
            }
            else if (typeText.Contains("kpa"))
            {
                return LegalActType.ustawa;
            }
            else if (typeText.Contains("prawa"))
            {
                return LegalActType.ustawa;
            }
            else if (typeText.Contains("karty"))
            {
                return LegalActType.ustawa;
            }
            else if (typeText.Contains("ksh"))
            {
                return LegalActType.ustawa;
            }
            else if (typeText.Contains("statut"))
            {
                // statut and regulamin come after all the ustawa-like checks.
                return LegalActType.statut;
            }
            else if (typeText.Contains("regulamin"))
            {
                return LegalActType.regulamin;
            }
            else if (typeText.Contains("konstytuc"))
            {
                // "konstytuc" covers every case form of "konstytucja".
                return LegalActType.konstytucja;
            }
            // An empty or unrecognised type text gives none.
            return LegalActType.none;
        }


        /// <summary>
        /// Pobranie wartości z wybranej grupy
        /// </summary>
        /// 
        /// <param name="groups">Wszystkie znalezione grupy w regexpresji</param>
        /// <param name="groupName">Nazwa grupy w regexpresji, której wartość zwaca metoda</param>
        /// <param name="index">Index grupty w regexpresji</param>
        private string GetGroupValue(GroupCollection groups, string groupName, out int index)
        {
            // Returns "" and 0 when the collection is null.
            string value = "";
            index = 0;

            if (groups != null)
            {
                // For a name the pattern lacks, or a group that did not take part, .NET returns a
                // failed group rather than null, with Value "" and Index 0.
                if (groups[groupName] != null)
                {
                    // For a repeated group, Index and Value belong to its last capture.
                    index = groups[groupName].Index;
                    return groups[groupName].Value;
                }
            }
            return value;
        }

        /// <summary>
        /// Pobranie wartości jednostek podstawy prawnej (np. Wyłączenie z art. 2 i art. 3 decyzji Oddziału Terenowego Agencji Restrukturyzacji i Modernizacji Rolnictwa w Opolu nr UM.TT.070/1/WR/10 z dnia 14.10.2010 r. => art. 2 i art. 3)
        /// </summary>
        /// 
        /// <param name="allValues">Tekst, w którym zawarte są wszystkie jednostki podstawy prawnej</param>
        /// <param name="regEx">Wyrażenie regularne, służące do pobrania wartości artykółu lub paragrafu</param>
        private List<LegalBasisText> GetUnitValues(LegalBasisText allValues, string regEx)
        {
            List<Capture> captures;
            // Reads VALUE and VALUE2 captures, so every value in a list such as "2, 3 i 4" comes
            // back with its absolute position.
            List<LegalBasisText> values = GetValues(allValues, regEx, "VALUE", false, out captures);
            return values;
        }

        /// <summary>
        /// Pobranie tekstów głównych jednostek podstawy prawnej (np. na podstawie art. 2, art. 11 i art. 12 ustawy)
        /// </summary>
        /// <param name="text">Tekst, w którym zawarte są wszystkie główne jednostki podstawy prawnej</param>
        private List<ILegalBasisActUnit> GetMainUnits(LegalBasisText text)
        {
            List<ILegalBasisActUnit> allUnits = new List<ILegalBasisActUnit>();
            List<LegalBasisText> unitTexts = new List<LegalBasisText>();
            // Splits the ARTICLES text into top-level UNIT captures. Empty or non-matching text
            // gives an empty list.
            Regex regex = new Regex(przywolanieArtykulyParagrafy, regOptions);
            Match match = regex.Match(text.Text);
            if (match.Success)
            {
                Group group = null;
                if (match.Groups["UNIT"] != null)
                {
                    group = match.Groups["UNIT"];
                    foreach (Capture capture in group.Captures)
                    {
                        // The UNIT index is relative to text.Text, so the text's own start is
                        // added.
                        unitTexts.Add(new LegalBasisText(capture.Value, text.StartIndex + capture.Index));
                    }
                }
            }
            foreach (LegalBasisText unitText in unitTexts)
            {
                // Each top-level chunk is parsed from the Article level with no parent. Any
                // sub-units hang under the returned units.
                List<ILegalBasisActUnit> units = GetUnits(unitText, LegalActUnitType.Article, null);
                foreach (ILegalBasisActUnit unit in units)
                {
                    // Only the top-level units from this chunk get its original text; their
                    // children keep the default.
                    unit.OriginalArticleText = unitText.Text;
                }
                allUnits = allUnits.Concat(units).ToList();
            }
            return allUnits;
        }

        /// <summary>
        /// Returns the text of each UNITS capture of the given pattern, without positions.
        /// </summary>
        private List<string> GetTextsOfUnits(string text, string regexText)
        {
            Regex regex = new Regex(regexText, regOptions);
            Match match = regex.Match(text);
            List<string> unitTexts = new List<string>();
            if (match.Success)
            {
                Group group = null;
                if (match.Groups["UNITS"] != null)
                {
                    group = match.Groups["UNITS"];
                    foreach (Capture capture in group.Captures)
                    {
                        unitTexts.Add(capture.Value);
                    }
                }
            }
            return unitTexts;
        }

        /// <summary>
        /// Same as the string overload, but each chunk keeps its absolute position.
        /// </summary>
        private List<LegalBasisText> GetTextsOfUnits(LegalBasisText text, string regexText)
        {
            Regex regex = new Regex(regexText, regOptions);
            Match match = regex.Match(text.Text);
            List<LegalBasisText> unitTexts = new List<LegalBasisText>();
            if (match.Success)
            {
                Group group = null;
                if (match.Groups["UNITS"] != null)
                {
                    group = match.Groups["UNITS"];
                    foreach (Capture capture in group.Captures)
                    {
                        // Capture indexes are relative to text.Text, so text.StartIndex is added
                        // to each.
                        unitTexts.Add(new LegalBasisText(capture.Value, capture.Index + text.StartIndex));
                    }
                }
            }
            return unitTexts;
        }

        /// <summary>
        /// Parses one level of the unit hierarchy from text, attaches each unit to parentUnit when
        /// one is given, and recurses into SUBUNIT text for the next level.
        /// </summary>
        private List<ILegalBasisActUnit> GetUnits(LegalBasisText text, LegalActUnitType unitType, ILegalBasisActUnit parentUnit)
        {
            LegalBasisActUnit unit = null;

            List<ILegalBasisActUnit> units = new List<ILegalBasisActUnit>();
            // The list pattern that splits this level into chunks; see GetRegExOfUnitsType.
            string regExOfUnitsType = GetRegExOfUnitsType(unitType);

            //Pobranie wszystkich jednostek podstawy prawnej
            Regex regex = new Regex(regExOfUnitsType, regOptions);
            Match match = regex.Match(text.Text);
            string unitText = "";
            string subUnitText = "";
            // Each chunk is one connector-plus-UNIT-plus-SUBUNIT repetition of the list pattern.
            List<LegalBasisText> unitTexts = GetTextsOfUnits(text, regExOfUnitsType);
            foreach (LegalBasisText unitsText in unitTexts)
            {
                // Each chunk is matched again on its own, so UNIT and SUBUNIT indexes are relative
                // to the chunk.
                match = regex.Match(unitsText.Text);
                int unitIndex = 0;
                int subUnitIndex = 0;
                if (match.Success)
                {
                    //Pobranie tekstu jednostki podstawy i podjednostki
                    unitText = GetGroupValue(match.Groups, "UNIT", out unitIndex);
                    subUnitText = GetGroupValue(match.Groups, "SUBUNIT", out subUnitIndex);
                }

                if (unitText.Length > 0)
                {
                    // A straight quote becomes a typographic one of the same length, so the
                    // indexes computed from unitText stay valid.
                    unitText = unitText.Replace('"', '”');

                    //Pobranie wyrażenia regularnego do wyrażenia czytającego jednostkę podstawy prawnej
                    string regExOfUnit = GetRegExOfUnit(unitType);
                    // The single-unit pattern is anchored and allows trailing commas, " i" or "
                    // oraz" left over from the split.
                    regExOfUnit = @"^\s*" + regExOfUnit + @"\s*(\,*|\si\s*|\soraz\s)*\s*$";

                    //Pobranie wszystkich jednostek podstawy prawnej
                    Regex regexUnits = new Regex(regExOfUnit, regOptions);
                    Match matchUnits = regexUnits.Match(unitText);
                    string values = "";
                    if (matchUnits.Success)
                    {
                        int valuesIndex;
                        //Pobranie wartości jednostek podstawy prawnej
                        values = GetGroupValue(matchUnits.Groups, "VALUES", out valuesIndex);
                        // The absolute position of VALUES is the chunk start, plus UNIT's position
                        // in the chunk, plus VALUES' position in UNIT. For example, 40 + 1 + 5
                        // gives 46.
                        LegalBasisText valuesText = new LegalBasisText(values, valuesIndex + unitsText.StartIndex + unitIndex);
                        string unitPattern;
                        switch (unitType)
                        {
                            case LegalActUnitType.Letter:
                                unitPattern = RegulationPatterns.wartosc_litera;
                                break;
                            case LegalActUnitType.Dash:
                                unitPattern = RegulationPatterns.wartosc_tiret;
                                break;
                            default:
                                unitPattern = RegulationPatterns.wartosc_liczba;
                                break;
                        }
                        // Letters and tirets use their own value patterns; every other level uses
                        // the number pattern.
                        List<LegalBasisText> unitsValuesText = GetUnitValues(valuesText, unitPattern);
                        if (unitType == LegalActUnitType.Article)
                        {
                            // Only when still Article, the type is set from the text: a unit
                            // without "art" (for example "§ 1") becomes Paragraph.
                            unitType = unitText.ToLower().Contains("art") ? LegalActUnitType.Article : LegalActUnitType.Paragraph;
                        }
                        bool first = true;
                        foreach (LegalBasisText unitValue in unitsValuesText)
                        {
                            string value_Prim;
                            // Splits a value such as "12[3]" into "12" and a prim part "3". Dots
                            // are removed from the main value.
                            string value = GetValues(unitValue.Text, out value_Prim);
                            string v = base.GetValue(value);
                            Regex r = new Regex(@"\s*", regOptions);
                            // All whitespace is removed from the prim value.
                            string v_prim = r.Replace(value_Prim, "");
                            unit = new LegalBasisActUnit(unitType, v, v_prim);

                            //Ustalenie wartości jednostki
                            bool isNumber = unitType == LegalActUnitType.Article
                                || unitType == LegalActUnitType.Paragraph
                                || unitType == LegalActUnitType.Point
                                || unitType == LegalActUnitType.SubParagraph;
                            string valueText;
                            string valueNumber;
                            // Splits v into a numeric part and a text part. Numeric levels keep
                            // the number in Value_Number.
                            Utils.GetValues(v, isNumber, out valueNumber, out valueText);
                            if (isNumber)
                            {
                                // Convert.ToInt32 throws a FormatException for text that is not a
                                // number.
                                if (!string.IsNullOrEmpty(valueNumber))
                                    unit.Value_Number = System.Convert.ToInt32(valueNumber);
                            }
                            // For letters and tirets the first output, named valueNumber, is what
                            // gets stored as Value_Text.
                            unit.Value_Text = (isNumber ? valueText : valueNumber);

                            //Ustalenie opcjonalnej wartości
                            if (!string.IsNullOrEmpty(value_Prim))
                            {
                                Utils.GetValues(value_Prim, true, out valueNumber, out valueText);
                                unit.ValuePrim_Number = System.Convert.ToInt32(valueNumber);
                                unit.ValuePrim_Text = valueText;
                            }

                            // The first value's span starts at the UNIT, so it includes the
                            // keyword. Later values in the same list start at their own position.
                            unit.StartIndexOfUnitText = first ? unitsText.StartIndex + unitIndex : unitValue.StartIndex;
                            // If VALUES starts at 5 in "art. 5", the first span is 5 + 1 = 6
                            // characters ("art. 5"). A later value "6" spans 1 character. Any prim
                            // length is added to both.
                            unit.LengthOfUnitText = (first
                                ? valuesIndex + value.Length
                                : value.Length) + value_Prim.Length;
                            if (parentUnit != null)
                            {
                                // The unit is attached to the parent here and also returned in
                                // units.
                                parentUnit.Units.Add(unit);
                            }
                            units.Add(unit);
                            first = false;
                        }

                        if (subUnitText.Length > 0)
                        {
                            //Pobranie ostatnio dodanej jednostki
                            ILegalBasisActUnit lastUnit = units[units.Count - 1];

                            LegalActUnitType childUnitType = GetChildUnitType(unitType);
                            List<ILegalBasisActUnit> subUnits = new List<ILegalBasisActUnit>();
                            // If the next level down finds nothing, deeper levels are tried in
                            // turn. This lets "art. 5 pkt 2" skip the missing "ust." level. The
                            // search stops at None, after Dash.
                            while (childUnitType != LegalActUnitType.None && subUnits.Count == 0)
                            {
                                // The SUBUNIT index is relative to the chunk, so the chunk start
                                // is added.
                                subUnits = GetUnits(new LegalBasisText(subUnitText, subUnitIndex + unitsText.StartIndex), childUnitType, lastUnit);
                                childUnitType = GetChildUnitType(childUnitType);
                            }
                        }
                    }
                }
            }
            return units;
        }

        /// <summary>
        /// Splits a raw value into its main part and an optional bracketed prim part.
        /// </summary>
        private string GetValues(string v, out string valuePrim)
        {
            valuePrim = "";
            // VALUE runs up to the first '[' and PRIM is the rest. A value containing ']' but no
            // '[' fails and gives "".
            Regex regex = new Regex(@"^(?<VALUE>[^\[\]]+)(?<PRIM>\[.+)?$", regOptions);
            Match match = regex.Match(v);
            if (match.Success)
            {
                valuePrim = GetGroupValue(match.Groups, "PRIM");
                valuePrim = valuePrim.Replace("[", "");
                valuePrim = valuePrim.Replace("]", "");

                string value = GetGroupValue(match.Groups, "VALUE");
                // Dots are removed, so "12." gives "12".
                value = value.Replace(".", "");
                return value;
            }
            return "";
        }

        /// <summary>
        /// Article and Paragraph both go down to SubParagraph (ust.). After that the chain is Point,
        /// Letter, Dash, and then None ends the descent.
        /// </summary>
        private LegalActUnitType GetChildUnitType(LegalActUnitType unitType)
        {
            // The Dash to None step ends the descent in GetUnits, so no deeper level is ever
            // requested.
            switch (unitType)
            {
                case LegalActUnitType.Article:
                    return LegalActUnitType.SubParagraph;
                case LegalActUnitType.Paragraph:
                    return LegalActUnitType.SubParagraph;
                case LegalActUnitType.SubParagraph:
                    return LegalActUnitType.Point;
                case LegalActUnitType.Point:
                    return LegalActUnitType.Letter;
                case LegalActUnitType.Letter:
                    return LegalActUnitType.Dash;
                case LegalActUnitType.Dash:
                    return LegalActUnitType.None;
                default:
                    return LegalActUnitType.None;
            }
        }

        /// <summary>
        /// A type outside the chain gives null. Callers must pass only Article through Dash.
        /// </summary>
        private string GetRegExOfUnitsType(LegalActUnitType unitType)
        {
            // GetUnits starts at Article and only descends through GetChildUnitType, so only these
            // five cases are reached there.
            switch (unitType)
            {
                case LegalActUnitType.Article:
                    return przywolanieArtPar;
                case LegalActUnitType.SubParagraph:
                    return przywolanieUstep;
                case LegalActUnitType.Point:
                    return przywolaniePunkt;
                case LegalActUnitType.Letter:
                    return przywolanieLitera;
                case LegalActUnitType.Dash:
                    return przywolanieTiret;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Companion to GetRegExOfUnitsType: that pattern cuts a level into chunks, and this one
        /// reads one unit's VALUES from a chunk.
        /// </summary>
        private string GetRegExOfUnit(LegalActUnitType unitType)
        {
            switch (unitType)
            {
                case LegalActUnitType.Article:
                    return RegulationPatterns.art_parZWartoscia;
                case LegalActUnitType.SubParagraph:
                    return RegulationPatterns.ustepZWartoscia;
                case LegalActUnitType.Point:
                    return RegulationPatterns.punktZWartoscia;
                case LegalActUnitType.Letter:
                    return RegulationPatterns.literaZWartoscia;
                case LegalActUnitType.Dash:
                    return RegulationPatterns.tiretZWartoscia;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Holds no resources; it exists so the class can be used in a using block.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion private methods
    }
}
