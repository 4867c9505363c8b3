/*
 * Builds regex fragments that locate and split the heading of a Polish legal act: its type word in
 * several grammatical cases, the issuing body, its number, its date and its title. It also holds
 * phrases that mark a title as changing or changed. All act-type fragments capture into
 * LEGAL_ACT_TYPE. They are combined with the body, number and date fragments from
 * LegalActInfoPatterns into variants that place those pieces in different orders.
 * FullLegalActInfoPattern and FullLegalActInfoWithoutYearPattern wrap several variants in one
 * LEGAL_ACT_INFO group. Each getter rebuilds its string on every access.
 */
using System.Text;

namespace Solmeren.Recognition.Shared.Patterns
{
    public static class BasePatterns
    {
        public static string LegalActTypePattern
        {
            get
            {
                // The case variants below list the same six act types in the same order. An act
                // type added here must also be added to each of them to be found in every case.
                return new StringBuilder("(?<")
                    .Append(RegexGroups.LEGAL_ACT_TYPE)
                    .Append(">")
                    .Append("(")
                    .Append("uchwa[lł]a(\\s+budżetowa)?").Append("|")
                    .Append("zarz[aą]dzenie").Append("|")
                    .Append("rozporz[aą]dzenie").Append("|")
                    .Append("statut").Append("|")
                    .Append("obwieszczenie").Append("|")
                    .Append("ustawa)")
                    .Append("{1})")
                    .ToString();
            }
        }
        public static string LegalActTypeAccusativePattern
        {
            get
            {
                return new StringBuilder("(?<")
                    .Append(RegexGroups.LEGAL_ACT_TYPE)
                    .Append(">")
                    .Append("(")
                    .Append("uchwa[lł][eę](\\s+budżetową)?").Append("|")
                    .Append("zarz[aą]dzenie").Append("|")
                    .Append("rozporz[aą]dzenie").Append("|")
                    .Append("statut").Append("|")
                    .Append("obwieszczenie").Append("|")
                    .Append("ustaw[ęe])")
                    .Append("{1})")
                    .ToString();
            }
        }
        public static string LegalActTypeDativePattern
        {
            get
            {
                return new StringBuilder("(?<")
                    .Append(RegexGroups.LEGAL_ACT_TYPE)
                    .Append(">")
                    .Append("(")
                    .Append("uchwa[lł]ą(\\s+budżetową)?").Append("|")
                    .Append("zarz[aą]dzeniem").Append("|")
                    .Append("rozporz[aą]dzeniem").Append("|")
                    .Append("statutem").Append("|")
                    .Append("obwieszczeniem").Append("|")
                    .Append("ustawą)")
                    .Append("{1})")
                    .ToString();
            }
        }
        public static string LegalActTypeLocativePattern
        {
            get
            {
                return new StringBuilder("(?<")
                    .Append(RegexGroups.LEGAL_ACT_TYPE)
                    .Append(">")
                    .Append("(")
                    .Append("uchwa[lł]e(\\s+budżetowej)?").Append("|")
                    .Append("zarz[aą]dzeniu").Append("|")
                    .Append("rozporz[aą]dzeniu").Append("|")
                    .Append("statucie").Append("|")
                    .Append("obwieszczeniu").Append("|")
                    .Append("ustawie)")
                    .Append("{1})")
                    .ToString();
            }
        }
        public static string LegalActTypeGenitivePattern
        {
            get
            {
                return new StringBuilder("(?<")
                    .Append(RegexGroups.LEGAL_ACT_TYPE)
                    .Append(">")
                    .Append("(")
                    .Append("uchwa[lł]y(\\s+budżetowej)?").Append("|")
                    .Append("zarz[aą]dzenia").Append("|")
                    .Append("rozporz[aą]dzenia").Append("|")
                    .Append("statutu").Append("|")
                    .Append("obwieszczenia").Append("|")
                    .Append("ustawy)")
                    .Append("{1})")
                    .ToString();
            }
        }
        public static string LegalActTypePluralPattern
        {
            get
            {
                return new StringBuilder("(?<")
                    .Append(RegexGroups.LEGAL_ACT_TYPE)
                    .Append(">")
                    .Append("(")
                    .Append("uchwa[lł]y(\\s+budżetowe)?").Append("|")
                    .Append("zarz[aą]dzenia").Append("|")
                    .Append("rozporz[aą]dzenia").Append("|")
                    .Append("statuty").Append("|")
                    .Append("obwieszczenia").Append("|")
                    .Append("ustawy)")
                    .Append("{1})")
                    .ToString();
            }
        }
        public static string DatePattern
        {
            get
            {
                // The first branch takes a run of 8 to 10 digits, dots or hyphens. The second
                // takes a one- or two-digit day, a genitive month name and a four-digit year, with
                // optional spaces between them.
                return new StringBuilder("(?<")
                    .Append(RegexGroups.DATE)
                    .Append(">")
                    .Append("([0-9\\.\\-]{8,10})|([0-9]{1,2}\\s*(stycznia|lutego|marca|kwietnia|maja|czerwca|lipca|sierpnia|września|października|listopada|grudnia)\\s*[0-9]{4})")
                    .Append(")")
                    .ToString();
            }
        }

