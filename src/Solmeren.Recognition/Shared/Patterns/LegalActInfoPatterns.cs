/*
 * Supplies regular-expression source strings for reading headings of Polish legal acts and
 * judgments: the issuing body in several grammatical cases, the document number, the date, the
 * title, the act type and a journal header. Word properties return single fragments, and larger
 * properties concatenate them; for instance legalBasisInfo uses
 * legislativeBodyInGenetiveBeforeNumber, which joins legislativeBodyInGenetive with documentNumber
 * and through it documentNumberOnly. Matches expose named groups such as LEGISLATIVE_BODY,
 * DOCUMENT_NUMBER, DATE, TITLE and LEGAL_ACT_TYPE. Most patterns are lowercase with no inline case
 * option, so capitalized input matches only if it is lowercased first or matched with an
 * ignore-case option.
 */
using System.Text;

namespace Solmeren.Recognition.Shared.Patterns
{
    public static class LegalActInfoPatterns
    {
        public static string legalBasisInfo
        {
            get
            {
                StringBuilder legalBasisBuilder = new StringBuilder();
                // The two alternatives give the order body-then-number or number-then-body, and
                // each defines LEGISLATIVE_BODY and DOCUMENT_NUMBER; .NET accepts repeated group
                // names and fills them from whichever alternative matched. After the date, TITLE
                // takes the rest of the input up to $. Example: "rady gminy nr xii/45/19 z dnia 5
                // marca 2019 r. w sprawie budżetu" gives LEGISLATIVE_BODY "rady gminy",
                // DOCUMENT_NUMBER "xii/45/19", DATE "5 marca 2019" and TITLE " w sprawie budżetu",
                // leading space included.
                legalBasisBuilder.Append("(")
                    .Append(legislativeBodyInGenetiveBeforeNumber).Append("|")
                    .Append(legislativeBodyInGenetiveAfterNumber).Append("){1}")
                    .Append("\\s*")
                    .Append(dataAktu)
                    .Append("(?<TITLE>.*$)");
                return legalBasisBuilder.ToString();
            }
        }

        public static string legalBasisInfoWithoutDate
        {
            get
            {
                StringBuilder legalBasisBuilder = new StringBuilder();
                // There is no date here, so in the body-then-number order TITLE must begin with "w
                // sprawie" right after the number and optional whitespace. Any other text in that
                // gap stops the first alternative, and only the number-then-body order can then
                // absorb it into the body's lazy tail.
                legalBasisBuilder.Append("(")
                    .Append(legislativeBodyInGenetiveBeforeNumber).Append("|")
                    .Append(legislativeBodyInGenetiveAfterNumber).Append("){1}")
                    .Append("\\s*")
                    .Append("(?<TITLE>w\\s+sprawie.*$)");
                return legalBasisBuilder.ToString();
            }
        }

        public static string legalBasisInfoWithoutNumber
        {
            get
            {
                StringBuilder legalBasisBuilder = new StringBuilder();
                // With no number part, the body keyword's lazy .+? grows one character at a time
                // until dataAktu can match. In "ministra zdrowia z dnia 1 lipca 2020 r. w sprawie
                // …" the "z" of "zdrowia" does not end the body, because dataAktu needs a digit or
                // "dn" after its "z". The body therefore becomes "ministra zdrowia".
                legalBasisBuilder.Append(legislativeBodyInGenetive)
                    .Append("{1}")
                    .Append("\\s*")
                    .Append(dataAktu)
                    .Append("(?<TITLE>.*$)");
                return legalBasisBuilder.ToString();
            }
        }


        public static string legislativeBodyInGenetiveBeforeNumber
        {
            get
            {
                StringBuilder legislativeBodyAndNumber = new StringBuilder();
                // The body comes first, and its lazy tail stops at the first place where
                // documentNumber can match, including its optional leading "zarządzeniem".
                legislativeBodyAndNumber.Append(legislativeBodyInGenetive).Append(documentNumber);
                return legislativeBodyAndNumber.ToString();
            }
        }

        public static string legislativeBodyInGenetiveBeforeNumberOptional
        {
            get
            {
                StringBuilder legislativeBodyAndOptionalNumber = new StringBuilder();
                // Because the whole documentNumber is optional, the body's lazy tail has nothing
                // it must reach. The group first tries the number right after the keyword plus one
                // character, then skips it. If nothing follows in the enclosing pattern, "rady
                // gminy nr 5/19" yields body "rady " and no number.
                legislativeBodyAndOptionalNumber.Append(legislativeBodyInGenetive).Append("(").Append(documentNumber).Append(")?");
                return legislativeBodyAndOptionalNumber.ToString();
            }
        }


        public static string legislativeBodyInGenetiveBeforeDate
        {
            get
            {
                StringBuilder legislativeBodyAndDate = new StringBuilder();
                // No whitespace pattern stands between body and date; the body's lazy tail absorbs
                // any spaces before the literal "z" with which dataAktu begins.
                legislativeBodyAndDate.Append(legislativeBodyInGenetive).Append(dataAktu);
                return legislativeBodyAndDate.ToString();
            }
        }

