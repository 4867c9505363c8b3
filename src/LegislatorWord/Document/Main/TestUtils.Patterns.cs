/*
 * Holds the regular-expression patterns, marker characters and string lists used to recognize
 * lines of Polish-language act text: document-type headings, issuing bodies, dates, legal bases,
 * structural units from parts down to tirets, attachments, amendment wording and quotations. Every
 * member is a static field, and many patterns are built by concatenating shared pieces such as
 * noteSign, noteReferenceNr, notesText, typZNumerem and typZOrganem. Static initializers run in
 * textual order, so each piece must be declared above the fields that use it. Some patterns leave
 * a group open and only become valid regexes once a closing fragment is appended. The string lists
 * group element-type names into overlapping sets.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.DocTree;
using System.Windows.Forms;
using LegislatorWord.Document.Main;
namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Each z_ fragment ends by closing a group it never opens, so .NET rejects it as a pattern
        /// on its own. It fits after an open-ended pattern such as zalacznikZTypemDokumentu:
        /// appending z_ustawa1 gives the tail "(?&lt;TEXT&gt;do\s+.*\s*ustawy.*\s*)$", which puts
        /// the document-type word inside TEXT.
        /// </summary>
        private static string z_ustawa1 = @"\s*ustawy.*\s*)$";
        private static string z_uchwala1 = @"\s*uchwa[lł]y.*\s*)$";
        private static string z_rozstrzygniecieNadzorcze1 = @"\s*rozstrzygni[eę]ci[a]\s*nadzorczego.*\s*)$";
        private static string z_zarzadzenie1 = @"\s*zarz[aą]dzenia.*\s*)$";
        private static string z_rozporzadzenie1 = @"\s*rozporz[aą]dzenia.*\s*)$";
        private static string z_obwieszczenie1 = @"\s*obwieszczenia.*\s*)$";
        private static string z_decyzja1 = @"\s*decyzji.*\s*)$";
        private static string z_porozumienie1 = @"\s*porozumienia.*\s*)$";
        private static string z_postanowienie1 = @"\s*postanowienia.*\s*)$";
        private static string z_aneks1 = @"\s*aneksu.*\s*)$";
        private static string z_komunikat1 = @"\s*komunikatu.*\s*)$";
        private static string z_wyrok1 = @"\s*wyroku.*\s*)$";
        private static string z_ogloszenie1 = @"\s*og[lł]oszenia.*\s*)$";
        private static string z_sprawozdanie1 = @"\s*sprawozdania.*\s*)$";
        private static string z_informacja1 = @"\s*informacji.*\s*)$";
        private static string z_umowa1 = @"\s*umowy.*\s*)$";
        /// <summary>
        /// Any text matched by z_umowaPartnerstwa1 after a given prefix is also matched by
        /// z_umowa1, because ".*" absorbs "partnerstwa". Where both are tried, the narrower one has
        /// to be tested first to tell them apart.
        /// </summary>
        private static string z_umowaPartnerstwa1 = @"\s*umowy\s*partnerstwa.*\s*)$";
        /// <summary>
        /// Several of these words ("aneksu", "wyroku", "komunikatu", "informacji", "umowy",
        /// "sprawozdania") also have dedicated fragments above, so a line containing them matches
        /// both.
        /// </summary>
        private static string z_pozostale1 = @"\s*(regulaminu|statutu|aneksu|wyroku|komunikatu|instrukcji|informacji|umowy|za[sś]wiadczenia|konstytucji|rozkazu|traktatu|sprawozdania|apelu).*\s*)$";
        /// <summary>
        /// noteSign1 is the single character with code point 2, built with ConvertFromUtf32 because
        /// it cannot be typed into a verbatim literal. notesText1 accepts it wherever it accepts a
        /// reference number.
        /// </summary>
        private static string noteSign1 = Char.ConvertFromUtf32(2);
        /// <summary>
        /// A reference number starts with 1–9. "10" matches as "1" then "0", while "0" and "07" do
        /// not.
        /// </summary>
        private static string noteReferenceNr1 = @"[1-9]+[0-9]*";
        /// <summary>
        /// TEXT always takes part in a match, but its whole body is optional, so it captures an
        /// empty string when no markers follow. Markers are "[n]" or "n)", where n is a number or
        /// noteSign1, for example "[3]" or "2)[4]". This line reads noteSign1 and noteReferenceNr1,
        /// so they must stay above it: if either were still null here, C# would concatenate it as
        /// an empty string without any error.
        /// </summary>
        private static string notesText1 = @"(?<TEXT>(((\[(" + noteSign1 + "|" + noteReferenceNr1 + @")\])|((" + noteSign1 + "|" + noteReferenceNr1 + @")\)))+((\[(" + noteSign1 + "|" + noteReferenceNr1 + @")\])*\s*((" + noteSign1 + "|" + noteReferenceNr1 + @")\))*\s*(\[(" + noteSign1 + "|" + noteReferenceNr1 + @")\])*)\s*)?)";
        /// <summary>
        /// Matches a whole attachment heading. For example, "załącznik nr 2a do" gives VALUE2 "nr"
        /// and VALUE "2a", and "załącznik nr 1.2" gives VALUE "1.2". The number, "do" and the notes
        /// are all optional, so a bare "załącznik" also matches.
        /// </summary>
        private static string zalacznik = @"^\s*za[lł][aą]cznik\s*((?<VALUE2>nr)\s*(?<VALUE>[0-9]*[a-zA-Z]*(\.[0-9]+[a-zA-Z]*)?))?\s*(do)?" + notesText1 + @"\s*$";
        /// <summary>
        /// TEXT is left open after "do\s+.*", so a closing fragment such as one of the z_ patterns
        /// must be appended before this compiles.
        /// </summary>
        private static string zalacznikZTypemDokumentu = @"^\s*za[lł][aą]cznik\s*((?<VALUE2>nr)\s*(?<VALUE>[0-9]*[a-zA-Z]*(\.[0-9]+[a-zA-Z]*)?))?\s*" + notesText1 + @"\s*(?<TEXT>do\s+.*";
        /// <summary>
        /// TEXT opens at the start of the line and stays open, so it spans the whole heading,
        /// including "do" and the single word captured as ATTR. Like zalacznikZTypemDokumentu, it
        /// needs an appended fragment that closes the group.
        /// </summary>
        private static string zalacznikZalacznikaZTypemDokumentu = @"^(?<TEXT>\s*za[lł][aą]cznik\s*((?<VALUE2>nr)\s*(?<VALUE>[0-9]*[a-zA-Z]*(\.[0-9]+[a-zA-Z]*)?))?\s*" + notesText1 + @"\s*do\s*(?<ATTR>\w+){1}.*";
        /// <summary>
        /// Has the same prefix as zalacznikZalacznikaZTypemDokumentu but stops before "do", again
        /// leaving TEXT open.
        /// </summary>
        private static string zalacznikZalacznikaZTypemDokumentu2 = @"^(?<TEXT>\s*za[lł][aą]cznik\s*((?<VALUE2>nr)\s*(?<VALUE>[0-9]*[a-zA-Z]*(\.[0-9]+[a-zA-Z]*)?))?\s*" + notesText1 + @"\s*";
        /// <summary>
        /// Covers a "do ..." line on its own and leaves TEXT open, like zalacznikZTypemDokumentu.
        /// </summary>
        private static string zalacznikTypDokumentu = @"^\s*(?<TEXT>do\s+.*";
        /// <summary>
        /// Closed counterpart of zalacznikTypDokumentu that takes the first word after "do" as
        /// ATTR. For example, "do uchwały Nr 5" gives ATTR "uchwały", and TEXT is the whole line
        /// after the leading whitespace.
        /// </summary>
        private static string zalacznikZalacznikaTypDokumentu = @"^\s*(?<TEXT>do\s+(?<ATTR>\w+){1}.*)$";
        /// <summary>
        /// Plural heading followed by "do ..."; TEXT is left open, as in zalacznikZTypemDokumentu.
        /// </summary>
        private static string zalaczniki = @"^\s*za[lł][aą]czniki\s*(?<TEXT>do\s+.*";
        private static string zalacznikiPuste = @"^\s*za[lł][aą]czniki\s*$";
        /// <summary>
        /// VALUE takes the rest of the line when it begins with one of the listed words. ATTR is
        /// filled only for the words inside the ATTR groups, so a line starting "zasady" matches
        /// with ATTR not captured. .NET allows the repeated ATTR name.
        /// </summary>
        private static string tytulParagrafowy = @"^\s*(?<VALUE>((?<ATTR>regulamin|statut|obwieszczenie|ustawa|porozumienie|uchwa[lł]a|zarz[aą]dzenie|rozporz[aą]dzenie)|zasady|komunikat|instrukcja|program|informacja|zakres|((?<ATTR>rozstrzygni[eę]cie)\s*nadzorcze)){1}.*){1}\s*$";
        /// <summary>
        /// Any line that starts with a word character matches. ATTR is the first word, and VALUE
        /// runs from that word to the end of the line, including trailing spaces, because ".*" is
        /// greedy.
        /// </summary>
        private static string tytulZalacznika = @"^\s*(?<VALUE>(?<ATTR>\w+){1}.*)\s*$";
        public static string endTextOnTree = " - wprowadz. do wylicz.";

        /// <summary>
        /// "\x00A0" is U+00A0, the no-break space; in C#, \x reads up to four hex digits.
        /// </summary>
        public static string HARD_SPACE = "\x00A0";
        
        private static char[] semic = ";".ToCharArray();
        private static char[] semic2 = ";".ToCharArray();
        private static char[] hardSpace = " ".ToCharArray();
        /// <summary>
        /// Ordered from czesc down to oddzial. The same names head the jednWyzszegorzedu lists
        /// below.
        /// </summary>
        private static List<string> elementy_wyzszegoRzedu = new List<string>(new string[] {"czesc", "ksiega", "tytul","dzial", "rozdzial","oddzial"});
        /// <summary>
        /// otherStartChars lacks the low opening quote "„" that allStartChars adds, and
        /// otherEndChars also lacks "”".
        /// </summary>
        private static List<string> otherStartChars = new List<string>(new string[] { "”", "“", "\"" });
        private static List<string> otherEndChars = new List<string>(new string[] { "“", "\"" });
        private static List<string> allStartChars = new List<string>(new string[] { "”", "“", "\"", "„"});
        private static string bezZnaku = @"”“”""";
        /// <summary>
        /// These classes describe end punctuation: comma, semicolon and full stop. The names
        /// containing "bezZnakow" and literyTirety_znakiKoncowe are negations, and the punkty and
        /// literyTirety negations also exclude whitespace.
        /// </summary>
        private static string litery_znakiKoncowe_bezZnakow = @"[^,;\.]";
        private static string litery_znakiKoncowe = @"[,;\.]\s*";
        private static string literyTirety_znakiKoncowe = @"[^,;\.\s]";
        private static string punkty_znakiKoncowe_bezZnakow = @"[^,;\.\s]";
        private static string punkty_znakiKoncowe = @"[,;\.]\s*";
        private static string elementyNajwyzsze_znakiKoncowe = @"[^\.]";
        private static string koniecCytowania = @"(?<TEXT>.*)";
        /// <summary>
        /// cytowanie_znak is only the low opening quote. poczatekCytowania_wszystkieZnaki instead
        /// skips a run of any listed quote marks, and the whitespace around them, at the start of a
        /// line.
        /// </summary>
        private static string cytowanie_znak = @"„";
        private static string poczatekCytowania_wszystkieZnaki = @"^\s*[„”“”""]*\s*";
        /// <summary>
        /// noteSign and noteReferenceNr repeat noteSign1 and noteReferenceNr1. They must stay above
        /// notesText for the same initialization-order reason.
        /// </summary>
        private static string noteSign = Char.ConvertFromUtf32(2);
        /// <summary>
        /// Code point 11 is the vertical tab, the same character that "\v" denotes inside the
        /// patterns.
        /// </summary>
        private static string vartcalTabSign = Char.ConvertFromUtf32(11);
        private static string noteReferenceNr = @"[1-9]+[0-9]*";
        /// <summary>
        /// Same structure as notesText1, so a heading followed by no markers leaves TEXT empty.
        /// </summary>
        private static string notesText = @"(?<TEXT>(((\[(" + noteSign + "|" + noteReferenceNr + @")\])|((" + noteSign + "|" + noteReferenceNr + @")\)))+((\[(" + noteSign + "|" + noteReferenceNr + @")\])*\s*((" + noteSign + "|" + noteReferenceNr + @")\))*\s*(\[(" + noteSign + "|" + noteReferenceNr + @")\])*)\s*)?)";
        /// <summary>
        /// Unlike notesText, this group is not optional. It needs at least one vertical tab or
        /// whitespace character first, then takes the rest of the line as TEXT, so it catches a
        /// heading whose title follows on the same line.
        /// </summary>
        private static string notesText_rozdzial_zTytulem = @"(?<TEXT>((" + vartcalTabSign + @"+|\s).*((\[(" + noteSign + "|" + noteReferenceNr + @")\])*\s*((" + noteSign + "|" + noteReferenceNr + @")\))*\s*(\[(" + noteSign + "|" + noteReferenceNr + @")\])*)\s*))";
        /// <summary>
        /// VALUE takes a Roman numeral with an optional lowercase suffix and dot; for example,
        /// "Tytuł IVa." gives VALUE "IVa.". The two alternatives after it share the name TEXT.
        /// Because notesText can match empty and nothing anchors the end, the first alternative is
        /// taken whenever it can be.
        /// </summary>
        private static string tytul_value = @"^\s*Tytu(ł|l)\s*(?<VALUE>([MDCLXVI]+[MDCLXVI]*[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        /// <summary>
        /// Arabic-number twin of tytul_value. Each unit below has both a Roman and an Arabic form;
        /// for example, "Rozdział 3." gives VALUE "3." from rozdzial_value.
        /// </summary>
        private static string tytul_value_arabskie = @"^\s*Tytu(ł|l)\s*(?<VALUE>([0-9]+[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        /// <summary>
        /// The _blad2 patterns accept the unit word followed by any text, numbered or not. The
        /// tytul, czesc and ksiega forms allow whitespace after the word. The dzial, rozdzial and
        /// oddzial forms go straight into notesText_rozdzial_zTytulem, which still needs a vertical
        /// tab or whitespace first.
        /// </summary>
        private static string tytul_value_blad2 = @"^\s*Tytu(ł|l)\s*" + notesText_rozdzial_zTytulem;
        private static string dzial_value = @"^\s*Dzia(ł|l)\s*(?<VALUE>([MDCLXVI]+[MDCLXVI]*[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        private static string dzial_value_arabskie = @"^\s*Dzia(ł|l)\s*(?<VALUE>([0-9]+[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        private static string dzial_value_blad2 = @"^\s*Dzia(ł|l)" + notesText_rozdzial_zTytulem;
        private static string rozdzial_value = @"^\s*Rozdzia(ł|l)\s*(?<VALUE>([0-9]+[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        private static string rozdzial_value_rzymskie = @"^\s*Rozdzia(ł|l)\s*(?<VALUE>([MDCLXVI]+[MDCLXVI]*[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        private static string rozdzial_value_blad2 = @"^\s*Rozdzia(ł|l)" + notesText_rozdzial_zTytulem;
        private static string oddzial_value = @"^\s*Oddzia(ł|l)\s*(?<VALUE>([0-9]+[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        private static string oddzial_value_rzymskie = @"^\s*Oddzia(ł|l)\s*(?<VALUE>([MDCLXVI]+[MDCLXVI]*[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        private static string oddzial_value_blad2 = @"^\s*Oddzia(ł|l)" + notesText_rozdzial_zTytulem;
        private static string czesc_value = @"^\s*Częś[cć]\s*(?<VALUE>([MDCLXVI]+[MDCLXVI]*[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        private static string czesc_value_arabskie = @"^\s*Częś[cć]\s*(?<VALUE>([0-9]+[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        private static string czesc_value_blad2 = @"^\s*Częś[cć]\s*" + notesText_rozdzial_zTytulem;
        private static string ksiega_value = @"^\s*Ksi[eę]ga\s*(?<VALUE>([MDCLXVI]+[MDCLXVI]*[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        private static string ksiega_value_arabskie = @"^\s*Ksi[eę]ga\s*(?<VALUE>([0-9]+[a-z]*\s*(\s*\.)?))\s*((" + notesText + ")|(" + notesText_rozdzial_zTytulem + "))";
        private static string ksiega_value_blad2 = @"^\s*Ksi[eę]ga\s*" + notesText_rozdzial_zTytulem;
        /// <summary>
        /// For example, "B. Przepisy" gives VALUE "B" and TEXT "Przepisy". cyfraRzymska_value works
        /// the same way with Roman numerals, so a line such as "I. Zasady" matches both patterns,
        /// because "I" is also an uppercase letter.
        /// </summary>
        private static string wielkaLitera_value = @"^\s*(?<VALUE>[A-Z]+\s*)\.\s*(?<TEXT>.*)$";
        private static string cyfraRzymska_value = @"^\s*(?<VALUE>[MDCLXVI]+[MDCLXVI]*\s*)\.\s*(?<TEXT>.*)$";
        /// <summary>
        /// Accepts "Art.", "art " or "Artykuł" before the number, which must be followed by a dot
        /// or whitespace. For example, "Art. 12a. Treść" gives VALUE "12a".
        /// </summary>
        private static string art_value = @"^\s*[aA]rt(yku(ł|l))?(\.|\s)\s*(?<VALUE>[0-9]+[a-zA-Z]*)(\.|\s)\s*";
        /// <summary>
        /// An article heading carrying only an optional dot and note markers; unlike art_value,
        /// whitespace must follow the word. For example, "Art. 4." gives VALUE "4".
        /// </summary>
        private static string artykul_pusty_value = @"^\s*[aA]rt(yku(ł|l))?(\.?)\s+(?<VALUE>[0-9]+[a-zA-Z]*)\s*\.?\s*" + notesText;
        /// <summary>
        /// An article and its first ustęp on one line. For example, "Art. 5. 1. Treść" gives VALUE
        /// "5", VALUE2 "1" and VALUE_PARENT_CHILD "5. 1". VALUE_NOTES holds any note markers
        /// between the two numbers.
        /// </summary>
        private static string art_ustep1_value = @"^\s*[aA]rt(yku(ł|l))?(\.|\s)\s*(?<VALUE_PARENT_CHILD>((?<VALUE>[0-9]+[a-zA-Z]*)(\s*\.)\s*(?<VALUE_NOTES>(((\[(" + noteSign + "|" + noteReferenceNr + @")\])*\s*((" + noteSign + "|" + noteReferenceNr + @")\))*\s*(\[(" + noteSign + "|" + noteReferenceNr + @")\])*)\s*))(?<VALUE2>[1-9](([1-9]+[a-zA-Z]*|([a-zA-Z]*))))))\s*\.\s*";
        /// <summary>
        /// Same shape as art_ustep1_value, but the child must be "§ 1" with an optional suffix. For
        /// example, "Art. 5. § 1. Treść" gives VALUE "5" and VALUE2 "§ 1".
        /// </summary>
        private static string art_par1_value = @"^\s*[aA]rt(yku(ł|l))?(\.|\s)\s*(?<VALUE_PARENT_CHILD>((?<VALUE>[0-9]+[a-zA-Z]*)(\s*\.)\s*(?<VALUE_NOTES>(((\[(" + noteSign + "|" + noteReferenceNr + @")\])*\s*((" + noteSign + "|" + noteReferenceNr + @")\))*\s*(\[(" + noteSign + "|" + noteReferenceNr + @")\])*)\s*))\s*(?<VALUE2>§\s*[1](([1-9]+[a-zA-Z]*|([a-zA-Z]*))))))\s*\.\s*";
        /// <summary>
        /// tiret_value and tiretpodw_value splice tiretSgn inside square brackets, so each escaped
        /// character, ending with U+F02D, counts as one accepted dash.
        /// </summary>
        private static string tiretSgn = @"\–\-\–\–\-\−\" + '\uF02D';
        /// <summary>
        /// Accepts "§", "par", "par." or "paragraf" before the number. For example, "§ 3. Treść"
        /// gives VALUE "3".
        /// </summary>
        private static string par_value = @"^\s*(§|par(agraf)?\.?)\s*(?<VALUE>[0-9]+[a-zA-Z]*)(\.|\s)\s*";
        /// <summary>
        /// For example, "1a) treść" gives VALUE "1a". lit_value has the same shape with letters
        /// only ("b)" gives "b"), so a value cannot match both patterns.
        /// </summary>
        private static string pkt_value = @"^\s*(?<VALUE>[0-9]+[a-zA-Z]*)\)\s*";
        private static string pkt_czWsp_value = @"^\s*(?<VALUE>[\–\-\−\-\−]{1})\s*";
        /// <summary>
        /// VALUE starts with "oraz" or "i" and runs to "przed dniem". Because ".*" is greedy, it
        /// stops at the last "przed dniem" on the line.
        /// </summary>
        private static string obwieszczenie_pkt_stanPrawny = @"^\s*(?<VALUE>(oraz|i)\s*zmian\s*wynikaj[aą]cych.*przed\s*dniem)\s*";
        private static string lit_value = @"^\s*(?<VALUE>[a-zA-Z]+)\)\s*";
        private static string lit_czWsp_value = @"^\s*(?<VALUE>[\–\-\−\-\−\" + '\uF02D'+ @"]{1})\s*";
        private static string tiret_value = @"^\s*[" + tiretSgn + @"]\s*";
        private static string tiret_czWsp_value = @"^\s*(?<VALUE>[\–\-\−\-\−]{1})\s*";
        /// <summary>
        /// Differs from tiret_value only by requiring at least one whitespace character after the
        /// dash.
        /// </summary>
        private static string tiretpodw_value = @"^\s*[" + tiretSgn + @"]\s\s*";
        private static string tiretpodw_czWsp_value = @"^\s*(?<VALUE>[\–\-\−\-\−]{1})\s*";
        /// <summary>
        /// Paragraph-level twin of art_ustep1_value. For example, "§ 2. 1. Treść" gives VALUE "2"
        /// and VALUE2 "1".
        /// </summary>
        private static string par_ustep1_value = @"^\s*(§|§|par(agraf)?)\s*(?<VALUE_PARENT_CHILD>((?<VALUE>[0-9]+[a-zA-Z]*)(\s*\.)\s*(?<VALUE_NOTES>(((\[(" + noteSign + "|" + noteReferenceNr + @")\])*\s*((" + noteSign + "|" + noteReferenceNr + @")\))*\s*(\[(" + noteSign + "|" + noteReferenceNr + @")\])*)\s*))(?<VALUE2>[1-9](([1-9]+[a-zA-Z]*|([a-zA-Z]*))))))\s*\.\s*";
        /// <summary>
        /// A ustęp number followed by a full stop. The first branch covers numbers starting with
        /// 2–9 and the second those starting with 1, so "10. treść" fails the first branch and
        /// gives VALUE "10".
        /// </summary>
        private static string ustep_value = @"^\s*(?<VALUE>(([2-9]+[0-9]*[a-zA-Z]*)|(1[0-9]*[a-zA-Z]*)))(\s*\.)\s*";
        /// <summary>
        /// Unlike ustep_value, ustep_pierwszy_value and ustep_drugi_value also accept whitespace in
        /// place of the dot after the number.
        /// </summary>
        private static string ustep_pierwszy_value = @"^\s*(?<VALUE>1[a-zA-Z]*)(\.|\s)\s*";
        private static string ustep_drugi_value = @"^\s*(?<VALUE>2[a-zA-Z]*)(\.|\s)\s*";
        /// <summary>
        /// Requires whitespace between the marker and "1": "§ 1." gives VALUE "1", while "§1." does
        /// not match.
        /// </summary>
        private static string paragraf_pierwszy_value = @"^\s*(§|par(agraf)?\.?)\s+(?<VALUE>1[a-zA-Z]*)(\.|\s)\s*";
        /// <summary>
        /// Same shape as artykul_pusty_value, applied to "§" and "par", but whitespace after the
        /// marker is optional here.
        /// </summary>
        private static string paragraf_pusty_value = @"^\s*(§|par(agraf)?\.?)\s*(?<VALUE>[0-9]+[a-zA-Z]*)\s*\.?\s*"+notesText;
        /// <summary>
        /// TEXT must contain "uchyla się" followed by "§" or one of "art", "ust", "pkt", "lit",
        /// "tiret" with a dot or space, then a word, and it runs to the end of the line.
        /// zm_uchylenie_text2 is identical except that it leaves TEXT open for a closing fragment.
        /// </summary>
        private static string zm_uchylenie_text = @"(?<TEXT>[wW]?\s+.*uchyla\s+si[eę]\s*(((art|ust|pkt|lit|tiret)(\.|\s))|(§))\w+.*)";
        private static string zm_uchylenie_text2 = @"(?<TEXT>[wW]?\s+.*uchyla\s+si[eę]\s*(((art|ust|pkt|lit|tiret)(\.|\s))|(§))\w+.*";
        /// <summary>
        /// TEXT runs up to and including "brzmienie" or "zapis" after one of the listed verbs. For
        /// example, "pkt 2 otrzymuje brzmienie" is TEXT in full. The leading ".*" is greedy, so the
        /// last such phrase on the line ends TEXT.
        /// </summary>
        private static string zm_text = @"(?<TEXT>.*(otrzymuje|otrzymuj[aą]|ma|maj[aą]|mia[lł]|mia[lł]y|jest)\s*(nast[eę]puj[aą]ce)?\s*(brzmienie|zapis))\s*";
        private static string zm_textZTP = @"(?<TEXT>.*formułuje\s*się\s*według\s*wzoru\s*)";
        /// <summary>
        /// Only needs "brzmieniu" or "brzmienie"; obwieszczenie_zm_text2 is the same with TEXT left
        /// open.
        /// </summary>
        private static string obwieszczenie_zm_text = @"(?<TEXT>.*brzmieni[ue])\s*";
        private static string obwieszczenie_zm_text2 = @"(?<TEXT>.*brzmieni[ue]\s*";
        private static string zm_dodanie_text = @"(?<TEXT>.*(dodaje)\s+(si[eę]).+[w|o]\s*(nast[eę]puj[ąa]cym)?\s+brzmieniu)\s*";
        /// <summary>
        /// TEXT must start with "W" or "w" and end at "wprowadza się następujące zmiany". The "-?"
        /// also accepts the split spelling "wpro-wadza".
        /// </summary>
        private static string zm_glowna_text = @"(?<TEXT>\s*[Ww].*(wpro-?wadza\s+si[eę]\s+nast[eę]puj[aą]ce\s+zmiany))\s*";
        private static string litera_text = @"(?<TEXT>.*)";
        /// <summary>
        /// TEXT must end with "lub", "oraz" or "albo" as its last word, preceded by whitespace.
        /// punkt_text_lubOraz is the same pattern.
        /// </summary>
        private static string litera_text_lubOraz = @"(?<TEXT>(.*\s+(lub|oraz|albo)\s*$))";
        private static string litera_czWsp_text = @"(?<TEXT>.*)";
        private static string punkt_text = @"(?<TEXT>.*)";
        /// <summary>
        /// TEXT ends at forms such as "który stanowi" or "które stanowią"; the _text2 variant
        /// leaves TEXT open.
        /// </summary>
        private static string obwieszczenie_punktUstepuDrugiego_text = @"(?<TEXT>.*kt[oó]r[ye]\s*stanowi[ą]?\s*)";
        private static string obwieszczenie_punktUstepuDrugiego_text2 = @"(?<TEXT>.*kt[oó]r[ye]\s*stanowi[ą]?\s*";
        /// <summary>
        /// bezCudzyslowia and cudzyslow complement each other over the same quote marks.
        /// bezCudzyslowiaIZnakow additionally excludes full stop, comma, semicolon and whitespace.
        /// </summary>
        private static string bezCudzyslowia = @"[^„”“”""]";
        private static string cudzyslow = @"[„”“”""]";
        private static string bezCudzyslowiaIZnakow = @"[^„”“”""\.,;\s]";

        /// <summary>
        /// The text outside the quotes must be non-empty and contain at least one pair of quotes.
        /// For example, 'pkt 1 "solmeren" dalej' matches. The _podwojnyEndChar variant also requires the
        /// quoted part to start with a character that is not punctuation or whitespace.
        /// </summary>
        private static string punktLiteraTiretTextCudzyslowy_pojedynczyEndChar = @"^\s*(" + bezCudzyslowia + @"+(" + cudzyslow + bezCudzyslowia + @"*" + cudzyslow + @")+" + bezCudzyslowia + @"*)+\s*$";
        private static string punktLiteraTiretTextCudzyslowy_podwojnyEndChar = @"^\s*(" + bezCudzyslowia + @"+(" + cudzyslow + @"(" + bezCudzyslowiaIZnakow + @"+" + bezCudzyslowia + @"*)" + cudzyslow + @")+" + bezCudzyslowia + @"*)+\s*$";

        private static string punkt_text_lubOraz = @"(?<TEXT>(.*\s+(lub|oraz|albo)\s*$))";
        private static string punkt_czWsp_text = @"(?<TEXT>.*)";


        private static string tytulElementuWyzszegoStopnia = @"(?<VALUE>.*)";


        /// <summary>
        /// The jednWyzszegorzedu lists shrink one level at a time. jednWyzszegorzedu5 holds 11
        /// names; 4 drops rozdzial, 3 drops dzial, 2 drops tytul, 1 drops ksiega and 0 drops czesc.
        /// That leaves six names common to all of them.
        /// </summary>
        private static List<string> jednWyzszegorzedu5 = new List<string>(new string[] { "czesc", "ksiega", "tytul", "dzial", "rozdzial", "cyfraRzymskaWyzszegoRzedu",
            "wielkaLiteraWyzszegoRzedu", "zalacznik", "zalacznik_zalacznika", "par", "art" });
        private static List<string> jednWyzszegorzedu4 = new List<string>(new string[] { "czesc", "ksiega", "tytul", "dzial", "cyfraRzymskaWyzszegoRzedu",
            "wielkaLiteraWyzszegoRzedu", "zalacznik", "zalacznik_zalacznika", "par", "art" });
        private static List<string> jednWyzszegorzedu3 = new List<string>(new string[] { "czesc", "ksiega", "tytul", "cyfraRzymskaWyzszegoRzedu",
            "wielkaLiteraWyzszegoRzedu", "zalacznik", "zalacznik_zalacznika", "par", "art" });
        private static List<string> jednWyzszegorzedu2 = new List<string>(new string[] { "czesc", "ksiega", "cyfraRzymskaWyzszegoRzedu",
            "wielkaLiteraWyzszegoRzedu", "zalacznik", "zalacznik_zalacznika", "par", "art" });
        private static List<string> jednWyzszegorzedu1 = new List<string>(new string[] { "czesc", "cyfraRzymskaWyzszegoRzedu",
            "wielkaLiteraWyzszegoRzedu", "zalacznik", "zalacznik_zalacznika", "par", "art" });
        private static List<string> jednWyzszegorzedu0 = new List<string>(new string[] { "cyfraRzymskaWyzszegoRzedu", "wielkaLiteraWyzszegoRzedu",
            "zalacznik", "zalacznik_zalacznika", "par", "art" });

        private static float attachmentLeftIndent = 180;
        private static float documentTypeSpacing = 1.1f;

        /// <summary>
        /// textAfterValaue copies HARD_SPACE, so it must stay below HARD_SPACE to be initialized
        /// with its value rather than null.
        /// </summary>
        private static string textAfterValaue = HARD_SPACE;

        /// <summary>
        /// Holds exactly the names of elementyZmieniajace_ArtPar plus those of
        /// elementyZmieniajace1. Editing one of these lists without the others breaks that
        /// equality.
        /// </summary>
        public static List<string> elementyZmieniajace = new List<string>(new string[] { "art_zm", "par_zm", "ustep_zm", "pkt_zm", "lit_zm",
            "tiret_zm", "art_zm_dod", "par_zm_dod", "pkt_zm_dod", "lit_zm_dod", "tiret_zm_dod",
            "obwieszczenie_pktUstepuDrugiego", "obwieszczenie_lit", "obwieszczenie_ustep_drugi_dwukropek_ktoryStanowi" });

        /// <summary>
        /// Same six names as elementyZmieniajace_ArtParGl in a different order. List.Contains
        /// ignores the order; IndexOf does not.
        /// </summary>
        private static List<string> elementyZmieniajace_Najwyzsze = new List<string>(new string[] {"art_zm_gl", "art_zm", "art_zm_dod", "par_zm_gl", "par_zm", "par_zm_dod"  });

        /// <summary>
        /// elementyNajwyzsze1, punkty1, litery1 and tirety1 list plain unit names level by level;
        /// litery1 also counts obwieszczenie_lit.
        /// </summary>
        private static List<string> elementyNajwyzsze1 = new List<string>(new string[]
            {"art", "par", "obwieszczenie_ustep_drugi_dwukropek_ktoryStanowi", "obwieszczenie_ustep_drugi_dwukropek" });
        private static List<string> punkty1 = new List<string>(new string[] { "pkt" });
        private static List<string> litery1 = new List<string>(new string[] { "lit", "obwieszczenie_lit" });
        private static List<string> tirety1 = new List<string>(new string[] { "tiret" });

        /// <summary>
        /// Includes ustep_zm. elementyZmieniajace_ArtParGl drops it and adds the two names of
        /// elementyZmieniajace_Glowne.
        /// </summary>
        private static List<string> elementyZmieniajace_ArtPar = new List<string>(new string[] { "art_zm", "art_zm_dod", "par_zm", "par_zm_dod", "ustep_zm" });
        private static List<string> elementyZmieniajace_ArtParGl = new List<string>(new string[] { "art_zm", "art_zm_gl", "art_zm_dod", "par_zm", "par_zm_dod", "par_zm_gl" });
        private static List<string> elementyZmieniajace_Glowne = new List<string>(new string[] { "art_zm_gl", "par_zm_gl" });
        private static List<string> elementyZmieniajace1 = new List<string>(new string[] { "pkt_zm", "lit_zm", "tiret_zm", "pkt_zm_dod", "lit_zm_dod", "tiret_zm_dod",
            "obwieszczenie_pktUstepuDrugiego", "obwieszczenie_lit", "obwieszczenie_ustep_drugi_dwukropek_ktoryStanowi" });
        private static List<string> punktyZmieniajace = new List<string>(new string[] { "pkt_zm", "pkt_zm_dod"});
        private static List<string> obwieszczenie_punktyUstepuDrugiego = new List<string>(new string[] { "obwieszczenie_pktUstepuDrugiego" });
        private static List<string> obwieszczenie_litera = new List<string>(new string[] { "obwieszczenie_lit" });
        private static List<string> obwieszczenie_ustepDrugiKtorystanowi = new List<string>(new string[] { "obwieszczenie_ustep_drugi_dwukropek_ktoryStanowi" });

        private static List<string> literyZmieniajace = new List<string>(new string[] { "lit_zm", "lit_zm_dod" });
        private static List<string> tiretyZmieniajace = new List<string>(new string[] { "tiret_zm", "tiret_zm_dod" });

        /// <summary>
        /// The same three names that end elementyZmieniajace1 and elementyZmieniajace.
        /// </summary>
        private static List<string> cytowania_obwieszczenie = new List<string>(new string[] { "obwieszczenie_ustep_drugi_dwukropek_ktoryStanowi", "obwieszczenie_pktUstepuDrugiego",
            "obwieszczenie_lit"});

        private static List<string> art_par_pusty = new List<string>(new string[] { "par_pusty", "art_pusty" });

        /// <summary>
        /// List.Contains compares names exactly and case-sensitively, so "obwieszczenie_pkt" does
        /// not match "obwieszczenie_pktUstepuDrugiego".
        /// </summary>
        public static List<string> jednostki = new List<string>(new string[] {"par", "art", "ustep_kropka", "pkt", "lit", "obwieszczenie_lit", "obwieszczenie_pkt",
        });

        public static string TIRET_CZESC_WSPOLNA_BASE = "tiret_czesc_wpolna_kropka";
        private static string czescWspolnaString = "−";

        /// <summary>
        /// Everything after "projekt" goes to VALUE, and what follows an optional "z dnia" or "z
        /// dn." goes to ATTR. A "projekt nr ..." line also matches here, with "nr ..." in ATTR, so
        /// projektNr is the more specific test.
        /// </summary>
        private static string projekt = @"^\s*projekt\s*(?<VALUE>((z\s+dn(ia|\.)?)?\s*(?<ATTR>.*)?)?)\s*$";
        private static string projektNr = @"^\s*projekt\s*nr\.?\s*(?<VALUE>.*)\s*$";
        private static string projektData = @"^\s*(z\s+dn(ia|\.))\s*(?<VALUE>(?<ATTR>.*))\s*$";

        /// <summary>
        /// Most of these constants are the heading word in capitals. rozstrzygniecieSmb and
        /// umowaPartnerstwaSmb use their own joined forms instead.
        /// </summary>
        public static string ustawaSmb = @"USTAWA";
        public static string uchwalaSmb = @"UCHWAŁA";
        public static string rozstrzygniecieSmb = @"ROZSTRZYG_NADZ";
        public static string zarzadzenieSmb = @"ZARZĄDZENIE";
        public static string rozporzadzenieSmb = @"ROZPORZĄDZENIE";
        public static string obwieszczenieSmb = @"OBWIESZCZENIE";
        public static string decyzjaSmb = @"DECYZJA";
        public static string porozumienieSmb = @"POROZUMIENIE";
        public static string postanowienieSmb = @"POSTANOWIENIE";
        public static string aneksSmb = @"ANEKS";
        public static string komunikatSmb = @"KOMUNIKAT";
        public static string informacjaSmb = @"INFORMACJA";
        public static string sprawozdanieSmb = @"SPRAWOZDANIE";
        public static string wyrokSmb = @"WYROK";
        public static string ogloszenieSmb = @"OGŁOSZENIE";
        public static string umowaSmb = @"UMOWA";
        public static string umowaPartnerstwaSmb = @"UMOWA-PARTNERSTWA";

        /// <summary>
        /// Shares KOMUNIKAT, INFORMACJA, SPRAWOZDANIE, WYROK, OGŁOSZENIE and UMOWA with the
        /// constants above; its other six names have no constant here.
        /// </summary>
        public static List<string> textOfDocument = new List<string>(new string[] { "KOMUNIKAT", "INFORMACJA", "SPRAWOZDANIE", "WYROK", "OGŁOSZENIE",
            "INSTRUKCJA", "UMOWA", "ZAŚWIADCZENIE", "KONSTYTUCJA", "ROZKAZ", "TRAKTAT", "APEL" });

        /// <summary>
        /// The date tail of typZOrganem: an optional vertical tab, then an optional "z dnia"
        /// clause. Its ATTR4 needs one or two digits, then anything, then four digits, followed by
        /// an optional "r" and dot.
        /// </summary>
        private static string dataDokumentu_typZOrganem = @"\v?\s*((z\s+dnia\s+(?<ATTR4>[0-9]{1,2}.*[0-9]{4})?)\s*[r]?\s*\.?)?\s*";
        /// <summary>
        /// Closes one more group than it opens. Spliced into typZOrganem after "(?&lt;ATTR3&gt;",
        /// that extra ")" ends ATTR3, so ATTR3 holds only the organ name with its lazy tail. The
        /// date falls outside ATTR3 but inside VALUE2.
        /// </summary>
        private static string organWydajacyAktZOrganem = @"((starosty)|(miejskiej\s+komisji)|(rady)|(zarz[aą]du)|(komisji)|(sejmiku)|(komisarza)|"+
            @"(komendanta)|(wojewody)|(w[oó]jta)|(burmistrza)|(prezydenta)|((nad)?zwyczajnego\s*walnego\s*zgromadzenia\s*pkp)|(marsza[łl]ka)|(dyrektora)|(ministra)|"+
            @"(prezesa)|(szefa)|(przewodnicz[ąa]cego)).*?)";

        /// <summary>
        /// The whole tail is optional but anchored with "$", so the type word must either end the
        /// line or be followed by "Nr" or "sygn." (letters may be spaced). For example, with
        /// uchwala, "uchwała Nr 12/3" gives VALUE "uchwała", VALUE2 "Nr", and "12/3" in both TEXT
        /// and ATTR2.
        /// </summary>
        private static string typZNumerem = @"\s*((?<VALUE2>((N\s*r)|(s\s*y\s*g\s*n\s*\.*)))\s*(?<TEXT>(?<ATTR2>.*)?))?\s*$";
        private static string typZOrganem = @"\s*(?<VALUE2>(\v?\s*(N\s*r)\s*(?<ATTR2>.*?)?)?\s*(?<ATTR3>" + organWydajacyAktZOrganem + @"?\s*?" + dataDokumentu_typZOrganem + @")\s*$";

        /// <summary>
        /// Letters are separated by "\s*", so a heading typed with spaced letters, such as "u s t a
        /// w a", still matches; the same applies to every type word below.
        /// </summary>
        private static string ustawa = @"\s*(?<VALUE>(?<ATTR>(u\s*s\s*t\s*a\s*w\s*a)))\s*$";    
        private static string uchwala = @"\s*(?<VALUE>(?<ATTR>u\s*c\s*h\s*w\s*a\s*[łl]\s*a)){1}" + typZNumerem;
        private static string uchwalaZOrganem = @"^\s*(?<VALUE>(?<ATTR>u\s*c\s*h\s*w\s*a\s*[łl]\s*a))" + typZOrganem;
        private static string uchwala_budzetowa = @"\s*(?<VALUE>(?<ATTR>u\s*c\s*h\s*w\s*a\s*[łl]\s*a\s*b\s*u\s*d\s*[zż]\s*e\s*t\s*o\s*w\s*a))" + typZNumerem;
        private static string uchwala_budzetowaZOrganem = @"^\s*(?<VALUE>(?<ATTR>u\s*c\s*h\s*w\s*a\s*[ł]\s*a\s*b\s*u\s*d\s*[zż]\s*e\s*t\s*o\s*w\s*a))" + typZOrganem;
        private static string rozstrzygniecieNadzorcze = @"\s*(?<VALUE>(?<ATTR>r\s*o\s*z\s*s\s*t\s*r\s*z\s*y\s*g\s*n\s*i\s*[eę]\s*c\s*i\s*e\s*nadzorcz(e|ego)))" + typZNumerem;
        private static string rozstrzygniecieNadzorczeZOrganem = @"^\s*(?<VALUE>(?<ATTR>r\s*o\s*z\s*s\s*t\s*r\s*z\s*y\s*g\s*n\s*i\s*[eę]\s*c\s*i\s*e\s*nadzorcz(e|ego)))" + typZOrganem;
        private static string zarzadzenie = @"\s*(?<VALUE>(?<ATTR>z\s*a\s*r\s*z\s*[aą]\s*d\s*z\s*e\s*n\s*i\s*e))" + typZNumerem;
        private static string zarzadzenie_porzadkowe = @"\s*(?<VALUE>(?<ATTR>z\s*a\s*r\s*z\s*[aą]\s*d\s*z\s*e\s*n\s*i\s*e\s*p\s*o\s*r\s*z\s*[aą]\s*d\s*k\s*o\s*w\s*e))" + typZNumerem;
        private static string zarzadzenie_wewnetrzne = @"\s*(?<VALUE>(?<ATTR>z\s*a\s*r\s*z\s*[aą]\s*d\s*z\s*e\s*n\s*i\s*e\s*w\s*e\s*w\s*n\s*[eę]\s*t\s*r\s*z\s*n\s*e))" + typZNumerem;
        private static string rozporzadzenie = @"\s*(?<VALUE>(?<ATTR>r\s*o\s*z\s*p\s*o\s*r\s*z\s*[aą]\s*d\s*z\s*e\s*n\s*i\s*e))" + typZNumerem;
        private static string rozporzadzenie_porzadkowe = @"\s*(?<VALUE>(?<ATTR>r\s*o\s*z\s*p\s*o\s*r\s*z\s*[aą]\s*d\s*z\s*e\s*n\s*i\s*e\s*p\s*o\s*r\s*z\s*[aą]\s*d\s*k\s*o\s*w\s*e))" + typZNumerem;
        private static string obwieszczenie = @"\s*(?<VALUE>(?<ATTR>o\s*b\s*w\s*i\s*e\s*s\s*z\s*c\s*z\s*e\s*n\s*i\s*e))" + typZNumerem;
        private static string decyzja = @"\s*(?<VALUE>(?<ATTR>(d\s*e\s*c\s*y\s*z\s*j\s*a)))\s*$" + typZNumerem;
        private static string decyzjaZOrganem = @"^\s*(?<VALUE>(?<ATTR>d\s*e\s*c\s*y\s*z\s*j\s*a)\s?)" + typZOrganem;
        private static string porozumienie = @"\s*(?<VALUE>(?<ATTR>p\s*o\s*r\s*o\s*z\s*u\s*m\s*i\s*e\s*n\s*i\s*e))" + typZNumerem;
        private static string porozumienie_miedzygminne = @"\s*(?<VALUE>(?<ATTR>p\s*o\s*r\s*o\s*z\s*u\s*m\s*i\s*e\s*n\s*i\s*e\s*m\s*i\s*[eę]\s*d\s*z\s*y\s*g\s*m\s*i\s*n\s*n\s*e))" + typZNumerem;
        private static string porozumienie_komunalne = @"\s*(?<VALUE>(?<ATTR>p\s*o\s*r\s*o\s*z\s*u\s*m\s*i\s*e\s*n\s*i\s*e\s*k\s*o\s*m\s*u\s*n\s*a\s*l\s*n\s*e))" + typZNumerem;
        private static string postanowienie = @"\s*(?<VALUE>(?<ATTR>p\s*o\s*s\s*t\s*a\s*n\s*o\s*w\s*i\s*e\s*n\s*i\s*e))" + typZNumerem;

        /// <summary>
        /// The ZOrganem forms end with typZOrganem. Several accept a "-nia" ending through "[ea]",
        /// so "zarządzenia" matches as well as "zarządzenie".
        /// </summary>
        private static string zarzadzenieZOrganem = @"^\s*(?<VALUE>(?<ATTR>z\s*a\s*r\s*z\s*[aą]\s*d\s*z\s*e\s*n\s*i\s*[ea])\s?)" + typZOrganem;
        private static string zarzadzenie_porzadkoweZOrganem = @"^\s*(?<VALUE>(?<ATTR>z\s*a\s*r\s*z\s*[aą]\s*d\s*z\s*e\s*n\s*i\s*e\s*p\s*o\s*r\s*z\s*[aą]\s*d\s*k\s*o\s*w\s*e))" + typZOrganem;
        private static string zarzadzenie_wewnetrzneZOrganem = @"^\s*(?<VALUE>z\s*a\s*r\s*z\s*[aą]\s*d\s*z\s*e\s*n\s*i\s*e\s*w\s*e\s*w\s*n\s*[eę]\s*t\s*r\s*z\s*n\s*e)" + typZOrganem;
        private static string rozporzadzenieZOrganem = @"^\s*(?<VALUE>(?<ATTR>r\s*o\s*z\s*p\s*o\s*r\s*z\s*[aą]\s*d\s*z\s*e\s*n\s*i\s*[ea]))" + typZOrganem;
        private static string rozporzadzenie_porzadkoweZOrganem = @"^\s*(?<VALUE>(?<ATTR>r\s*o\s*z\s*p\s*o\s*r\s*z\s*[aą]\s*d\s*z\s*e\s*n\s*i\s*e\s*p\s*o\s*r\s*z\s*[aą]\s*d\s*k\s*o\s*w\s*e))" + typZOrganem;
        private static string obwieszczenieZOrganem = @"^\s*(?<VALUE>(?<ATTR>o\s*b\s*w\s*i\s*e\s*s\s*z\s*c\s*z\s*e\s*n\s*i\s*[ea]))" + typZOrganem;
        private static string porozumienieZOrganem = @"^\s*(?<VALUE>(?<ATTR>p\s*o\s*r\s*o\s*z\s*u\s*m\s*i\s*e\s*n\s*i\s*e))" + typZOrganem;
        private static string porozumienie_miedzygminneZOrganem = @"^\s*(?<VALUE>(?<ATTR>p\s*o\s*r\s*o\s*z\s*u\s*m\s*i\s*e\s*n\s*i\s*e" +
            @"\s*m\s*i\s*[eę]\s*d\s*z\s*y\s*g\s*m\s*i\s*n\s*n\s*e))" + typZOrganem;
        private static string porozumienie_komunalneZOrganem = @"^\s*(?<VALUE>(?<ATTR>p\s*o\s*r\s*o\s*z\s*u\s*m\s*i\s*e\s*n\s*i\s*e" +
            @"\s*k\s*o\s*m\s*u\s*n\s*a\s*l\s*n\s*e))" + typZOrganem;
        private static string postanowienieZOrganem = @"^\s*(?<VALUE>(?<ATTR>p\s*o\s*s\s*t\s*a\s*n\s*o\s*w\s*i\s*e\s*n\s*i\s*e))" + typZOrganem;




        /// <summary>
        /// VALUE may include a lazy "do ..." part after the type word; aneksZOrganem requires that
        /// part.
        /// </summary>
        private static string aneks = @"\s*(?<VALUE>(?<ATTR>a\s*n\s*e\s*k\s*s\s*)(d\s*o\s*.*?)?)" + typZNumerem;
        private static string aneksZOrganem = @"\s*(?<VALUE>(?<ATTR>a\s*n\s*e\s*k\s*s\s*)(d\s*o\s*.*?))" + typZOrganem;
        private static string komunikat = @"\s*(?<VALUE>(?<ATTR>k\s*o\s*m\s*u\s*n\s*i\s*k\s*a\s*t))" + typZNumerem;
        private static string komunikatZOrganem = @"\s*(?<VALUE>(?<ATTR>k\s*o\s*m\s*u\s*n\s*i\s*k\s*a\s*t\s?))" + typZOrganem;
        private static string sprawozdanie = @"\s*(?<VALUE>(?<ATTR>s\s*p\s*r\s*a\s*w\s*o\s*z\s*d\s*a\s*n\s*i\s*e))" + typZNumerem;
        private static string sprawozdanieOrganem = @"\s*(?<VALUE>(?<ATTR>s\s*p\s*r\s*a\s*w\s*o\s*z\s*d\s*a\s*n\s*i\s*e\s?))" + typZOrganem;
        private static string ogloszenie = @"\s*(?<VALUE>(?<ATTR>o\s*g\s*[lł]\s*o\s*s\s*z\s*e\s*n\s*i\s*e))" + typZNumerem;
        private static string ogloszenieOrganem = @"\s*(?<VALUE>(?<ATTR>o\s*g\s*[lł]\s*o\s*s\s*z\s*e\s*n\s*i\s*e\s?))" + typZOrganem;
        private static string wyrok = @"\s*(?<VALUE>(?<ATTR>w\s*y\s*r\s*o\s*k))" + typZNumerem;
        private static string wyrokOrganem = @"\s*(?<VALUE>(?<ATTR>w\s*y\s*r\s*o\s*k\s?))" + typZOrganem;
        private static string informacja = @"\s*(?<VALUE>(?<ATTR>i\s*n\s*f\s*o\s*r\s*m\s*a\s*c\s*j\s*a))" + typZNumerem;
        private static string informacjaOrganem = @"\s*(?<VALUE>(?<ATTR>i\s*n\s*f\s*o\s*r\s*m\s*a\s*c\s*j\s*a\s?))" + typZOrganem;
        private static string umowa_partnerstwa = @"\s*(?<VALUE>(?<ATTR>u\s*m\s*o\s*w\s*a\s*partnerstwa\s*))" + typZNumerem;
        private static string umowa = @"\s*(?<VALUE>(?<ATTR>u\s*m\s*o\s*w\s*a\s*))" + typZNumerem;
        /// <summary>
        /// VALUE2 takes the trailing "r" and dot, and an optional placeholder phrase may stand
        /// before the date. dataDokumentu2 takes VALUE lazily, so a trailing " r." stays out of it.
        /// dataDokumentuZalacznik keeps "r." inside VALUE, because its ".*" is greedy and the rest
        /// can match empty.
        /// </summary>
        private static string dataDokumentu = @"^\s*z\s+dnia\s*(wprowadź\s+datę\s+aktu)?\s+(?<VALUE>(?<ATTR>[0-9]{1,2}.*[0-9]{4})?)\s*(?<VALUE2>\s?[r]\s*\.?)*\s*$";
        private static string dataDokumentu2 = @"^\s*z\s+dnia\s*(?<VALUE>(.*?))\s*(?<VALUE2>\s?[r]\s*\.?)*\s*$";
        private static string dataDokumentuZalacznik = @"^\s*z\s+dnia\s*(?<VALUE>.*)\s*r?\s*\.*$";
        /// <summary>
        /// VALUE spans "zawarte w dniu" or "zawarte dnia" and the date. ATTR is filled only for the
        /// digits-to-four-digit-year form; otherwise the ".*" branch takes the text. The Pomiedzy
        /// form requires the line to end with "pomiędzy" and an optional colon, while the Zestrona
        /// form allows text after it.
        /// </summary>
        private static string dataZawarcia = @"^\s*(?<VALUE>zawarte\s+((w\s+dniu)|(dnia))\s*\:?\s*((((?<ATTR>[0-9]{1,2}.*[0-9]{4})?)\s*[r]?\s*\.?(oku)?)|(.*))\s*)\s*$";
        private static string dataZawarciaPomiedzy = @"^\s*(?<VALUE>zawarte\s+((w\s+dniu)|(dnia))\s*\:?\s*((((?<ATTR>[0-9]{1,2}.*[0-9]{4})?)\s*[r]?\s*\.?(oku)?)|(.*))\s*pomi[eę]dzy\s*\:?)\s*$";
        private static string dataZawarciaPomiedzyZestrona = @"^\s*(?<VALUE>zawarte\s+((w\s+dniu)|(dnia))\s*\:?\s*((((?<ATTR>[0-9]{1,2}.*[0-9]{4})?)\s*[r]?\s*\.?(oku)?)|(.*))\s*pomi[eę]dzy\s*\:?.*)\s*$";
        /// <summary>
        /// ".*" is greedy, so ATTR is whatever follows the last "dnia " on the line.
        /// </summary>
        private static string glownaDataDokumentu = @"^(?<VALUE>.*dnia\s+(?<ATTR>.*)?)\s*$";
        /// <summary>
        /// Only lowercase letters, including the Polish diacritics listed, and whitespace. A digit,
        /// a capital or punctuation makes it fail.
        /// </summary>
        private static string organWydajacyDalszaCzesc = @"^(?<VALUE>[a-zęóąśłżźćń\s]+)$";
        /// <summary>
        /// Must start with a Latin letter and contain at least one digit later on.
        /// </summary>
        private static string nrSprawy = @"^\s*(?<VALUE>[a-zA-Z]+.*[0-9]+.*)$";
        /// <summary>
        /// VALUE must begin with one of the listed openers. The "(o\s)" alternative lets any line
        /// starting with "o " match.
        /// </summary>
        private static string przedmiotRegulacji = @"^\s*(?<VALUE>(?<ATTR>((w\s*sprawie)|(o\s*(uchyleniu|zmianie|(wynikach\s*wyborów)))|(o\s)|(uchylaj[ąa]c[ea])|(zmieniaj[aą]c[ea])|" +
            @"(prawo)|(stwierdzaj[aą]ce\s*niewa[żz]no[sś][cć])){1}.*))+\s*$";
        /// <summary>
        /// The key phrase may appear anywhere after a leading ".*". ATTR runs from that phrase to
        /// the end of the line.
        /// </summary>
        private static string przedmiotRegulacjiObwieszcz_TekstJedolity = @"^\s*(?<VALUE>.*(?<ATTR>((w\s*sprawie\s*og[lł]oszenia\s*(jednolitego\s*tekstu|tekstu\s*jednolitego))|" +
            @"o\s*og[lł]oszeniu\s*(jednolitego\s*tekstu|tekstu\s*jednolitego)){1}.*))+\s*$";
        private static string przedmiotRegulacjiObwieszcz_SprostowanieBledu = @"^\s*(?<VALUE>.*(?<ATTR>((w\s*sprawie\s*sprostowania\s*b[lł][eę]du)|o\s*sprostowaniu\s*b[lł][eę]du).*){1})+\s*$";
        /// <summary>
        /// Allows an optional lazy "do ..." prefix before the opener; that prefix stays outside
        /// VALUE.
        /// </summary>
        private static string przedmiotRegulacji_aneks = @"^\s*(do\s*.*?)?(?<VALUE>(?<ATTR>((w\s*sprawie)|(o\s*(uchyleniu|zmianie))|(o\s)|(uchylaj[ąa]c[ea])|(zmieniaj[aą]c[ea])|" + 
            @"(prawo)|(stwierdzaj[aą]ce\s*niewa[żz]no[sś][cć])){1}.*))+\s*$";

        private static string kodeks = @"^\s*(?<VALUE>(?<ATTR>kodeksu?.*))\s*$";
        /// <summary>
        /// The whole line must be in parentheses. publikacja requires TEXT to start with "Dz." or
        /// the other listed form, and rodzajTekstu requires "Tekst" followed by one of the listed
        /// kinds.
        /// </summary>
        private static string publikacja = @"^\s*\(\s*(?<TEXT>(Dz\s*\.|M\s\.).*)\)\s*$";
        private static string rodzajTekstu = @"^\s*\(\s*(?<TEXT>Tekst\s*(pierwotny|jednolity|ujednolicony|por[oó]wnawczy|por[oó]wnawczy.*skr[oó]cony).*)\)\s*$";
        /// <summary>
        /// dowolnyTekst matches any line, even an empty one. The _przynajmniejJedenZnak form needs
        /// at least one character, and a single whitespace character is enough.
        /// </summary>
        private static string dowolnyTekst = @"^\s*(?<VALUE>.*)\s*$"; 
        private static string stronyPostanawiaja = @"^\s*(?<TEXT>.*postanawiają.*)\s*$";
        private static string dowolnyTekst_przynajmniejJedenZnak = @"^\s*(?<VALUE>.+)\s*$";
        /// <summary>
        /// The lookahead refuses "Art." or "Art " (capital A only) or "§" at the start of VALUE.
        /// </summary>
        private static string dowolnyTekst_przynajmniejJedenZnak_bezArtPar = @"^\s*(?<VALUE>(?!((Art(\.|\s))|(§))).+)\s*$";
        /// <summary>
        /// koniecCytowania2 and cytowanie split on whether VALUE starts with a quote mark. In both,
        /// ".+" requires at least two characters in VALUE.
        /// </summary>
        private static string koniecCytowania2 = @"^\s*(?<VALUE>[^„”“”""].+)\s*$";
        private static string cytowanie = @"^\s*(?<VALUE>[„”“”""].+)\s*$";
        private static string podstawaPrzepis = @"\s*(art|par|ust|pkt|lit|§|wprowadź\s*podstawę\s*prawną)";
        /// <summary>
        /// For example, "Na podstawie art. 18 ust. 2 uchwala się, co następuje:" gives ATTR "art.
        /// 18 ust. 2 " (with its trailing space) and TEXT "uchwala się, co następuje". The colon
        /// stays inside VALUE. ATTR is lazy but must leave only what the optional closing words,
        /// colons and "$" can absorb.
        /// </summary>
        private static string podstawaPrawnaCalosc = @"^\s*(?<VALUE>((.*?(Na\s*podstawie\s*){1})|(\s*w\s*zwi[aą]zku\s*z\s*)|(\s*zgodnie\s*z\s*)|(podstaw[aą]\s*zawarcia.*(jest|s[aą])\s*))" +
            @"(?<ATTR>" + podstawaPrzepis + ".*?\\s*)" +
            @"(?<TEXT>\s*(uchwala|zarz[aą]dza|informuj[eę]|strony\s*ustalaj[aą])?\s*,?\s*(si[eę])?\s*[,]?\s*(co)?\s*(nast[eę]puje)?)\s*:*)\s*$";
        /// <summary>
        /// Same shape as podstawaPrawnaCalosc, but ATTR must start with "uchwała", "uchwały",
        /// "ustawa" or "ustawy" instead of a provision marker.
        /// </summary>
        private static string podstawaPrawnaCalosc2 = @"^\s*(?<VALUE>((.*?(Na\s*podstawie\s*){1})|(\s*w\s*zwi[aą]zku\s*z\s*)|(\s*zgodnie\s*z\s*)|(podstaw[aą]\s*zawarcia.*(jest|s[aą])\s*))" +
            @"(?<ATTR>\s*((uchwa[lł][ya])|(ustaw[ay]))\s*.*?\s*)" +
            @"(?<TEXT>\s*(uchwala|zarz[aą]dza|informuj[eę]|strony\s*ustalaj[aą])?\s*,?\s*(si[eę])?\s*[,]?\s*(co)?\s*(nast[eę]puje)?)\s*:*)\s*$";
        private static string podpis = @"^\s*(?<VALUE>(?<ATTR>.*))\s*$";
        /// <summary>
        /// Each organ pattern takes the whole line as VALUE and ATTR when it starts with the given
        /// word; organWydajacyWojewoda also requires the line to end in "ego".
        /// </summary>
        private static string organWydajacyRada = @"^\s*(?<VALUE>(?<ATTR>Rady\s*.*))\s*$";
        private static string organWydajacyZarzad = @"^\s*(?<VALUE>(?<ATTR>zarz[aą]du\s*.*))\s*$";
        private static string organWydajacyKomisja = @"^\s*(?<VALUE>(?<ATTR>komisji\s*.*))\s*$";
        private static string organWydajacySejmik = @"^\s*(?<VALUE>(?<ATTR>Sejmiku\s*.*))\s*$";
        private static string organWydajacyWojewoda = @"^\s*(?<VALUE>(?<ATTR>Wojewody\s*.*ego))\s*$";
        private static string organWydajacyPozostale = @"^\s*(?<VALUE>(?<ATTR>((starosty)|(komisarza)|(miejskiej\s+komisji)|(w[oó]jta)|(burmistrza)|(komendanta)|" + "\r\n\t\t" +
            @"(prezydenta)|(marsza[łl]ka)|(szefa)|(dyrektora)|(ministra)|(prezesa)|(przewodnicz[aą]cego)|(wojew[oó]dzkiego\s*s[aą]du)|" + "\r\n\t\t" +
            @"((nad)?zwyczajnego\s*walnego\s*zgromadzenia\s*pkp)|" + "\r\n\t\t" +
            @"(\.\.\.nazwa organu wydającego\.\.\.)).*))\s*$";
        private static string organWydajacyZalacznik = @"^\s*(?<VALUE>((starosty)|(miejskiej\s+komisji)|(rady)|(komendanta)|(komisarza)|(zarz[aą]du)|(komisji)|" + "\r\n\t\t" +
            @"(sejmiku)|(wojewody)|(w[oó]jta)|(szefa)|(burmistrza)|(prezydenta)|(marsza[łl]ka)|(dyrektora)|(ministra)|(prezesa)|(przewodnicz[ąa]cego)|" + "\r\n\t\t" +
            @"((nad)?zwyczajnego\s*walnego\s*zgromadzenia\s*pkp)|" + "\r\n\t\t" +
            @"(wojew[oó]dzkiego\s*s[aą]du)).*)\s*$";
        /// <summary>
        /// The base form must be followed by whitespace and more text, so a line holding only the
        /// bare word does not match.
        /// </summary>
        private static string organWydajacyMianownik = @"^\s*(?<VALUE>((rada)|(zarz[aą]d)|(komisja)|(sejmik)|(wojewoda)|(w[oó]jt)|(burmistrz)|(prezydent)|(marsza[łl]ek)|(dyrektor)|(minister)|(prezes)|(szef)|(przewodnicz[aą]cy))\s+.*)+\s*$";
        private static string stwierdzamNiewaznosc = @"^\s*(?<VALUE>stwierdzam\s*niewa[zż]no[śs][cć]:?)\s*$";
        private static string uzasadnienie = @"^\s*(?<VALUE>(uzasadnienie|wprowadzenie)\s*:?)\s*$";
        private static string doWiadomosci = @"^\s*(?<TEXT>do\s+wiadomo[sś]ci\s*:?.*)\s*$";
        /// <summary>
        /// pomiedzy matches a line holding just "pomiędzy", optionally preceded by "zawarte" or
        /// "zawarty" and followed by a colon. pomiedzy_a matches a lone "a". pomiedzy_strona
        /// requires text after "pomiędzy" and a space or colon.
        /// </summary>
        private static string pomiedzy = @"^\s*(?<VALUE>(zawart[ey])?\s*pomi[eę]dzy\s*:?)\s*$";
        private static string pomiedzy_a = @"^\s*(?<VALUE>a\s*:?)\s*$";
        private static string pomiedzy_strona = @"^\s*(?<VALUE>.*pomi[eę]dzy(\s+|:).+)\s*$";
    }
}