        /// <summary>
        /// Body-then-number joins need whitespace between the parts, while the number-then-body
        /// joins below allow none.
        /// </summary>
        public static string LegislativeBodyWithNumber =>
            new StringBuilder(LegalActInfoPatterns.legislativeBodyInGenetive).Append("\\s+")
                .Append(LegalActInfoPatterns.documentNumberOnly).ToString();

        public static string LegislativeBodyWithDate
        {
            get
            {
                return new StringBuilder(LegalActInfoPatterns.legislativeBodyInGenetive).Append("\\s+")
                    .Append(LegalActInfoPatterns.dataAktu).ToString();
            }
        }
        public static string NumberWithLegislativeBody
        {
            get
            {
                return new StringBuilder(LegalActInfoPatterns.documentNumberOnly).Append("\\s*")
                    .Append(LegalActInfoPatterns.legislativeBodyInGenetive).ToString();
            }
        }
        
        public static string NumberOneCharWithLegislativeBody
        {
            get
            {
                return new StringBuilder(LegalActInfoPatterns.documentNumberOnlyOneChar).Append("\\s*")
                    .Append(LegalActInfoPatterns.legislativeBodyInGenetive).ToString();
            }
        }
        public static string NumberOptionalWithLegislativeBody =>
            new StringBuilder(LegalActInfoPatterns.documentNumberOptionalOnly).Append("\\s*")
                .Append(LegalActInfoPatterns.legislativeBodyInGenetive).ToString();

        public static string DateBetweenLegislativeBodyAndNumber
        {
            get
            {
                // 'z', 'z dnia' or 'dnia' introduces the date. After it, 'r', 'r.', 'r .' or
                // 'roku' is required, then whitespace before the number.
                return new StringBuilder(LegalActInfoPatterns.legislativeBodyInGenetive)
                    .Append("\\s+(z\\s+(dnia\\s+)?|dnia\\s+)")
                    .Append(DatePattern)
                    .Append("\\s*r((\\s)?\\.|oku)?\\s+")
                    .Append(LegalActInfoPatterns.documentNumberOnly)
                    .ToString();
            }
        }
        public static string DateBetweenLegislativeBodyAndNumberOptional
        {
            get
            {
                return new StringBuilder(LegalActInfoPatterns.legislativeBodyInGenetive)
                    .Append("\\s+(z\\s+(dnia\\s+)?|dnia\\s+)")
                    .Append(DatePattern)
                    .Append("\\s*r((\\s)?\\.|oku)?\\s+")
                    .Append(LegalActInfoPatterns.documentNumberOptionalOnly)
                    .ToString();
            }
        }

        public static string DateBetweenNumberAndLegislativeBody
        {
            get
            {
                return new StringBuilder(LegalActInfoPatterns.documentNumberOptionalOnly)
                    .Append("\\s+(z\\s+(dnia\\s+)?|dnia\\s+)")
                    .Append(DatePattern)
                    .Append("\\s*r((\\s)?\\.|oku)?\\s+")
                    .Append(LegalActInfoPatterns.legislativeBodyInGenetive)
                    .ToString();
            }
        }

        public static string NumberWithDate
        {
            get
            {
                // The optional trailing comma is consumed here, so a following title can start
                // after ', '.
                return new StringBuilder(LegalActInfoPatterns.documentNumberOnly)
                    .Append("\\s+(z\\s+(dnia\\s+)?|dnia\\s+)")
                    .Append(DatePattern)
                    .Append("\\s*r((\\s)?\\.|oku)?(\\s*,)?")
                    .ToString();
            }
        }

        public static string LegalActTitle =>
            new StringBuilder("(„|,,|\")?")
                .Append("(?<").Append(RegexGroups.TITLE).Append(">")
                .Append("((w\\s+)?(spra(-\\s+)?wie|przedmiocie)[:]?|zmieniaj[aą]c(e(j|go)?|a|ą|ym)|o\\s+zmianie|")
                .Append(RegulationPatterns.pauza)
                .Append("|stwierdzając(y(m)?|ego|a)\\s+nieważność)")
                .Append("\\s+.*?)")
                .ToString();