        public static string legislativeBodyInGenetiveAfterNumber
        {
            get
            {
                StringBuilder legislativeBodyAndNumber = new StringBuilder();
                // The number comes first, and documentNumber ends with \s*, so the body keyword
                // may follow after any whitespace. Example: in "nr 12/2019 zarządu …",
                // DOCUMENT_NUMBER is "12/2019" and the body starts at "zarządu".
                legislativeBodyAndNumber.Append(documentNumber).Append(legislativeBodyInGenetive);
                return legislativeBodyAndNumber.ToString();
            }
        }

        public static string legislativeBodyInGenetiveAfterNumberOptional
        {
            get
            {
                StringBuilder legislativeBodyAndOptionalNumber = new StringBuilder();
                // documentNumberOptionalOnly does not require "nr" or "o numerze". Any run of two
                // or more of its characters before the keyword, including an ordinary lowercase
                // word, can therefore be captured as DOCUMENT_NUMBER.
                legislativeBodyAndOptionalNumber.Append(documentNumberOptionalOnly).Append("\\s*").Append(legislativeBodyInGenetive);
                return legislativeBodyAndOptionalNumber.ToString();
            }
        }

        public static string legislativeBodyInGenetive
        {
            get
            {
                StringBuilder legislativeBody = new StringBuilder();
                // The body is one listed keyword followed by .+?, at least one more character. The
                // captured name always runs past the keyword, and where it ends is set by whatever
                // pattern is appended after it; with nothing appended, a match is the keyword plus
                // a single character. Each keyword property accepts whitespace between its
                // letters.
                legislativeBody.Append("(?<")
                    .Append("LEGISLATIVE_BODY")
                    .Append(">(")
                    .Append(zgromadzeniaZwiazku).Append("|")
                    .Append(zarzadu).Append("|")
                    .Append(przewodniczacego).Append("|")
                    .Append(prezesa).Append("|")
                    .Append(rady).Append("|")
                    .Append(ministra).Append("|")
                    .Append(ministrow).Append("|")
                    .Append(mosznil).Append("|")
                    .Append(naczelnego).Append("|")
                    .Append(dyrektora).Append("|")
                    .Append(nadlesniczego).Append("|")
                    .Append(dglp).Append("|")
                    .Append(starosty).Append("|")
                    .Append(prezydenta).Append("|")
                    .Append(wojewody).Append("|")
                    .Append(burmistrza).Append("|")
                    .Append(wojta).Append("|")
                    .Append(marszalka).Append("|")
                    .Append(komisji).Append("|")
                    .Append(sejmu).Append("|")
                    .Append(senatu).Append("|")
                    .Append(parlamentu).Append("|")
                    .Append(sejmiku).Append("|")
                    .Append(gminy).Append("|")
                    .Append(kolegium).Append("|")
                    .Append(krajowegoZjazdu).Append("|")
                    .Append(skladuOrzekajacego)
                    .Append(").+?)");
                return legislativeBody.ToString();
            }
        }

        public static string legislativeBodyInAccusative
        {
            get
            {
                StringBuilder legislativeBody = new StringBuilder();
                // The accusative keywords are written inline rather than taken from the word
                // properties, so unlike legislativeBodyInGenetive they accept no whitespace inside
                // a word. The same lazy tail makes the captured name end where the enclosing
                // pattern continues.
                legislativeBody.Append("(?<")
                    .Append("LEGISLATIVE_BODY")
                    .Append(@">(zgromadzenie\s+((międzygminne\s+)?związku|.+?metropolii)|zarz[aą]d|przewodnicz[aą]cego|prezesa|(krajowej\s+)?radę|ministra|mo[śs]znil|naczelnego|dyrektora|nadle[śs]niczego|dglp|starostę|prezydenta|wojewodę|burmistrza|w[oó]jta|marsza[lł]ka|(pa[ńn]stwową\s)?komisję|sejm|senat|parlament\s(europejski|ue)|sejmiku|gminę|kolegium).+?)");
                return legislativeBody.ToString();
            }
        }

        public static string legislativeBodyInGenetiveIgnoreDate
        {
            get
            {
                StringBuilder legislativeBody = new StringBuilder();
                // Genitive keywords are written inline, followed by a negative lookahead. The
                // match fails if "z", whitespace and "dnia" appear anywhere later, within the same
                // line unless the Singleline option is set. Example: "rady gminy w sprawie
                // budżetu" matches, while "rady gminy z dnia 5 marca 2019 r." does not; "z dn. 5
                // marca" is not caught by the lookahead.
                legislativeBody.Append("(?<")
                    .Append("LEGISLATIVE_BODY")
                    .Append(@">(zgromadzenia\s+((międzygminnego\s+)?związku|.+?metropolii)|zarz[aą]du|przewodnicz[aą]cego|prezesa|(krajowej\s+)?rady|ministra|mo[śs]znil|naczelnego|dyrektora|nadle[śs]niczego|dglp|starosty|prezydenta|wojewody|burmistrza|w[oó]jta|marsza[lł]ka|(pa[ńn]stwowej\s)?komisji|sejmu|senatu|parlamentu\s(europejskiego|ue)|sejmiku|gminy|kolegium)(?!.+?z\s+dnia).+?)");
                return legislativeBody.ToString();
            }
        }


