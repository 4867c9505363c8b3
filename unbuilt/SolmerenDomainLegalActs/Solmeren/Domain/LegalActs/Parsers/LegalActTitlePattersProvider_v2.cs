/*
 * Builds regular-expression source strings that split a Polish legal-act title into named groups
 * (type, number, date, legislative body, subject, relation, signature, project) and returns them
 * as strings or lists; it never builds a Regex itself. Most constants are fragments whose prefix
 * opens groups and whose postfix closes them, so the parentheses balance only when a prefix, its
 * body and its postfix are joined in that order. GetSubPatterns, and GetProtocolsSubPatterns for
 * protocols, join number, date, body and subject segments in every order and in shrinking subsets.
 * The public methods put an anchored type head (plus signature, project or relation) in front of
 * each of those and add head-only fallbacks. Nothing is cached; each call rebuilds its strings
 * from the constants, the LegalActType values and the arguments.
 */
using Solmeren.Domain.LegalActs.Model;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Solmeren.Domain.LegalActs.Parsers
{
    /// <summary>
    /// Holds no mutable state, so a change to any constant takes effect in every pattern built
    /// after it.
    /// </summary>
    public class LegalActTitlePattersProvider_v2 : ILegalActTitlePattersProvider_v2
    {
        /// <summary>
        /// Takes an optional space and switches case-insensitive matching on from here. It then
        /// opens four groups, lb and three unnamed ones, so the body word list sits innermost.
        /// </summary>
        private const string LEGISLATIVE_BODY_PREFIX_PATTERN = @"\s?(?i)(?<lb>(((";

        /// <summary>
        /// Default body words, mostly as nominative and genitive pairs such as Rada/Rady.
        /// Alternatives are tried left to right: for "Rady" the (Rada) branch fails on its last
        /// letter and (Rady) matches.
        /// </summary>
        private const string LEGISLATIVE_BODY_PATTERN = @"(((Burmistrz)|(Burmistrza))|((Rada)|(Rady)|(R G))|((Powiat)|(Powiatu))|((Prezes)|(Prezesa))|((Dyrektor)|(Dyrektora))|((Prezydent)|(Prezydenta))|((Członek)|(Członka))|((Państwowa Komisja)|(Państwowej Komisji))|((Zwyczajne Zgromadzenie)|(Zwyczajnego Zgromadzenia))|((Zgromadzenie)|(Zgromadzenia))|((Wiceprezes)|(Wiceprezesa))|((Wojewoda)|(Wojewody))|((Zarząd)|(Zarządu))|((Wójt)|(Wójta))|((Starosta)|(Starosty))|((Sejmik)|(Sejmiku))|(Kolegium Regionalnej Izby Obrachunkowej)|((Związek)|(Związku))|((Skład Orzekający)|(Składu Orzekającego))|((Spółka)|(Spółki))|((Szef)|(Szefa))|((Nadleśniczy)|(Nadleśniczego)))";

        /// <summary>
        /// Closes the four groups opened by LEGISLATIVE_BODY_PREFIX_PATTERN with a lazy .*?, so lb
        /// extends past the body word only as far as the next segment needs.
        /// </summary>
        private const string LEGISLATIVE_BODY_OPTIONAL_POSTFIX_PATTERN = ").*?)))";

        /// <summary>
        /// Greedy counterpart: lb runs on to the end of the text, less whatever later segments
        /// need.
        /// </summary>
        private const string LEGISLATIVE_BODY_POSTFIX_PATTERN = ").*)))";

        /// <summary>
        /// Takes an optional space and then an optional „ or straight quote (the doubled quote is
        /// one character in a verbatim string). It then opens the type group with
        /// case-insensitivity on; TYPE_POSTFIX_PATTERN closes the group and turns it off.
        /// </summary>
        private const string TYPE_PREFIX_PATTERN = @"(?i)(\s?„|\s?""?)(?<type>";

        private const string TYPE_POSTFIX_PATTERN = @")(?-i)";

        /// <summary>
        /// Optional leading token: a run of non-space characters captured as signature, then
        /// exactly one whitespace. Because the whole group is optional, a title that starts with
        /// the type still matches.
        /// </summary>
        private const string SIGNATURE_PATTERN = @"((?i)(?<signature>(\S{1,}))\s(?-i))?";

        /// <summary>
        /// Optional lead-in starting with "Projekt". Its greedy .* gives characters back by
        /// backtracking until a type name that lets the rest match can follow, and project holds
        /// the text up to that point.
        /// </summary>
        private const string PROJECT_PATTERN = @"((?i)(?<project>(Projekt.*))(?-i))?";

        /// <summary>
        /// Requires "Nr" and one whitespace, then opens the number group and its inner repeat.
        /// NUMBER_PATTERN closes the repeat and NUMBER_POSTFIX_PATTERN closes the group.
        /// </summary>
        private const string NUMBER_PREFIX_PATTERN = @"(?i)\s?Nr\s(?<number>(";

        /// <summary>
        /// Same as NUMBER_PREFIX_PATTERN, except that "Nr" is optional and may be written "N r",
        /// and at least one whitespace must come before the number.
        /// </summary>
        private const string NUMBER_WITH_OPTIONAL_NR_PREFIX_PATTERN = @"(?i)\s(N\s?r\s)?(?<number>(";

        private const string NUMBER_POSTFIX_PATTERN = @")(?-i)";

        /// <summary>
        /// Repeated unit: one letter (Polish letters included), digit, comma, dot or hyphen,
        /// optionally followed by a slash with optional spaces around it. The repeat is {0,}, so
        /// the number group may be empty. Example: in "XII/34/2020 z" the group takes "XII/34/2020"
        /// and stops at the space.
        /// </summary>
        private const string NUMBER_PATTERN = @"[a-zA-ZąćęłńóśźżĄĆĘŁŃÓŚŹŻ0-9,\.-](\s?\/\s?)?){0,}";

        /// <summary>
        /// Protocol charset: ASCII letters, digits, comma, dot and whitespace, without Polish
        /// letters or hyphen. Because whitespace is allowed, a number with spaces inside it is
        /// still captured whole.
        /// </summary>
        private const string NUMBER_PATTERN_FOR_PROTOCOLS = @"[a-zA-Z0-9,\.\s](\s?\/\s?)?){0,}";

        /// <summary>
        /// Accepts " z dnia " or a bare " z " before the date. It then opens two groups so that
        /// DATE_POSTFIX_PATTERN can offer a dots-only alternative to a real date.
        /// </summary>
        private const string DATE_PREFIX_PATTERN = @"(?i)((\s?z dnia\s?)|(\s?z\s?))((";

        /// <summary>
        /// Protocol variant: tolerates spaces between the letters of "dnia" and an optional "z" in
        /// front.
        /// </summary>
        private const string DATE_PREFIX_PATTERN_FOR_PROTOCOLS = @"(?i)((\s?z?\s*d\s*n\s*i\s*a\s?)|(\s?z\s?))((";

        /// <summary>
        /// Closes the date alternative and allows one or more dots in place of a date. Then come an
        /// optional "r", "r." or "roku" and an optional comma, and case-insensitivity is switched
        /// off. Example: " z dnia 5 marca 2020 r.," is consumed completely.
        /// </summary>
        private const string DATE_POSTFIX_PATTERN = @")|(\.){1,})\s?(r\s?\.?|roku)?\,?(?-i)";

        /// <summary>
        /// Day, month and year fragments. Joined as prefix + pattern + postfix, they give the same
        /// date_day, date_month and date_year parts that DATE_PATTERN spells out; the
        /// _FOR_PROTOCOLS pieces do the same for DATE_PATTERN_FOR_PROTOCOLS.
        /// </summary>
        private const string DATE_DAY_PREFIX_PATTERN = @"(?<date_day>(";

        private const string DATE_DAY_POSTFIX_PATTERN = @"))[\s,\.]{0,}";

        private const string DATE_DAY_PATTERN = @"[0]?[1-9]|[1|2][0-9]|[3][0|1]|[\.]";

        private const string DATE_DAY_PATTERN_FOR_PROTOCOLS = @"[0]?[1-9| ]{1,3}|[1|2| ][0-9|]|[3][0|1]";

        private const string DATE_MONTH_PREFIX_PATTERN = @"(?<date_month>(";

        private const string DATE_MONTH_POSTFIX_PATTERN = @"))[\s,\.]{0,}";

        private const string DATE_MONTH_PATTERN = @"([a-zA-ZąćęłńóśźżĄĆĘŁŃÓŚŹŻ]{3,})|([\.]{0,})|([0]?[1-9]|[1][0|1|2])";

        private const string DATE_MONTH_PATTERN_FOR_PROTOCOLS = @"([a-zA-ZąćęłńóśźżĄĆĘŁŃÓŚŹŻ\s*]+)|([0]?[1-9]|[1][0|1|2])";

        private const string DATE_YEAR_PREFIX_PATTERN = @"(?<date_year>(";

        private const string DATE_YEAR_POSTFIX_PATTERN = @"))";

        private const string DATE_YEAR_PATTERN_FOR_PROTOCOLS = @"[\d ]+";

        private const string DATE_YEAR_PATTERN = @"[0-9]{4}";

        /// <summary>
        /// Day is a number up to 31 or a single-dot placeholder. Month is a word of three or more
        /// letters, zero or more dots, or a number. Year is four digits, and parts may be separated
        /// by any mix of spaces, commas and dots. For "05.03.2020" the empty-dots month branch
        /// leaves "03.2" for the year, which fails, so backtracking takes the numeric branch "03";
        /// "5 marca 2020" uses the word branch.
        /// </summary>
        private const string DATE_PATTERN = @"(?<date_day>([0]?[1-9]|[1|2][0-9]|[3][0|1]|[\.]))[\s,\.]{0,}(?<date_month>(([a-zA-ZąćęłńóśźżĄĆĘŁŃÓŚŹŻ]{3,})|([\.]{0,})|([0]?[1-9]|[1][0|1|2])))[\s,\.]{0,}(?<date_year>([0-9]{4}))";

        /// <summary>
        /// Protocol date for letter-spaced text: the day and year may contain spaces, and the month
        /// word may contain whitespace and '*'.
        /// </summary>
        private const string DATE_PATTERN_FOR_PROTOCOLS = @"(?<date_day>([0]?[1-9| ]{1,3}|[1|2| ][0-9|]|[3][0|1]))[\s,\.]{0,}(?<date_month>(([a-zA-ZąćęłńóśźżĄĆĘŁŃÓŚŹŻ\s*]+)|([0]?[1-9]|[1][0|1|2])))[\s,\.]{0,}(?<date_year>([\d ]+))";

        /// <summary>
        /// The year group is closed here, as in DATE_PATTERN_FOR_PROTOCOLS, so DATE_POSTFIX_PATTERN
        /// closes the groups opened by the date prefix.
        /// </summary>
        private const string DATE_PATTERN_FOR_PROTOCOLS2 = @"(?<date_day>([0]?[1-9| ]{1,3}|[1|2| ][0-9|]|[3][0|1]))[\s,\.]{0,}(?<date_month>(([a-zA-ZąćęłńóśźżĄĆĘŁŃÓŚŹŻ]{3,})|([\.]{0,})|([0]?[1-9]|[1][0|1|2])))[\s,\.]{0,}(?<date_year>([\d ]+))";

        /// <summary>
        /// Takes an optional space, switches case-insensitivity on, and opens subject plus the
        /// inner groups that hold the keyword list.
        /// </summary>
        private const string SUBJECT_PREFIX_PATTERN = @"\s?((?i)(?<subject>((";

        /// <summary>
        /// Closes the keyword group and then takes .{0,}, so subject holds the keyword and the rest
        /// of the text, such as "w sprawie budżetu gminy".
        /// </summary>
        private const string SUBJECT_POSTFIX_PATTERN = ").{0,})))";

        /// <summary>
        /// Phrases that can start a subject. Longer phrases come before shorter ones that begin the
        /// same way, as "o sprostowaniu błędu w" before "o sprostowaniu błędu". The first 27
        /// alternatives are exactly RELATION_PATTERN; the last six, from "w sprawie" to
        /// "dotycząca", only start a subject.
        /// </summary>
        private const string SUBJECT_PATTERN = @"(o sprostowaniu błędu w)|(o sprostowaniu błędu)|(sprostowania błędu)|(w sprawie zmiany)|(zmieniająca)|(zmieniające)|(zmieniający)|(w sprawie o zmianie)|(o zmianie)|(stwierdzające niezgodność)|(w sprawie stwierdzenia niezgodności)|(w sprawie stwierdzenia nieważności)|(stwierdzam nieważność)|(stwierdzające nieważność w całości)|(stwierdzające nieważność całości)|(stwierdzające nieważność części)|(stwierdzające nieważność)|(stwierdzający nieważność)|(w sprawie stwierdzenia nieważność)|(stwierdza się nieważność)|(stwierdzenia nieważność)|(stwierdza nieważność)|(uchylające)|(uchylająca)|(w sprawie uchylenia)|(w sprawie ogłoszenia tekstu jednolitego)|(w sprawie ogłoszenia jednolitego tekstu)|(w sprawie\:?)|(w przedmiocie)|(z wykonania)|(korekta)|(z działalności)|(dotycząca)";

        /// <summary>
        /// Subject phrases written with \s* between letters, so letter-spaced text such as "w s p r
        /// a w i e" still matches.
        /// </summary>
        private const string SUBJECT_PATTERN_FOR_PROTOCOLS = @"(o\s*s\s*p\s*r\s*o\s*s\s*t\s*o\s*w\s*a\s*n\s*i\s*u\s*b\s*ł\s*ę\s*d\s*u\s*w)|(o\s*s\s*p\s*r\s*o\s*s\s*t\s*o\s*w\s*a\s*n\s*iu\s*b\s*ł\s*ę\s*d\s*u)|(s\s*p\s*r\s*o\s*s\s*t\s*o\s*w\s*a\s*n\s*i\s*a\s*b\s*ł\s*ę\s*d\s*u)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*z\s*m\s*i\s*a\s*n\s*y)|(z\s*m\s*i\s*e\s*n\s*i\s*a\s*j\s*ą\s*c\s*a)|(z\s*m\s*i\s*e\s*n\s*i\s*a\s*j\s*ą\s*c\s*e)|(z\s*m\s*i\s*e\s*n\s*i\s*a\s*j\s*ą\s*c\s*y)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*o\s*z\s*m\s*i\s*a\s*n\s*i\s*e)|(o\s*z\s*m\s*i\s*a\s*n\s*i\s*e)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*e\s*n\s*i\s*e\s*z\s*g\s*o\s*d\s*n\s*o\s*ś\s*ć)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*e\s*n\s*i\s*a\s*n\s*i\s*e\s*z\s*g\s*o\s*d\s*n\s*o\s*ś\s*c\s*i)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*e\s*n\s*i\s*a\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*c\s*i)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*m\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*e\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć\s*w\s*c\s*a\s*ł\s*o\s*ś\s*c\s*i)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*e\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć\s*c\s*a\s*ł\s*o\s*ś\s*c\s*i)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*e\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć\s*c\s*z\s*ę\s*ś\s*c\s*i)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*e\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*y\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*e\s*n\s*i\s*a\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*s\s*i\s*ę\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*e\s*n\s*i\s*a\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(u\s*c\s*h\s*y\s*l\s*a\s*j\s*ą\s*c\s*e)|(u\s*c\s*h\s*y\s*l\s*a\s*j\s*ą\s*c\s*a)|(w\s*s\s*p\s*r\s*a\s*w\s*e\s*\s*u\s*c\s*h\s*y\s*l\s*e\s*n\s*i\s*a)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*o\s*g\s*ł\s*o\s*s\s*z\s*e\s*n\s*i\s*a\s*t\s*e\s*k\s*s\s*t\s*u\s*j\s*e\s*d\s*n\s*o\s*l\s*i\s*t\s*e\s*g\s*o)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*o\s*g\s*ł\s*o\s*s\s*z\s*e\s*n\s*i\s*a\s*j\s*e\s*d\s*n\s*o\s*l\s*i\s*t\s*e\s*g\s*o\s*t\s*e\s*k\s*s\s*t\s*u)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\:?)|(w\s*p\s*r\s*z\s*e\s*d\s*m\s*i\s*o\s*c\s*i\s*e)|(z\s*w\s*y\s*k\s*o\s*n\s*a\s*n\s*i\s*a)|(k\s*o\s*r\s*e\s*k\s*t\s*a)|(z\s*d\s*z\s*i\s*a\s*ł\s*a\s*l\s*n\s*o\s*ś\s*c\s*i)|(d\s*o\s*t\s*y\s*c\s*z\s*ą\s*c\s*a)";

        /// <summary>
        /// Self-contained fragment that captures "w całości", "w zakresie", "w części" or "z
        /// powodu" into the ignore group, ignoring case.
        /// </summary>
        private const string IGNORE_SUBJEC_PATTERN = @"((?i)(?<ignore>((w całości)|(w zakresie)|(w części)|(z powodu))))(?-i)";

        /// <summary>
        /// Phrases marking a title that acts on another act: corrections, amendments, findings of
        /// invalidity or non-conformity, repeals and consolidated texts. This list is the default
        /// whenever the caller gives no relation word.
        /// </summary>
        private const string RELATION_PATTERN = @"(o sprostowaniu błędu w)|(o sprostowaniu błędu)|(sprostowania błędu)|(w sprawie zmiany)|(zmieniająca)|(zmieniające)|(zmieniający)|(w sprawie o zmianie)|(o zmianie)|(stwierdzające niezgodność)|(w sprawie stwierdzenia niezgodności)|(w sprawie stwierdzenia nieważności)|(stwierdzam nieważność)|(stwierdzające nieważność w całości)|(stwierdzające nieważność całości)|(stwierdzające nieważność części)|(stwierdzające nieważność)|(stwierdzający nieważność)|(w sprawie stwierdzenia nieważność)|(stwierdza się nieważność)|(stwierdzenia nieważność)|(stwierdza nieważność)|(uchylające)|(uchylająca)|(w sprawie uchylenia)|(w sprawie ogłoszenia tekstu jednolitego)|(w sprawie ogłoszenia jednolitego tekstu)";

        /// <summary>
        /// Letter-spaced forms of the relation phrases, written the same way as
        /// SUBJECT_PATTERN_FOR_PROTOCOLS.
        /// </summary>
        private const string RELATION_PATTERN_FOR_PROTOCOLS = @"(o\s*s\s*p\s*r\s*o\s*s\s*t\s*o\s*w\s*a\s*n\s*i\s*u\s*b\s*ł\s*ę\s*d\s*u\s*w)|(o\s*s\s*p\s*r\s*o\s*s\s*t\s*o\s*w\s*a\s*n\s*iu\s*b\s*ł\s*ę\s*d\s*u)|(s\s*p\s*r\s*o\s*s\s*t\s*o\s*w\s*a\s*n\s*i\s*a\s*b\s*ł\s*ę\s*d\s*u)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*z\s*m\s*i\s*a\s*n\s*y)|(z\s*m\s*i\s*e\s*n\s*i\s*a\s*j\s*ą\s*c\s*a)|(z\s*m\s*i\s*e\s*n\s*i\s*a\s*j\s*ą\s*c\s*e)|(z\s*m\s*i\s*e\s*n\s*i\s*a\s*j\s*ą\s*c\s*y)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*o\s*z\s*m\s*i\s*a\s*n\s*i\s*e)|(o\s*z\s*m\s*i\s*a\s*n\s*i\s*e)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*e\s*n\s*i\s*e\s*z\s*g\s*o\s*d\s*n\s*o\s*ś\s*ć)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*e\s*n\s*i\s*a\s*n\s*i\s*e\s*z\s*g\s*o\s*d\s*n\s*o\s*ś\s*c\s*i)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*e\s*n\s*i\s*a\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*c\s*i)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*m\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*e\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć\s*w\s*c\s*a\s*ł\s*o\s*ś\s*c\s*i)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*e\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć\s*c\s*a\s*ł\s*o\s*ś\s*c\s*i)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*e\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć\s*c\s*z\s*ę\s*ś\s*c\s*i)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*e\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*j\s*ą\s*c\s*y\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*e\s*n\s*i\s*a\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*s\s*i\s*ę\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*e\s*n\s*i\s*a\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*ć)|(u\s*c\s*h\s*y\s*l\s*a\s*j\s*ą\s*c\s*e)|(u\s*c\s*h\s*y\s*l\s*a\s*j\s*ą\s*c\s*a)|(w\s*s\s*p\s*r\s*a\s*w\s*e\s*\s*u\s*c\s*h\s*y\s*l\s*e\s*n\s*i\s*a)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*o\s*g\s*ł\s*o\s*s\s*z\s*e\s*n\s*i\s*a\s*t\s*e\s*k\s*s\s*t\s*u\s*j\s*e\s*d\s*n\s*o\s*l\s*i\s*t\s*e\s*g\s*o)|(w\s*s\s*p\s*r\s*a\s*w\s*i\s*e\s*o\s*g\s*ł\s*o\s*s\s*z\s*e\s*n\s*i\s*a\s*j\s*e\s*d\s*n\s*o\s*l\s*i\s*t\s*e\s*g\s*o\s*t\s*e\s*k\s*s\s*t\s*u)";

        /// <summary>
        /// Wraps the relation phrases in the relation group, ignoring case. The postfix closes the
        /// group and adds .*, so any text may lie between the phrase and the type that
        /// GetRelationFromTitlePatterns puts next.
        /// </summary>
        private const string RELATION_TYPE_PREFIX_PATTERN = @"(?i)(?<relation>(";

        private const string RELATION_TYPE_POSTFIX_PATTERN = @"))(?-i).*";

        /// <summary>
        /// Optional page marker: an optional "str", "str." or "strona", a number, and optionally
        /// "z", "ze" or "/" with a second number, as in " strona 2 z 5 " or " 3/10". Every part is
        /// optional, so the fragment can always match empty text and never blocks a match.
        /// </summary>
        private const string IGNORE_PAGE_NUMBER_PATTERN = @"((?i)((\s?(str(ona|\.)?)?\s?\d+)(\s?(z|ze|\/)?\s?\d+)?\s?)?)";

        /// <summary>
        /// Group names the patterns capture under. Each must equal the literal name inside the
        /// fragments; LEGISLATIVE_BODY, for instance, must stay "lb" as in
        /// LEGISLATIVE_BODY_PREFIX_PATTERN.
        /// </summary>
        public const string NUMBER = "number";

        public const string TYPE = "type";

        public const string LEGISLATIVE_BODY = "lb";

        public const string SUBJECT = "subject";

        public const string DATE_DAY = "date_day";

        public const string DATE_MONTH = "date_month";

        public const string DATE_YEAR = "date_year";

        /// <summary>
        /// Names that GetPatternForNewTemplateCA puts in place of the date_* names in its copy of
        /// DATE_PATTERN.
        /// </summary>
        public const string VALID_FROM_DAY = "valid_from_day";

        public const string VALID_FROM_MONTH = "valid_from_month";

        public const string VALID_FROM_YEAR = "valid_from_year";

        public const string RELATION = "relation";

        public const string IGNORE = "ignore";

        public const string SIGNATURE = "signature";

        public const string PROJECT = "project";

        /// <summary>
        /// Types whose descriptions GetProtocolPatterns places in the anchored type group. It holds
        /// only Protocol.
        /// </summary>
        private readonly LegalActType[] PROTCOL_TYPES = new LegalActType[] { LegalActType.Protocol };

        #region Subject

        /// <summary>
        /// Same as the overload below with no subject word: the act name uses SUBJECT_PATTERN, and
        /// shorter combinations with no subject at all are included.
        /// </summary>
        public List<string> GetFullTitlePatterns(IEnumerable<ILegislativeBody> legislativeBodies)
        {
            return GetSubjectPatterns(legislativeBodies);
        }

        /// <summary>
        /// subjectWord goes inside a group as pattern text, so it may hold alternatives. When it is
        /// null or empty, the result equals the overload above.
        /// </summary>
        public List<string> GetFullTitlePatterns(string subjectWord, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            return GetSubjectPatterns(subjectWord, legislativeBodies);
        }

        /// <summary>
        /// Each protocol sub pattern is put after "^" and the type group of protocol descriptions,
        /// and every combination is wrapped in parentheses. The bare type head is added last, so a
        /// title holding only the type still gets a pattern.
        /// </summary>
        public List<string> GetProtocolPatterns(string subjectWord)
        {
            List<string> subPatterns = GetProtocolsSubPatterns(subjectWord);
            StringBuilder typeSB = new StringBuilder();
            string splitSB = "|";
            foreach (LegalActType type in PROTCOL_TYPES)
            {
                string typeWithLowerCase = type.GetDescription().ToLower();
                typeSB.Append(type.GetDescription());
                typeSB.Append(splitSB);
            }
            // Drops the trailing pipe. This needs PROTCOL_TYPES to be non-empty, because an empty
            // builder would give Remove the index -1.
            typeSB = typeSB.Remove(typeSB.Length - 1, 1); // remove last pipe

            // Lowercasing does not limit matching: TYPE_PREFIX_PATTERN turns case-insensitivity
            // on, so a capitalised description still matches upper-case text.
            string patternStart = string.Format("{0}{1}{2}{3}", "^", TYPE_PREFIX_PATTERN, typeSB.ToString().ToLower(), TYPE_POSTFIX_PATTERN);

            List<string> protocolTitles = new List<string>();
            foreach (string sp in subPatterns)
            {
                string p = string.Format("({0}{1})", patternStart, sp);
                protocolTitles.Add(p);
            }
            protocolTitles.Add(patternStart);
            return protocolTitles;
        }

        /// <summary>
        /// Delegates to GetRelationFromTitlePatterns; null or empty words fall back to the built-in
        /// relation, subject and type lists.
        /// </summary>
        public List<string> GetRealtionInfoFromTitlePatterns(string subjectWord, string relationWord, string typeWord, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            List<string> returnList = this.GetRelationFromTitlePatterns(subjectWord, relationWord, typeWord, legislativeBodies);

            return returnList;
        }

        /// <summary>
        /// Unlike segments built with SUBJECT_POSTFIX_PATTERN, subject closes right after the
        /// keyword, so "w sprawie budżetu" yields only "w sprawie". "w sprawie zmiany" wins over "w
        /// sprawie" because it is listed earlier.
        /// </summary>
        public string GetSubjectPattern()
        {
            string result = @"\s?((?i)(?<subject>(((o sprostowaniu błędu w)|(o sprostowaniu błędu)|(sprostowania błędu)|(w sprawie zmiany)|(zmieniająca)|(zmieniające)|(zmieniający)|(w sprawie o zmianie)|(o zmianie)|(stwierdzające niezgodność)|(w sprawie stwierdzenia niezgodności)|(w sprawie stwierdzenia nieważności)|(stwierdzam nieważność)|(stwierdzające nieważność w całości)|(stwierdzające nieważność całości)|(stwierdzające nieważność części)|(stwierdzające nieważność)|(stwierdzający nieważność)|(w sprawie stwierdzenia nieważność)|(stwierdza się nieważność)|(stwierdzenia nieważność)|(stwierdza nieważność)|(uchylające)|(uchylająca)|(w sprawie uchylenia)|(w sprawie ogłoszenia tekstu jednolitego)|(w sprawie ogłoszenia jednolitego tekstu)|(w sprawie\:?)|(w przedmiocie)|(z wykonania)|(korekta)|(z działalności)|(dotycząca)))))";
            return result;
        }

        /// <summary>
        /// The relation group holds only the matched phrase; no trailing .* follows, unlike
        /// RELATION_TYPE_POSTFIX_PATTERN.
        /// </summary>
        public string GetRelationPattern()
        {
            string result = @"(?i)(?<relation>((o sprostowaniu błędu w)|(o sprostowaniu błędu)|(sprostowania błędu)|(w sprawie zmiany)|(zmieniająca)|(zmieniające)|(zmieniający)|(w sprawie o zmianie)|(o zmianie)|(stwierdzające niezgodność)|(w sprawie stwierdzenia niezgodności)|(w sprawie stwierdzenia nieważności)|(stwierdzam nieważność)|(stwierdzające nieważność w całości)|(stwierdzające nieważność całości)|(stwierdzające nieważność części)|(stwierdzające nieważność)|(stwierdzający nieważność)|(w sprawie stwierdzenia nieważność)|(stwierdza się nieważność)|(stwierdzenia nieważność)|(stwierdza nieważność)|(uchylające)|(uchylająca)|(w sprawie uchylenia)|(w sprawie ogłoszenia tekstu jednolitego)|(w sprawie ogłoszenia jednolitego tekstu)))(?-i)";
            return result;
        }

        /// <summary>
        /// Unanchored type pattern. For every LegalActType it lists the five name forms from
        /// GetTypeActFromRelation, joined by pipes, and the final Remove needs the enum to have at
        /// least one value.
        /// </summary>
        public string GetTypePattern()
        {
            string types = string.Empty;
            foreach (LegalActType type in Enum.GetValues(typeof(LegalActType)))
            {
                string typeResult = this.GetTypeActFromRelation(type);
                types = types + typeResult + "|";
            }

            types = types.Remove(types.Length - 1);
            types = string.Format("{0}{1}{2}", TYPE_PREFIX_PATTERN, types, TYPE_POSTFIX_PATTERN);
            return types;
        }

        /// <summary>
        /// Same as GetTypePattern, but it skips Complaint and Judgment and lists only category,
        /// description and accusative name, leaving out the amendment forms.
        /// </summary>
        public string GetTypeWithoutComplaintAndJudgmenPattern()
        {
            string types = string.Empty;
            foreach (LegalActType type in Enum.GetValues(typeof(LegalActType)))
            {
                if (type != LegalActType.Complaint && type != LegalActType.Judgment)
                {
                    string typeResult = string.Format("(({0})|({1})|({2}))", type.GetCategory(), type.GetDescription(), type.GetAccusativeName()).ToLower();
                    types = types + typeResult + "|";
                }
            }

            types = types.Remove(types.Length - 1);
            types = string.Format("{0}{1}{2}", TYPE_PREFIX_PATTERN, types, TYPE_POSTFIX_PATTERN);
            return types;
        }

        /// <summary>
        /// Case-insensitive pattern for "wice". It also matches inside words, as in "Wiceprezes".
        /// </summary>
        public string GetWrongWordsInNumber()
        {
            string wrongWords = @"(?i)(wice)(?-i)";
            return wrongWords;
        }

        /// <summary>
        /// The head is a relation phrase, any text, then a type name, and each sub pattern follows
        /// that head inside its own parentheses. The list ends with the head alone and then the
        /// relation segment alone, so a title holding only a relation phrase still yields a
        /// relation.
        /// </summary>
        private List<string> GetRelationFromTitlePatterns(string subject, string relation, string type, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            List<string> returnList = new List<string>();
            string relationPattern = string.Empty;
            if (!string.IsNullOrEmpty(relation))
            {
                // A caller's relation word is wrapped in its own group inside relation, so it may
                // hold alternatives.
                relationPattern = string.Format("{0}({1}){2}", RELATION_TYPE_PREFIX_PATTERN, relation, RELATION_TYPE_POSTFIX_PATTERN);
            }
            else
            {
                relationPattern = string.Format("{0}{1}{2}", RELATION_TYPE_PREFIX_PATTERN, RELATION_PATTERN, RELATION_TYPE_POSTFIX_PATTERN);
            }

            List<string> subjects = new List<string>();
            if (!string.IsNullOrEmpty(subject))
            {
                // With a subject word, GetSubPatterns leaves out the combinations that have no
                // subject.
                subjects = this.GetSubPatterns(subject, legislativeBodies);
            }
            else
            {
                subjects = this.GetSubPatterns(legislativeBodies);
            }

            string types = string.Empty;
            if (!string.IsNullOrEmpty(type))
            {
                // A caller's type is used exactly as given, without the five-form expansion, but
                // it still goes inside the type group built below.
                types = type;
            }
            else
            {
                StringBuilder typeSB = new StringBuilder();
                foreach (LegalActType t in Enum.GetValues(typeof(LegalActType)))
                {
                    typeSB.Append(this.GetTypeActFromRelation(t));
                    typeSB.Append("|");
                }

                // Drops the pipe left after the last enum value.
                typeSB = typeSB.Remove(typeSB.Length - 1, 1);
                types = typeSB.ToString();
            }

            // Relation ends in a greedy .*, so the engine first runs to the end of the text and
            // backtracks. When several type names appear, it settles on the last one that still
            // lets the following segments match.
            string typePattern = string.Format("{0}{1}{2}{3}", relationPattern, TYPE_PREFIX_PATTERN, types, TYPE_POSTFIX_PATTERN);

            foreach (string sp in subjects)
            {
                string p = string.Format("({0}{1})", typePattern, sp);
                returnList.Add(p);
            }

            returnList.Add(typePattern);
            returnList.Add(relationPattern);
            return returnList;
        }

        /// <summary>
        /// Builds the subject-free sub patterns and puts the type heads in front of them.
        /// </summary>
        private List<string> GetSubjectPatterns(IEnumerable<ILegislativeBody> legislativeBodies)
        {
            List<string> subPatterns = this.GetSubPatterns(legislativeBodies).ToList();
            List<string> returnList = this.GetSubjectPatternsWithSubPatterns(subPatterns);

            return returnList;
        }

        /// <summary>
        /// Builds the sub patterns for the given subject and puts the type heads in front of them.
        /// </summary>
        private List<string> GetSubjectPatterns(string subject, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            List<string> subPatterns = this.GetSubPatterns(subject, legislativeBodies);
            List<string> returnList = this.GetSubjectPatternsWithSubPatterns(subPatterns);

            return returnList;
        }

        /// <summary>
        /// For every type, the description and the category are added as alternatives, and the
        /// whole list is then lowercased. Two "^"-anchored heads are built: one allows a leading
        /// signature token and one allows a "Projekt..." lead-in. The result has 2 × sub patterns +
        /// 2 entries: 90 for the 44 subject-free sub patterns, 60 for the 29 with a subject.
        /// </summary>
        private List<string> GetSubjectPatternsWithSubPatterns(List<string> subPatterns)
        {
            List<string> returnList = new List<string>();
            StringBuilder typeSB = new StringBuilder();
            string splitSB = "|";
            foreach (LegalActType type in Enum.GetValues(typeof(LegalActType)))
            {
                string typeWithLowerCase = type.GetDescription().ToLower();

                typeSB.Append(type.GetDescription());
                typeSB.Append(splitSB);

                typeSB.Append(type.GetCategory());
                typeSB.Append(splitSB);
            }

            typeSB = typeSB.Remove(typeSB.Length - 1, 1); // remove last pipe

            string patternSignatureStart = string.Format("{0}{1}{2}{3}{4}", "^", SIGNATURE_PATTERN, TYPE_PREFIX_PATTERN, typeSB.ToString().ToLower(), TYPE_POSTFIX_PATTERN);
            string patternProjectStart = string.Format("{0}{1}{2}{3}{4}", "^", PROJECT_PATTERN, TYPE_PREFIX_PATTERN, typeSB.ToString().ToLower(), TYPE_POSTFIX_PATTERN);
            // For each sub pattern the project variant is added first, then the signature variant.
            foreach (string sp in subPatterns)
            {
                string p = string.Format("{0}{1}", patternProjectStart, sp);
                returnList.Add(p);
                p = string.Format("{0}{1}", patternSignatureStart, sp);
                returnList.Add(p);
            }

            // Heads alone come last, with the signature head before the project head.
            returnList.Add(patternSignatureStart);
            returnList.Add(patternProjectStart);
            return returnList;
        }

        /// <summary>
        /// Gives five lowercased alternatives per type, in the form
        /// ((category)|(description)|(accusative)|(amendment element)|(amendment plural)).
        /// </summary>
        private string GetTypeActFromRelation(LegalActType type)
        {
            string typeResult = string.Format("(({0})|({1})|({2})|({3})|({4}))", type.GetCategory(), type.GetDescription(), type.GetAccusativeName(), type.GetAmendmentElementName(), type.GetAmendmentPluralName()).ToLower();
            return typeResult;
        }

        /// <summary>
        /// An empty subject selects SUBJECT_PATTERN and adds the combinations that have no subject.
        /// </summary>
        private List<string> GetSubPatterns(IEnumerable<ILegislativeBody> legislativeBodies)
        {
            List<string> returnList = this.GetSubPatterns(string.Empty, legislativeBodies);
            return returnList;
        }

        /// <summary>
        /// Builds each segment once, then lists the combinations. First comes the labelled
        /// template, then all orders of number, date and body followed by the act name, once with
        /// the number that requires "Nr" and once with the optional-"Nr" number. Pairs and single
        /// segments follow, and the act name alone ends the list. Without a subject the list also
        /// holds combinations that lack the act name: 44 entries instead of 29.
        /// </summary>
        private List<string> GetSubPatterns(string subject, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            List<string> returnList = new List<string>();
            string actName = string.Empty;
            if (!string.IsNullOrEmpty(subject))
            {
                actName = string.Format("{0}({1}){2}", SUBJECT_PREFIX_PATTERN, subject, SUBJECT_POSTFIX_PATTERN);
            }
            else
            {
                actName = string.Format("{0}{1}{2}", SUBJECT_PREFIX_PATTERN, SUBJECT_PATTERN, SUBJECT_POSTFIX_PATTERN);
            }

            string legislativeBodyPattern = LEGISLATIVE_BODY_PATTERN;
            // legislativeBodies must not be null, because Any would throw; an empty sequence keeps
            // the built-in word list.
            if (legislativeBodies.Any())
            {
                legislativeBodyPattern = this.GetLegislativeBodyNamePattern(legislativeBodies);
            }

            // Lazy body, for places where a later segment should decide where the body ends.
            string lbPattern = string.Format("{0}{1}{2}", LEGISLATIVE_BODY_PREFIX_PATTERN, legislativeBodyPattern, LEGISLATIVE_BODY_OPTIONAL_POSTFIX_PATTERN);
            // Greedy body, used only where the body is the last segment, so lb takes the rest of
            // the title. A lazy .*? in that position would stop right after the body word.
            string lbFullPattern = string.Format("{0}{1}{2}", LEGISLATIVE_BODY_PREFIX_PATTERN, legislativeBodyPattern, LEGISLATIVE_BODY_POSTFIX_PATTERN);
            string numberPattern = string.Format("{0}{1}{2}", NUMBER_PREFIX_PATTERN, NUMBER_PATTERN, NUMBER_POSTFIX_PATTERN);
            string numberWithOptionalPrefixNrPattern = string.Format("{0}{1}{2}", NUMBER_WITH_OPTIONAL_NR_PREFIX_PATTERN, NUMBER_PATTERN, NUMBER_POSTFIX_PATTERN);
            string datePattern = string.Format("{0}{1}{2}", DATE_PREFIX_PATTERN, DATE_PATTERN, DATE_POSTFIX_PATTERN);

            // The labelled template is tried as a sub pattern before the free-order combinations.
            returnList.Add(GetPatternForNewTemplateCA());
            // Example: " Nr XII/34/2020 z dnia 5 marca 2020 r. Rady Gminy w sprawie budżetu" gives
            // number "XII/34/2020" and date 5 / marca / 2020. It also gives lb "Rady Gminy", where
            // the lazy .*? stops at the point where "w sprawie" can start subject, and subject "w
            // sprawie budżetu".
            returnList.Add(string.Format("{0}{1}{2}{3}", numberPattern, datePattern, lbPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberPattern, lbPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, numberPattern, lbPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, lbPattern, numberPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", lbPattern, numberPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", lbPattern, datePattern, numberPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberWithOptionalPrefixNrPattern, datePattern, lbPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberWithOptionalPrefixNrPattern, lbPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, numberWithOptionalPrefixNrPattern, lbPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, lbPattern, numberWithOptionalPrefixNrPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", lbPattern, numberWithOptionalPrefixNrPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", lbPattern, datePattern, numberWithOptionalPrefixNrPattern, actName));

            // Combinations without the act name exist only when no subject word is given; where
            // the body is last they use lbFullPattern.
            if (string.IsNullOrEmpty(subject))
            {
                returnList.Add(string.Format("{0}{1}{2}", numberPattern, datePattern, lbFullPattern));
                returnList.Add(string.Format("{0}{1}{2}", numberPattern, lbPattern, datePattern));
                returnList.Add(string.Format("{0}{1}{2}", datePattern, numberPattern, lbFullPattern));
                returnList.Add(string.Format("{0}{1}{2}", datePattern, lbPattern, numberPattern));
                returnList.Add(string.Format("{0}{1}{2}", lbPattern, numberPattern, datePattern));
                returnList.Add(string.Format("{0}{1}{2}", lbPattern, datePattern, numberPattern));
            }

            // Pairs of segments followed by the act name, kept for both number forms.
            returnList.Add(string.Format("{0}{1}{2}", numberPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", numberPattern, lbPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", datePattern, numberPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", datePattern, lbPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", lbPattern, numberPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", lbPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", numberWithOptionalPrefixNrPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", numberWithOptionalPrefixNrPattern, lbPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", datePattern, numberWithOptionalPrefixNrPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", datePattern, lbPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", lbPattern, numberWithOptionalPrefixNrPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", lbPattern, datePattern, actName));

            // Pairs that have no act name, again only without a subject word; the body uses the
            // greedy form when it comes last.
            if (string.IsNullOrEmpty(subject))
            {
                returnList.Add(string.Format("{0}{1}", numberPattern, datePattern));
                returnList.Add(string.Format("{0}{1}", datePattern, numberPattern));
                returnList.Add(string.Format("{0}{1}", numberPattern, lbFullPattern));
                returnList.Add(string.Format("{0}{1}", datePattern, lbFullPattern));
                returnList.Add(string.Format("{0}{1}", lbPattern, numberPattern));
                returnList.Add(string.Format("{0}{1}", lbPattern, datePattern));
            }

            // Single segments followed by the act name.
            returnList.Add(string.Format("{0}{1}", numberPattern, actName));
            returnList.Add(string.Format("{0}{1}", datePattern, actName));
            returnList.Add(string.Format("{0}{1}", lbPattern, actName));

            // Single segments on their own, added only without a subject word.
            if (string.IsNullOrEmpty(subject))
            {
                returnList.Add(string.Format("{0}", numberPattern));
                returnList.Add(string.Format("{0}", datePattern));
                returnList.Add(string.Format("{0}", lbFullPattern));
            }

            // The act name alone is always the last entry, whatever the subject argument.
            returnList.Add(string.Format("{0}", actName));
            return returnList;
        }

        /// <summary>
        /// Matches a labelled layout: "osoba wydająca" then the body, "numer" then the number, a
        /// subject starting with "w sprawie", "Data wydania" with the issue date, and "Data wejścia
        /// w życie" with a second date. lb and number are lazy, so each ends at the next label.
        /// subject is greedy and backtracks to the last "Data wydania".
        /// </summary>
        private string GetPatternForNewTemplateCA()
        {
            // .NET allows a group name to repeat, but the group then reports only its last
            // capture. Renaming the second date to valid_from_* keeps date_day, date_month and
            // date_year on the issue date; Replace works because these names occur in DATE_PATTERN
            // only as group names.
            string regexValidFromDate = DATE_PATTERN
                .Replace(DATE_DAY, VALID_FROM_DAY)
                .Replace(DATE_MONTH, VALID_FROM_MONTH)
                .Replace(DATE_YEAR, VALID_FROM_YEAR);
            // The closing (\s|\s+) requires at least one whitespace after the second year.
            string regex = $"(?i)\\s+osoba\\swydająca\\s*(?<lb>.*?)" +
                $"\\s+numer\\s+(?<number>.*?)\\s+(?<subject>(w\\ssprawie)\\s+.*)\\s+" +
                $"Data\\swydania\\s+({DATE_PATTERN})\\s+" +
                $"Data\\swejścia\\sw\\sżycie\\s+{regexValidFromDate}(\\s|\\s+)(?-i)";
            return regex;
        }

        /// <summary>
        /// Every segment is followed by IGNORE_PAGE_NUMBER_PATTERN. The body always uses the
        /// built-in list with the greedy postfix, and backtracking limits it where segments follow.
        /// Each of the 38 patterns ends with the act name, so a subject phrase is always required.
        /// </summary>
        private List<string> GetProtocolsSubPatterns(string subject)
        {
            List<string> returnList = new List<string>();
            string actName = string.Empty;
            if (!string.IsNullOrEmpty(subject))
            {
                // A caller's subject also gets the page-marker skip; without one, the
                // letter-spaced phrases are used.
                actName = string.Format("{0}({1}){2}{3}", SUBJECT_PREFIX_PATTERN, subject, SUBJECT_POSTFIX_PATTERN, IGNORE_PAGE_NUMBER_PATTERN);
            }
            else
            {
                actName = string.Format("{0}{1}{2}{3}", SUBJECT_PREFIX_PATTERN, SUBJECT_PATTERN_FOR_PROTOCOLS, SUBJECT_POSTFIX_PATTERN, IGNORE_PAGE_NUMBER_PATTERN);
            }

            string legislativeBodyPattern = string.Format("{0}{1}{2}{3}", LEGISLATIVE_BODY_PREFIX_PATTERN, LEGISLATIVE_BODY_PATTERN, LEGISLATIVE_BODY_POSTFIX_PATTERN, IGNORE_PAGE_NUMBER_PATTERN);
            // numberPattern requires "Nr" and uses the protocol charset, which allows spaces but
            // no Polish letters or hyphen. numberReversePattern requires "Nr" with the standard
            // charset. The two optional-"Nr" variants pair the same way, and the Reverse one uses
            // the protocol charset.
            string numberPattern = string.Format("{0}{1}{2}{3}", NUMBER_PREFIX_PATTERN, NUMBER_PATTERN_FOR_PROTOCOLS, NUMBER_POSTFIX_PATTERN, IGNORE_PAGE_NUMBER_PATTERN);
            string numberReversePattern = string.Format("{0}{1}{2}{3}", NUMBER_PREFIX_PATTERN, NUMBER_PATTERN, NUMBER_POSTFIX_PATTERN, IGNORE_PAGE_NUMBER_PATTERN);
            string numberWithOptionalPrefixNrPattern = string.Format("{0}{1}{2}{3}", NUMBER_WITH_OPTIONAL_NR_PREFIX_PATTERN, NUMBER_PATTERN, NUMBER_POSTFIX_PATTERN, IGNORE_PAGE_NUMBER_PATTERN);
            string numberWithOptionalPrefixNrReversePattern = string.Format("{0}{1}{2}{3}", NUMBER_WITH_OPTIONAL_NR_PREFIX_PATTERN, NUMBER_PATTERN_FOR_PROTOCOLS, NUMBER_POSTFIX_PATTERN, IGNORE_PAGE_NUMBER_PATTERN);
            string datePattern = string.Format("{0}{1}{2}{3}", DATE_PREFIX_PATTERN, DATE_PATTERN, DATE_POSTFIX_PATTERN, IGNORE_PAGE_NUMBER_PATTERN);
            // Dates for letter-spaced text have a spaced "dnia" and spaces allowed in day and
            // year. The second variant reads the month as DATE_PATTERN does.
            string dateReversePattern = string.Format("{0}{1}{2}{3}", DATE_PREFIX_PATTERN_FOR_PROTOCOLS, DATE_PATTERN_FOR_PROTOCOLS, DATE_POSTFIX_PATTERN, IGNORE_PAGE_NUMBER_PATTERN);
            string dateReversePattern2 = string.Format("{0}{1}{2}{3}", DATE_PREFIX_PATTERN_FOR_PROTOCOLS, DATE_PATTERN_FOR_PROTOCOLS2, DATE_POSTFIX_PATTERN, IGNORE_PAGE_NUMBER_PATTERN);

            // using this, you can change patterns to various configuration of number and date
            // between each pattern, all characters (instead of names) are allowed, but only once
            returnList.Add(string.Format("{0}{1}{2}{3}", numberPattern, datePattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberPattern, legislativeBodyPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, numberPattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, legislativeBodyPattern, numberPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", legislativeBodyPattern, numberPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", legislativeBodyPattern, datePattern, numberPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberReversePattern, datePattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberReversePattern, legislativeBodyPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, numberReversePattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, legislativeBodyPattern, numberReversePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", legislativeBodyPattern, numberReversePattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", legislativeBodyPattern, datePattern, numberReversePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberWithOptionalPrefixNrPattern, datePattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberWithOptionalPrefixNrPattern, legislativeBodyPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, numberWithOptionalPrefixNrPattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, legislativeBodyPattern, numberWithOptionalPrefixNrPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", legislativeBodyPattern, numberWithOptionalPrefixNrPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", legislativeBodyPattern, datePattern, numberWithOptionalPrefixNrPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberWithOptionalPrefixNrReversePattern, datePattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberWithOptionalPrefixNrReversePattern, legislativeBodyPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, numberWithOptionalPrefixNrReversePattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", datePattern, legislativeBodyPattern, numberWithOptionalPrefixNrReversePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", legislativeBodyPattern, numberWithOptionalPrefixNrReversePattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", legislativeBodyPattern, datePattern, numberWithOptionalPrefixNrReversePattern, actName));

            // Three-segment fallbacks; only the optional-"Nr" number forms appear here.
            returnList.Add(string.Format("{0}{1}{2}", legislativeBodyPattern, numberWithOptionalPrefixNrPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", numberWithOptionalPrefixNrPattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", legislativeBodyPattern, numberWithOptionalPrefixNrReversePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", numberWithOptionalPrefixNrReversePattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", datePattern, numberWithOptionalPrefixNrPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", numberWithOptionalPrefixNrPattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", datePattern, numberWithOptionalPrefixNrReversePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", numberWithOptionalPrefixNrReversePattern, datePattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", datePattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}", legislativeBodyPattern, datePattern, actName));
            // Number, spaced date, body and act name, using both number charsets and both
            // spaced-date variants.
            returnList.Add(string.Format("{0}{1}{2}{3}", numberReversePattern, dateReversePattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberPattern, dateReversePattern, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberReversePattern, dateReversePattern2, legislativeBodyPattern, actName));
            returnList.Add(string.Format("{0}{1}{2}{3}", numberPattern, dateReversePattern2, legislativeBodyPattern, actName));

            return returnList;
        }

        /// <summary>
        /// Joins the bodies' nominative and genitive names into one alternation and skips bodies
        /// whose names are both empty. Example: Rada Gminy/Rady Gminy plus Wójt with no genitive
        /// give "(((Rada Gminy)|(Rady Gminy))|((Wójt)))". If every body is skipped the result is
        /// "()", which matches empty text and leaves lb to the surrounding .*? or .*.
        /// </summary>
        private string GetLegislativeBodyNamePattern(IEnumerable<ILegislativeBody> legislativeBodies)
        {
            StringBuilder lbPattern = new StringBuilder();
            lbPattern.Append(@"(");
            foreach (ILegislativeBody lb in legislativeBodies)
            {
                if (!string.IsNullOrEmpty(lb.Name) || !string.IsNullOrEmpty(lb.NameInGenetive))
                {
                    // A length above 1 means a body was already added after the opening "(", so a
                    // separator is needed.
                    if (lbPattern.Length > 1)
                    {
                        lbPattern.Append("|");
                    }

                    lbPattern.Append(@"(");
                    if (!string.IsNullOrEmpty(lb.Name))
                    {
                        // The pipe is written only when a genitive alternative follows it.
                        lbPattern.AppendFormat(string.IsNullOrEmpty(lb.NameInGenetive) ? "({0})" : "({0})|", lb.Name);
                    }

                    if (!string.IsNullOrEmpty(lb.NameInGenetive))
                    {
                        lbPattern.AppendFormat("({0})", lb.NameInGenetive);
                    }

                    lbPattern.Append(@")");
                }
            }

            // Closes the outer group opened at the start, so all bodies form one group.
            lbPattern.Append(@")");
            return lbPattern.ToString();
        }

        #endregion
    }
}