        /// <summary>
        /// Three LEGAL_ACT_TYPE groups sit side by side, which .NET allows. The group reports
        /// whichever alternative matched.
        /// </summary>
        public static string LegalActInfoTypePattern =>
            new StringBuilder("(").Append(LegalActTypePattern).Append("|").Append(LegalActTypeAccusativePattern).Append("|")
                .Append(LegalActTypePluralPattern).Append(")").ToString();

        public static string LegalActInfoTypeWithLocativePattern =>
            new StringBuilder("(").Append(LegalActTypePattern).Append("|").Append(LegalActTypeAccusativePattern).Append("|")
                .Append(LegalActTypePluralPattern).Append("|")
                .Append(LegalActTypeLocativePattern).Append("|")
                .Append(LegalActTypeDativePattern).Append(")").ToString();

        public static string LegalActInfoTypeAdoptedByResolutionPattern
        {
            get
            {
                // Here LEGAL_ACT_TYPE holds the whole span from 'statucie' or 'regulaminie' lazily
                // up to the first 'przyjętym uchwałą', not a single type word.
                return new StringBuilder("(?<")
                    .Append(RegexGroups.LEGAL_ACT_TYPE)
                    .Append(">")
                    .Append("(statucie|regulaminie).+?przyjętym\\s+uchwałą")
                    .Append(")")
                    .ToString();
            }
        }

        public static string NumberWithLegislativeBodyAndDatePattern
        {
            get
            {
                // Unlike the other date joins, this one also accepts 'dniem' besides 'dnia' before
                // the date.
                return new StringBuilder("(")
                    .Append(NumberWithLegislativeBody)
                    .Append("\\s+(z\\s+(dni(a|em)\\s+)?|dnia\\s+)")
                    .Append(DatePattern)
                    .Append("\\s*r((\\s)?\\.|oku)?(\\s*,)?")
                    .Append(")")
                    .ToString();
            }
        }

        public static string NumberWithLegislativeBodyAndDateWithoutYearPattern
        {
            get
            {
                // Drops the year marker and comma tail after the date, so a heading whose date is
                // not followed by 'r' or 'roku' can still match.
                return new StringBuilder("(")
                    .Append(NumberWithLegislativeBody)
                    .Append("\\s+(z\\s+(dni(a|em)\\s+)?|dnia\\s+)")
                    .Append(DatePattern)
                    .Append(")")
                    .ToString();
            }
        }

        public static string NumberOneCharWithLegislativeBodyAndDatePattern => new StringBuilder("(")
            .Append(NumberOneCharWithLegislativeBody)
            .Append("\\s+(z\\s+(dnia\\s+)?|dnia\\s+)")
            .Append(DatePattern)
            .Append("\\s*r((\\s)?\\.|oku)?(\\s*,)?")
            .Append(")")
            .ToString();

        public static string NumberOptionalWithLegislativeBodyAndDatePattern => new StringBuilder("(")
            .Append(NumberOptionalWithLegislativeBody)
            .Append("\\s+(z\\s+(dnia\\s+)?|dnia\\s+)")
            .Append(DatePattern)
            .Append("\\s*r((\\s)?\\.|oku)?(\\s*,)?")
            .Append(")")
            .ToString();

        public static string LegislativeBodyWithNumberAndDatePattern =>
            new StringBuilder("((").Append(LegislativeBodyWithNumber).Append("\\s+(z\\s+(dnia\\s+)?|dnia\\s+)")
                .Append(DatePattern)
                .Append("\\s*r((\\s)?\\.|oku)?(\\s*,)?")
                .Append(")|")
                .Append(LegislativeBodyWithNumber)
                .Append(")")
                .ToString();

        public static string FullLegalActInfoWithOptionalTypePattern =>
            new StringBuilder("(").Append(LegalActInfoTypePattern)
                .Append("\\s+)?(")
                .Append(NumberWithLegislativeBodyAndDatePattern).Append("|")
                .Append(NumberWithDate)
                .Append(")")
                .Append("\\s*(")
                .Append(LegalActTitle)
                .Append("$)?")
                .ToString();

        public static string FullLegalActInfoWithOptionalTypeWithoutYearPattern =>
            new StringBuilder("(").Append(LegalActInfoTypePattern)
                .Append("\\s+)?(")
                .Append(NumberWithLegislativeBodyAndDateWithoutYearPattern).Append("|")
                .Append(NumberWithDate)
                .Append(")")
                .Append("\\s*(")
                .Append(LegalActTitle)
                .Append("$)?")
                .ToString();