        public static string JudgmentLegislativeBodyGenitivePattern
        {
            get
            {
                StringBuilder legislativeBody = new StringBuilder();
                // Court bodies are "naczelnego" or "wojewódzkiego", then "sądu" or "sadu" with
                // optional whitespace around it, then an optional court type, then the usual lazy
                // tail of at least one character. Where that tail ends depends on the pattern
                // appended after this one.
                legislativeBody.Append("(?<")
                    .Append("LEGISLATIVE_BODY")
                    .Append(@">(naczelnego|wojewódzkiego)\s*s[ąa]du\s*(administracyjnego|rejonowego|najwyższego|okręgowego|apelacyjnego)?.+?)");
                return legislativeBody.ToString();
            }
        }

        public static string legislativeBody
        {
            get
            {
                StringBuilder legislativeBody = new StringBuilder();
                // Nominative keywords need at least one whitespace character before the lazy tail.
                // A keyword glued to the next letters, as in "ministerstwo", is therefore not
                // matched as "minister".
                legislativeBody.Append("(?<")
                    .Append("LEGISLATIVE_BODY")
                    .Append(@">(zgromadzenie\s+((międzygminnego\s+)?związku|.+?metropolii)|zarz[aą]d|przewodnicz[aą]cy|prezes|(krajowa\s+)?rada|minister|naczelny|dyrektor|nadle[śs]niczy|starosta|prezydent|wojewoda|burmistrz|w[oó]jt|marsza[łl]ek|(pa[nń]stwowa\s)?komisja|sejm|senat|parlament\s(europejski|ue)|sejmiku|gmina|kolegium|wojewoda)\s+.+?)");
                return legislativeBody.ToString();
            }
        }

        public static string documentNumber
        {
            get
            {
                StringBuilder documentNumberBuilder = new StringBuilder();
                // An optional "zarządzeniem" may stand before the number marker. The trailing \s*
                // consumes spaces after the number, so an appended pattern starts at the next
                // word.
                documentNumberBuilder.Append(@"(\s*zarz[aą]dzeniem\s*)?\s*").Append(documentNumberOnly).Append(@"\s*");
                return documentNumberBuilder.ToString();
            }
        }

        public static string documentNumberOnly
        {
            get
            {
                StringBuilder number = new StringBuilder();
                // The number needs a marker ("nr", "n r", "nr." or "o numerze") and at least one
                // whitespace character. DOCUMENT_NUMBER is two or more units: a class character, a
                // space before "/" or a digit, or digits in parentheses. Uppercase letters and ą,
                // ę, ó, ń end it. Example: "nr 12/2019 r." gives "12/2019", and " r." goes to the
                // suffix. "nr 12/2019." keeps the dot in the number, and "nr 5" alone has one unit
                // and fails.
                number.Append(@"((n\s*r[\.]?|o\s+numerze)\s+(?<")
                    .Append("DOCUMENT_NUMBER")
                    .Append(@">([a-z\/0-9\-\.łćśżź_]|\s\/|\s[0-9]|\([0-9]+\)){2,})(\s*r\.?)?)");
                return number.ToString();
            }
        }


        public static string documentNumberOnlyOneChar
        {
            get
            {
                StringBuilder number = new StringBuilder();
                // This uses the same marker and units as documentNumberOnly, but exactly one unit.
                // Nothing forces the number to end, so "nr 12" matches with DOCUMENT_NUMBER "1"
                // unless the enclosing pattern requires what follows.
                number.Append(@"((n\s*r[\.]?|o\s+numerze)\s+(?<")
                    .Append("DOCUMENT_NUMBER")
                    .Append(@">([a-z\/0-9\-\.łćśżź_]|\s\/|\s[0-9]|\([0-9]+\)){1})(\s*r\.?)?)");
                return number.ToString();
            }
        }


        public static string annuledLegalActNumberOnly
        {
            get
            {
                StringBuilder number = new StringBuilder();
                // The marker, and a "znak" or "znak:" after it, are optional, and one unit is
                // enough, so a lone number character can match. Extra units are an en dash, a
                // space before "." or "i", and a space before RegulationPatterns.pauza. A list
                // like "12 i 13" is captured whole as "1", "2", " i", " 1", "3". The "r" suffix is
                // taken only with its dot.
                number.Append(@"(((n\s*r[\.]?|o\s+numerze)\s+(znak(:)?\s*)?)?(?<")
                    .Append("DOCUMENT_NUMBER")
                    .Append(@">([a-z\/0-9\-\.łćśżź_\–]|\s\/|\s[0-9]|\([0-9]+\)|\s\.|\si|\s")
                    .Append(RegulationPatterns.pauza)
                    .Append(@")+)(\s*r\.)?)");
                return number.ToString();
            }
        }

        public static string documentNumberOptionalOnly
        {
            get
            {
                StringBuilder number = new StringBuilder();
                // The marker is optional, and the class also admits "(" and ")". Any two
                // consecutive class characters, including an ordinary lowercase word, therefore
                // satisfy DOCUMENT_NUMBER. The "r" suffix is taken only with its dot.
                number.Append(@"(((n\s*r[\.]?|o\s+numerze)\s+)?(?<")
                    .Append("DOCUMENT_NUMBER")
                    .Append(@">([a-z\/0-9\-\.\(\)łćśżź_]|\s\/|\s[0-9]|\([0-9]+\)){2,})(\s*r\.)?)");
                return number.ToString();
            }
        }

        /// <summary>
        /// A date follows "z", with optional "dnia" or "dn" plus any one character, so "dn." works.
        /// The first DATE alternative is a one- or two-digit day followed lazily by the first
        /// four-digit run, as in "5 marca 2019", and it can stretch along the line to a later
        /// four-digit number. The second takes short years and Roman months of at most two
        /// uppercase characters, such as "5.03.19" or "5 XI 19".
        /// </summary>
        public static string dataAktu => @"(z\s*(dn(ia|.)\s*)?(?<DATE>(([0-9]{1,2}.*?[0-9]{4})|([0-9]{1,2}[\.\s\-]+[0-9IVX]{1,2}[\.\s\-][0-9]{2,4})))(\s*r(oku)?\s*\.?)?(\s*,)?)";

        /// <summary>
        /// The same DATE alternatives follow "w dniu" or "w dn." instead of "z dnia". Only the
        /// first piece is verbatim; the rest is an ordinary literal whose doubled backslashes
        /// become single ones. Unlike dataAktu, the "r" or "roku" suffix allows no whitespace
        /// before its dot.
        /// </summary>
        public static string dataWDniu => @"(w\s*(dn(iu|.)\s*)?(?<" + "DATE" + ">(([0-9]{1,2}.*?[0-9]{4})|([0-9]{1,2}[\\.\\s\\-]+[0-9IVX]{1,2}[\\.\\s\\-][0-9]{2,4})))(\\s*r(oku)?\\.?)?(\\s*,)?)";
        /// <summary>
        /// These are the DATE alternatives with no leading preposition and "dnia" optional, so a
        /// bare date such as "5 marca 2019 r." matches on its own. The tail is escaped the same way
        /// as in dataWDniu.
        /// </summary>
        public static string dataPodpisania => @"((dn(ia|.)\s*)?(?<" + "DATE" + ">(([0-9]{1,2}.*?[0-9]{4})|([0-9]{1,2}[\\.\\s\\-]+[0-9IVX]{1,2}[\\.\\s\\-][0-9]{2,4})))(\\s*r(oku)?\\.?)?(\\s*,)?)";


        public static string JudgmentSignaturePattern
        {
            get
            {
                StringBuilder signature = new StringBuilder();
                // JUDGMENT_SIGNATURE spans the prefix ("nr", "nr sygn. akt" or "sygn. akt", dots
                // optional) and the number. The nested DOCUMENT_NUMBER is a lazy .+? of at least
                // one character, so its end comes from the pattern appended after this one; on its
                // own it captures a single character.
                signature
                    .Append(@"(?<").Append("JUDGMENT_SIGNATURE").Append(@">(nr(\s+sygn(\.)?\s*akt(\.)?)?|sygn(\.)?\s*akt(\.)?)\s+(?<")
                    .Append("DOCUMENT_NUMBER")
                    .Append(@">.+?))");

                return signature.ToString();
            }
        }