        public static string FullLegalActInfoWithOptionalTypeWithLocativePattern =>
            new StringBuilder("(").Append(LegalActInfoTypeWithLocativePattern)
                .Append("\\s+)?(")
                .Append(NumberWithLegislativeBodyAndDatePattern).Append("|")
                .Append(NumberWithDate)
                .Append(")")
                .Append("\\s*(")
                .Append(LegalActTitle)
                .Append("$)?")
                .ToString();

        public static string FullLegalActInfoAdoptedByResolutionPattern =>
            new StringBuilder("(").Append(LegalActInfoTypeAdoptedByResolutionPattern)
                .Append("\\s+)?(")
                .Append(NumberWithLegislativeBodyAndDatePattern).Append("|")
                .Append(NumberWithDate)
                .Append(")")
                .Append("\\s*(")
                .Append(LegalActTitle)
                .Append("$)?")
                .ToString();

        public static string FullLegalActInfoWithOptionalTypeWithLocativeOneCharNumberPattern =>
            new StringBuilder("(").Append(LegalActInfoTypeWithLocativePattern)
                .Append("\\s+)?")
                .Append(NumberOneCharWithLegislativeBodyAndDatePattern)
                .Append("\\s*(")
                .Append(LegalActTitle)
                .Append("$)?")
                .ToString();

        public static string FullLegalActInfoWithTypePattern =>
            new StringBuilder("(").Append(LegalActInfoTypePattern)
                .Append("\\s+(")
                .Append(DateBetweenLegislativeBodyAndNumber).Append("|")
                .Append(LegislativeBodyWithNumberAndDatePattern)
                .Append(")")
                .Append("\\s*(")
                .Append(LegalActTitle)
                .Append("$)?)")
                .ToString();

        public static string FullLegalActInfoWithLocativeTypePattern =>
            new StringBuilder("(").Append(LegalActInfoTypeWithLocativePattern)
                .Append("\\s+(")
                .Append(DateBetweenLegislativeBodyAndNumber)
                .Append("|")
                .Append(LegislativeBodyWithNumberAndDatePattern)
                .Append(")")
                .Append("\\s*(")
                .Append(LegalActTitle)
                .Append("$)?)")
                .ToString();

        public static string FullLegalActInfoWithGenitiveTypePattern =>
            new StringBuilder("(").Append(LegalActTypeGenitivePattern)
                .Append("\\s+(")
                .Append(DateBetweenLegislativeBodyAndNumber).Append("|")
                .Append(NumberWithLegislativeBodyAndDatePattern).Append("|")
                .Append(LegislativeBodyWithNumberAndDatePattern)
                .Append(")")
                .Append("\\s*(")
                .Append(LegalActTitle)
                .Append("$)?)")
                .ToString();

        public static string FullLegalActInfoPattern
        {
            get
            {
                // The typed heading is tried first, then the optional-type form with a number,
                // then the typed form without a number. The first that succeeds at a position is
                // reported.
                return new StringBuilder("(?<")
                    .Append(RegexGroups.LEGAL_ACT_INFO)
                    .Append(">")
                    .Append("(")
                    .Append(FullLegalActInfoWithTypePattern).Append("|")
                    .Append(FullLegalActInfoWithOptionalTypePattern).Append("|")
                    .Append(FullLegalActInfoWithoutNumberPattern)
                    .Append("))")
                    .ToString();
            }
        }

        public static string FullLegalActInfoWithoutYearPattern
        {
            // Only the middle branch differs: it does not need the year marker after the date.
            get => new StringBuilder("(?<")
                .Append(RegexGroups.LEGAL_ACT_INFO)
                .Append(">")
                .Append("(")
                .Append(FullLegalActInfoWithTypePattern).Append("|")
                .Append(FullLegalActInfoWithOptionalTypeWithoutYearPattern).Append("|")
                .Append(FullLegalActInfoWithoutNumberPattern)
                .Append("))")
                .ToString();
        }

        /// <summary>
        /// No number appears here, and the title is required and must reach the end of input.
        /// </summary>
        public static string FullLegalActInfoWithoutNumberPattern => new StringBuilder(LegalActInfoTypePattern).Append("\\s+")
            .Append(LegislativeBodyWithDate).Append("\\s*")
            .Append(LegalActTitle)
            .Append("$")
            .ToString();