        /// <summary>
        /// Every word property accepts optional whitespace between letters, so a letter-spaced
        /// heading such as "u s t a w a" also yields LEGAL_ACT_TYPE. Multi-word types need real
        /// whitespace between their words.
        /// </summary>
        public static string allLegalActTypesPattern
        {
            get
            {
                StringBuilder legalActTypes = new StringBuilder();
                // Named group LEGAL_ACT_TYPE holds one act-type word, which must be followed by
                // whitespace. Alternatives are tried in order, so a shorter word that is a prefix
                // of a longer one must not come first. "status" comes after "statut", and
                // "zawiadomienie o wszczęciu postępowania" comes before "zawiadomienie".
                legalActTypes.Append("(?<")
                    .Append("LEGAL_ACT_TYPE")
                    .Append(">(")
                    .Append(ustawa).Append("|")
                    .Append(kodeks).Append("|")
                    .Append(uchwala).Append("|")
                    .Append(rozporzadzenie).Append("|")
                    .Append(konwencja).Append("|")
                    .Append(regulamin).Append("|")
                    .Append(zarzadzenie).Append("|")
                    .Append(prawo).Append("|")
                    .Append(karta).Append("|")
                    .Append(statut).Append("|")
                    .Append(konstytucja).Append("|")
                    .Append(komunikat).Append("|")
                    .Append(instrukcja).Append("|")
                    .Append(informacja).Append("|")
                    .Append(decyzja).Append("|")
                    .Append(oswiadczenie).Append("|")
                    .Append(postanowienie).Append("|")
                    .Append(wyrok).Append("|")
                    .Append(porozumienie).Append("|")
                    .Append(ogloszenie).Append("|")
                    .Append(obwieszczenie).Append("|")
                    .Append(aneks).Append("|")
                    .Append(status).Append("|")
                    .Append(sprawozdanie).Append("|")
                    .Append(protokol).Append("|")
                    .Append(umowa).Append("|")
                    .Append(licencja).Append("|")
                    .Append(rozstrzygniecie_nadzorcze).Append("|")
                    .Append(zestawienie).Append("|")
                    .Append(wytyczne).Append("|")
                    .Append(rozkaz).Append("|")
                    .Append(komentarz).Append("|")
                    .Append(interpretacja).Append("|")
                    .Append(opinia).Append("|")
                    .Append(apel).Append("|")
                    .Append(deklaracja).Append("|")
                    .Append(dekret).Append("|")
                    .Append(zawiadomienie_o_wszczeciu_postepowania).Append("|")
                    .Append(zawiadomienie).Append("|")
                    .Append(orzeczenie).Append("|")
                    .Append(okolnik).Append("|")
                    .Append(plan).Append("|")
                    .Append(pismo_okolne).Append("|")
                    .Append(raport).Append("|")
                    .Append(rezolucja).Append("|")
                    .Append(skarga).Append("|")
                    .Append(sprostowanie).Append("|")
                    .Append(stanowisko).Append("|")
                    .Append(traktat).Append("|")
                    .Append(uklad).Append("|")
                    .Append(wykaz).Append("|")
                    .Append(zalecenie).Append("|")
                    .Append(upowaznienie).Append("|")
                    .Append(przewodnik).Append("|")
                    .Append(procedura).Append("|")
                    .Append(wskazanie_nadzorcze).Append("|")
                    .Append(pelnomocnictwo).Append("|")
                    .Append(wniosek).Append("|")
                    .Append(polityka).Append("|")
                    .Append(strategia).Append("|")
                    .Append(metodologia).Append("|")
                    .Append(metodyka).Append("|")
                    .Append(zasady).Append("|")
                    .Append(zalacznik).Append("))\\s+");
                return legalActTypes.ToString();
            }
        }

        /// <summary>
        /// Like the other single-word properties below, this allows any whitespace between letters,
        /// line breaks included; only the lowercase letters and diacritics written here match.
        /// </summary>
        public static string zalacznik
        {
            get
            {
                return @"z\s*a\s*ł\s*ą\s*c\s*z\s*n\s*i\s*k";
            }
        }

        public static string zasady
        {
            get
            {
                return @"z\s*a\s*s\s*a\s*d\s*y";
            }
        }

        public static string metodyka
        {
            get
            {
                return @"m\s*e\s*t\s*o\s*d\s*y\s*k\s*a";
            }
        }

        public static string metodologia
        {
            get
            {
                return @"m\s*e\s*t\s*o\s*d\s*o\s*l\s*o\s*g\s*i\s*a";
            }
        }

        public static string strategia
        {
            get
            {
                return @"s\s*t\s*r\s*a\s*t\s*e\s*g\s*i\s*a";
            }
        }

        public static string polityka
        {
            get
            {
                return @"p\s*o\s*l\s*i\s*t\s*y\s*k\s*a";
            }
        }

        public static string wniosek
        {
            get
            {
                return @"w\s*n\s*i\s*o\s*s\s*e\s*k";
            }
        }

        public static string pelnomocnictwo
        {
            get
            {
                return @"p\s*e\s*ł\s*n\s*o\s*m\s*o\s*c\s*n\s*i\s*c\s*t\s*w\s*o";
            }
        }

        /// <summary>
        /// The words are joined with \s+, so unlike the letters inside each word they must be
        /// separated by at least one whitespace character.
        /// </summary>
        public static string zawiadomienie_o_wszczeciu_postepowania
        {
            get
            {
                return @"z\s*a\s*w\s*i\s*a\s*d\s*o\s*m\s*i\s*e\s*n\s*i\s*e\s+o\s+w\s*s\s*z\s*c\s*z\s*ę\s*c\s*i\s*u\s+p\s*o\s*s\s*t\s*ę\s*p\s*o\s*w\s*a\s*n\s*i\s*a";
            }
        }

        public static string wskazanie_nadzorcze
        {
            get
            {
                return @"w\s*s\s*k\s*a\s*z\s*a\s*n\s*i\s*e\s+n\s*a\s*d\s*z\s*o\s*r\s*c\s*z\s*e";
            }
        }

        public static string procedura
        {
            get
            {
                return @"p\s*r\s*o\s*c\s*e\s*d\s*u\s*r\s*a";
            }
        }

        public static string przewodnik
        {
            get
            {
                return @"p\s*r\s*z\s*e\s*w\s*o\s*d\s*n\s*i\s*k";
            }
        }

        public static string upowaznienie
        {
            get
            {
                return @"u\s*p\s*o\s*w\s*a\s*ż\s*n\s*i\s*e\s*n\s*i\s*e";
            }
        }

        public static string zalecenie
        {
            get
            {
                return @"z\s*a\s*l\s*e\s*c\s*e\s*n\s*i\s*e";
            }
        }

        public static string wykaz
        {
            get
            {
                return @"w\s*y\s*k\s*a\s*z";
            }
        }

        public static string uklad
        {
            get
            {
                return @"u\s*k\s*ł\s*a\s*d";
            }
        }

        public static string traktat
        {
            get
            {
                return @"t\s*r\s*a\s*k\s*t\s*a\s*t";
            }
        }

        public static string stanowisko
        {
            get
            {
                return @"s\s*t\s*a\s*n\s*o\s*w\s*i\s*s\s*k\s*o";
            }
        }

        public static string sprostowanie
        {
            get
            {
                return @"s\s*p\s*r\s*o\s*s\s*t\s*o\s*w\s*a\s*n\s*i\s*e";
            }
        }

        public static string skarga
        {
            get
            {
                return @"s\s*k\s*a\s*r\s*g\s*a";
            }
        }

        public static string rezolucja
        {
            get
            {
                return @"r\s*e\s*z\s*o\s*l\s*u\s*c\s*j\s*a";
            }
        }

        public static string raport
        {
            get
            {
                return @"r\s*a\s*p\s*o\s*r\s*t";
            }
        }

        public static string pismo_okolne
        {
            get
            {
                return @"p\s*i\s*s\s*m\s*o\s+o\s*k\s*ó\s*l\s*n\s*e";
            }
        }

        public static string plan
        {
            get
            {
                return @"p\s*l\s*a\s*n";
            }
        }

        public static string okolnik
        {
            get
            {
                return @"o\s*k\s*ó\s*l\s*n\s*i\s*k";
            }
        }

        public static string orzeczenie
        {
            get
            {
                return @"o\s*r\s*z\s*e\s*c\s*z\s*e\s*n\s*i\s*e";
            }
        }

        public static string zawiadomienie
        {
            get
            {
                return @"z\s*a\s*w\s*i\s*a\s*d\s*o\s*m\s*i\s*e\s*n\s*i\s*e";
            }
        }

        public static string dekret
        {
            get
            {
                return @"d\s*e\s*k\s*r\s*e\s*t";
            }
        }

        public static string deklaracja
        {
            get
            {
                return @"d\s*e\s*k\s*l\s*a\s*r\s*a\s*c\s*j\s*a";
            }
        }

        public static string apel
        {
            get
            {
                return @"a\s*p\s*e\s*l";
            }
        }

        public static string opinia
        {
            get
            {
                return @"o\s*p\s*i\s*n\s*i\s*a";
            }
        }

        public static string interpretacja
        {
            get
            {
                return @"i\s*n\s*t\s*e\s*r\s*p\s*r\s*e\s*t\s*a\s*c\s*j\s*a";
            }
        }

        public static string komentarz
        {
            get
            {
                return @"k\s*o\s*m\s*e\s*n\s*t\s*a\s*r\s*z";
            }
        }

        public static string rozkaz
        {
            get
            {
                return @"r\s*o\s*z\s*k\s*a\s*z";
            }
        }

        public static string wytyczne
        {
            get
            {
                return @"w\s*y\s*t\s*y\s*c\s*z\s*n\s*e";
            }
        }

        public static string zestawienie
        {
            get
            {
                return @"z\s*e\s*s\s*t\s*a\s*w\s*i\s*e\s*n\s*i\s*e";
            }
        }

        public static string rozstrzygniecie_nadzorcze
        {
            get
            {
                // The "ę" position also accepts uppercase "Ę" and plain "e".
                return @"r\s*o\s*z\s*s\s*t\s*r\s*z\s*y\s*g\s*n\s*i\s*(ę|Ę|e)\s*c\s*i\s*e\s+n\s*a\s*d\s*z\s*o\s*r\s*c\s*z\s*e";
            }
        }

        public static string licencja
        {
            get
            {
                return @"l\s*i\s*c\s*e\s*n\s*c\s*j\s*a";
            }
        }

        public static string umowa
        {
            get
            {
                return @"u\s*m\s*o\s*w\s*a";
            }
        }

        public static string protokol
        {
            get
            {
                return @"p\s*r\s*o\s*t\s*o\s*k\s*ó\s*ł";
            }
        }

        public static string sprawozdanie
        {
            get
            {
                return @"s\s*p\s*r\s*a\s*w\s*o\s*z\s*d\s*a\s*n\s*i\s*e";
            }
        }

        public static string status
        {
            get
            {
                return @"s\s*t\s*a\s*t\s*u\s*s";
            }
        }

        public static string aneks
        {
            get
            {
                return @"a\s*n\s*e\s*k\s*s";
            }
        }