        public static string FullLegalActInfoWithLocativeTypeWithoutNumberPattern => new StringBuilder(LegalActInfoTypeWithLocativePattern).Append("\\s+")
            .Append(LegislativeBodyWithDate).Append("\\s*")
            .Append(LegalActTitle)
            .Append("$")
            .ToString();

        public static string FullLawInfo
        {
            // The type is one of three forms of 'ustawa', followed by the act date from
            // LegalActInfoPatterns.dataAktu. TITLE then takes everything to the end.
            get => new StringBuilder("(?<")
                .Append(RegexGroups.LEGAL_ACT_TYPE)
                .Append(">(")
                .Append("ustawa|ustawie|ustawy")
                .Append("){1})").Append("\\s+")
                .Append(LegalActInfoPatterns.dataAktu).Append("\\s*(?<")
                .Append(RegexGroups.TITLE)
                .Append(">.+$)").ToString();
        }

        /// <summary>
        /// Matches a comma, or a number followed by ' i ', such as '12 i ' in '12 i 13'.
        /// </summary>
        public static string MultiRegulationsPattern => @"(,|[0-9]+\s+i\s+)";
        /// <summary>
        /// Every branch is followed by '\s*$', so it matches only a trailing stretch that runs to
        /// the end of input. Examples are 'zmieniająca uchwałę' or 'w sprawie zmiany ...' closing a
        /// title.
        /// </summary>
        public static string ChangingActTitleToIgnorePattern
        {
            get
            {
                //example: zmieniająca uchwałę
                string changingText =
                    "((zmieniając(e(j|go)|a)\\s*(uchwałę|rozporządzenie|zarządzenie|statut)?|w\\s+(sprawie|przedmiocie)(:)?\\s+(z(a)?miany|zmian\\s+w\\s+|stwierdzenia\\s+(częściowej\\s+|w\\s+części\\s+)?nieważności|ze\\s+skarg|uchylenia|sprostowania).*?|stwierdzając(ego|ym)\\s+nieważność.*?|na\\s+mocy.*?|skargi.+?na\\s*)\\s*$)";
                return changingText;
            }
        }
        /// <summary>
        /// Has no end anchor, so the phrase is found anywhere, e.g. 'zmienioną uchwałą' or 'ze
        /// zmianą wynikającą z uchwały'.
        /// </summary>
        public static string ChangedActTitleToIgnorePattern
        {
            get
            {
                string changingText =
                    "((zmienion(e(j|go)|ą|a)\\s*(uchwałą|zarządzeniem|rozporządzeniem)?|zmienion[a|e]\\s+przez\\s*(uchwałę|zarządzenie|rozporządzenie)?)\\s*|zmienionym\\s+(uchwałami|zarządzeniami|rozporządzeniami)|ze\\s+zmianą\\s+wynikającą\\s+z\\s*(uchwały|zarządzenia|rozporządzenia)?)";
                return changingText;
            }
        }
        /// <summary>
        /// Detects where the change list starts after a title: a unit reference leading to
        /// 'otrzymuje brzmienie' or a colon, 'wprowadza się'/'zmienia się', 'w ten sposób, że',
        /// 'dokonuje się zmian', or 'dodaje się ... w brzmieniu'. The lookbehind ignores a colon
        /// right after 'zwany dalej' or 'w części'. The first branch's greedy '.+' backtracks from
        /// the far end, so it stops at the last qualifying phrase, not the first.
        /// </summary>
        public static string ChengedRegulationsAfterTitlePattern
        {
            get
            {
                string changingText = "(" +
                                      "((\\s+w)?\\s+(art(.|\\s+)|(§|par(\\.)?)(\\s+)|załącznik).+(otrzymuje\\sbrzmienie|(?<!(zwany\\s+dalej|w\\s+części)):))" +
                                  "|" +
                                  @"((\s*w\s*załączniku.+?)?((wprowadza|zmienia)\ssi[ęe]|wprowadzić\s+(następujące\s+)?zmian[yę]))" +
                                  "|" +
                                  "(otrzymuj[eą]\\sbrzmienie)" +
                                  "|" +
                                  "(w\\s+ten\\s+spos[oó]b(,)?\\s+(że|iż))" +
                                  "|" +
                                  "dokonuje\\s+się\\s+(następując(ych|ej)\\s+)?zmian(y)?" +
                                  "|" +
                                  "((\\s+w\\s+(art(.|\\s+)|(§|par(\\.)?)(\\s+)|załączniku).+?)?po\\s+.+?)?dodaje\\s+się\\s+.+?w\\s+brzmieniu" +
                                  ")";
                return changingText;
            }
        }
    }
}