        public static string obwieszczenie
        {
            get
            {
                return @"o\s*b\s*w\s*i\s*e\s*s\s*z\s*c\s*z\s*e\s*n\s*i\s*e";
            }
        }

        public static string ogloszenie
        {
            get
            {
                return @"o\s*g\s*ł\s*o\s*s\s*z\s*e\s*n\s*i\s*e";
            }
        }

        public static string porozumienie
        {
            get
            {
                return @"p\s*o\s*r\s*o\s*z\s*u\s*m\s*i\s*e\s*n\s*i\s*e";
            }
        }

        public static string wyrok
        {
            get
            {
                return @"w\s*y\s*r\s*o\s*k";
            }
        }

        public static string postanowienie
        {
            get
            {
                return @"p\s*o\s*s\s*t\s*a\s*n\s*o\s*w\s*i\s*e\s*n\s*i\s*e";
            }
        }

        public static string oswiadczenie
        {
            get
            {
                return @"o\s*ś\s*w\s*i\s*a\s*d\s*c\s*z\s*e\s*n\s*i\s*e";
            }
        }

        public static string decyzja
        {
            get
            {
                return @"d\s*e\s*c\s*y\s*z\s*j\s*a";
            }
        }

        public static string informacja
        {
            get
            {
                return @"i\s*n\s*f\s*o\s*r\s*m\s*a\s*c\s*j\s*a";
            }
        }

        public static string instrukcja
        {
            get
            {
                return @"i\s*n\s*s\s*t\s*r\s*u\s*k\s*c\s*j\s*a";
            }
        }

        public static string komunikat
        {
            get
            {
                return @"k\s*o\s*m\s*u\s*n\s*i\s*k\s*a\s*t";
            }
        }

        public static string konstytucja
        {
            get
            {
                return @"k\s*o\s*n\s*s\s*t\s*y\s*t\s*u\s*c\s*j\s*a";
            }
        }

        public static string statut
        {
            get
            {
                return @"s\s*t\s*a\s*t\s*u\s*t";
            }
        }

        public static string karta
        {
            get
            {
                return @"k\s*a\s*r\s*t\s*a";
            }
        }

        public static string prawo
        {
            get
            {
                return @"p\s*r\s*a\s*w\s*o";
            }
        }

        public static string zarzadzenie
        {
            get
            {
                return @"z\s*a\s*r\s*z\s*ą\s*d\s*z\s*e\s*n\s*i\s*e";
            }
        }

        public static string regulamin
        {
            get
            {
                return @"r\s*e\s*g\s*u\s*l\s*a\s*m\s*i\s*n";
            }
        }

        public static string konwencja
        {
            get
            {
                return @"k\s*o\s*n\s*w\s*e\s*n\s*c\s*j\s*a";
            }
        }

        public static string rozporzadzenie
        {
            get
            {
                // The second "z" is optional, so both "rozporządzenie" and "roporządzenie" match;
                // the "ą" has no plain "a" alternative.
                return @"r\s*o\s*(z\s*)?p\s*o\s*r\s*z\s*ą\s*d\s*z\s*e\s*n\s*i\s*e";
            }
        }

        public static string uchwala
        {
            get
            {
                return @"u\s*c\s*h\s*w\s*a\s*ł\s*a";
            }
        }

        public static string kodeks
        {
            get
            {
                return @"k\s*o\s*d\s*e\s*k\s*s";
            }
        }

        public static string ustawa
        {
            get
            {
                return @"u\s*s\s*t\s*a\s*w\s*a";
            }
        }

        public static string zgromadzeniaZwiazku
        {
            get
            {
                // There are two shapes. One is "zgromadzenia", whitespace, optional
                // "międzygminnego" and "związku". The other is "zgromadzenia", whitespace, then
                // any text taken lazily up to the first "metropolii".
                return @"z\s*g\s*r\s*o\s*m\s*a\s*d\s*z\s*e\s*n\s*i\s*a\s+((m\s*i\s*ę\s*d\s*z\s*y\s*g\s*m\s*i\s*n\s*n\s*e\s*g\s*o\s+)?z\s*w\s*i\s*ą\s*z\s*k\s*u|.+?m\s*e\s*t\s*r\s*o\s*p\s*o\s*l\s*i\s*i)";
            }
        }

        public static string zarzadu
        {
            get
            {
                return @"z\s*a\s*r\s*z\s*ą\s*d\s*u";
            }
        }

        public static string przewodniczacego
        {
            get
            {
                return @"p\s*r\s*z\s*e\s*w\s*o\s*d\s*n\s*i\s*c\s*z\s*[aą]\s*c\s*e\s*g\s*o";
            }
        }

        public static string prezesa
        {
            get
            {
                return @"p\s*r\s*e\s*z\s*e\s*s\s*a";
            }
        }

        public static string rady
        {
            // The optional "krajowej" prefix must be followed by real whitespace, so "krajowej
            // rady" is taken as one keyword and plain "rady" still matches.
            get { return @"(k\s*r\s*a\s*j\s*o\s*w\s*e\s*j\s+)?r\s*a\s*d\s*y"; }
        }

        public static string ministra
        {
            get
            {
                return @"m\s*i\s*n\s*i\s*s\s*t\s*r\s*a";
            }
        }

        public static string ministrow
        {
            get
            {
                return @"m\s*i\s*n\s*i\s*s\s*t\s*r\s*ó\s*w";
            }
        }

        public static string mosznil
        {
            get
            {
                return @"m\s*o\s*[śs]\s*z\s*n\s*i\s*l";
            }
        }

        public static string naczelnego
        {
            get
            {
                return @"n\s*a\s*c\s*z\s*e\s*l\s*n\s*e\s*g\s*o";
            }
        }

        public static string dyrektora
        {
            get
            {
                return @"d\s*y\s*r\s*e\s*k\s*t\s*o\s*r\s*a";
            }
        }

        public static string nadlesniczego
        {
            get
            {
                return @"n\s*a\s*d\s*l\s*e\s*[śs]\s*n\s*i\s*c\s*z\s*e\s*g\s*o";
            }
        }

        public static string dglp
        {
            get
            {
                return @"d\s*g\s*l\s*p";
            }
        }

        public static string starosty
        {
            get
            {
                return @"s\s*t\s*a\s*r\s*o\s*s\s*t\s*y";
            }
        }

        public static string prezydenta
        {
            get
            {
                return @"p\s*r\s*e\s*z\s*y\s*d\s*e\s*n\s*t\s*a";
            }
        }

        public static string wojewody
        {
            get
            {
                return @"w\s*o\s*j\s*e\s*w\s*o\s*d\s*y";
            }
        }

        public static string burmistrza
        {
            get
            {
                return @"b\s*u\s*r\s*m\s*i\s*s\s*t\s*r\s*z\s*a";
            }
        }

        public static string wojta
        {
            get
            {
                return @"w\s*[oó]\s*j\s*t\s*a";
            }
        }

        public static string marszalka
        {
            get
            {
                return @"m\s*a\s*r\s*s\s*z\s*a\s*[lł]\s*k\s*a";
            }
        }

        public static string komisji
        {
            get
            {
                // An optional "państwowej" (with "ń" or "n") must be followed by exactly one
                // whitespace character before "komisji".
                return @"(p\s*a\s*[ńn]\s*s\s*t\s*w\s*o\s*w\s*e\s*j\s)?k\s*o\s*m\s*i\s*s\s*j\s*i";
            }
        }

        public static string sejmu
        {
            get
            {
                return @"s\s*e\s*j\s*m\s*u";
            }
        }

        public static string senatu
        {
            get
            {
                return @"s\s*e\s*n\s*a\s*t\s*u";
            }
        }

        public static string parlamentu
        {
            get
            {
                // Exactly one whitespace character separates "parlamentu" from "europejskiego" or
                // "ue"; a bare "parlamentu" is not a keyword.
                return @"p\s*a\s*r\s*l\s*a\s*m\s*e\s*n\s*t\s*u\s(e\s*u\s*r\s*o\s*p\s*e\s*j\s*s\s*k\s*i\s*e\s*g\s*o|u\s*e)";
            }
        }

        public static string sejmiku
        {
            get
            {
                return @"s\s*e\s*j\s*m\s*i\s*k\s*u";
            }
        }

        public static string gminy
        {
            get
            {
                return @"g\s*m\s*i\s*n\s*y";
            }
        }

        public static string kolegium
        {
            get
            {
                return @"k\s*o\s*l\s*e\s*g\s*i\s*u\s*m";
            }
        }

        public static string krajowegoZjazdu
        {
            get
            {
                // The optional "pierwszego" may be followed by no space at all, while "krajowego"
                // and "zjazdu" need whitespace between them.
                return @"(p\s*i\s*e\s*r\s*w\s*s\s*z\s*e\s*g\s*o\s*)?k\s*r\s*a\s*j\s*o\s*w\s*e\s*g\s*o\s+z\s*j\s*a\s*z\s*d\s*u";
            }
        }

        public static string skladuOrzekajacego
        {
            get
            {
                // This accepts "l" or "ł" and "a" or "ą", and it needs whitespace between the two
                // words.
                return @"s\s*k\s*[lł]\s*a\s*d\s*u\s+o\s*r\s*z\s*e\s*k\s*a\s*j\s*[aą]\s*c\s*e\s*g\s*o";
            }
        }
        public static string archivaljournalHeaderInfo
        {
            get
            {
                // Unlike the other patterns, this one contains capitals ("Dziennik", "Urz", "Woj",
                // "Nr", "Poz"). Before the first en dash it needs \s plus a literal space, and the
                // unescaped dot after "Poz" matches any character. positions is a repeated group:
                // for "Poz. 12,13" its Value is "13" and its Captures are "12," and "13".
                return @"Dziennik\sUrz.*?\sWoj.*?\s.*?\sNr\s.*?\s \–\s(?<year_page_number>\d+)\s–\sPoz.\s(?<positions>\d+,?)+";
            }
        }


    }
}
