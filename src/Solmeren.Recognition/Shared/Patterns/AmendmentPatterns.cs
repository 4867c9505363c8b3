/*
 * Builds, as plain strings, the regular-expression fragments that recognise Polish amendment
 * wording: change lists, new wording, additions and repeals, in the act body or in its
 * attachments. Small leaf fragments (ChangesPattern, NewWordingTypePattern, AddPattern,
 * RepealPattern, LikeThatPattern) are joined with the case-specific act-type fragments from
 * BasePatterns into larger alternations. IsAmendmentRegulationPattern combines six of those under
 * one named group. Every getter rebuilds its string on each access with no caching, so an edit to
 * a leaf fragment changes every composite that embeds it.
 */
using System.Text;

namespace Solmeren.Recognition.Shared.Patterns
{
    public static class AmendmentPatterns
    {
        public static string IsAmendmentRegulationPattern
        {
            get
            {
                // A caller can test the IS_AMENDMENT group for success to see whether the text is
                // any kind of amendment, then inspect the inner groups for the branch. At a given
                // start position the branches are tried left to right, and the first one that
                // succeeds wins.
                return new StringBuilder("(?<")
                    .Append(RegexGroups.IS_AMENDMENT)
                    .Append(">(")
                    .Append(IsAmendmentRegulationInActPattern).Append("|")
                    .Append(IsAmendmentRegulationChangeActPattern).Append("|")
                    .Append(IsAmendmentRegulationChangeActTextPattern).Append("|")
                    .Append(IsAmendmentRegulationChangeActInTextPattern).Append("|")
                    .Append(IsRepealRegulationChangePattern).Append("|")
                    .Append(AttachmentRegulationPattern)
                    .Append("))")
                    .ToString();
            }
        }

        public static string IsAmendmentRegulationInActPattern
        {
            get
            {
                // Example: 'w uchwale ... wprowadza się następujące zmiany'. The lazy '.+?' keeps
                // the gap as short as possible, so the nearest change phrase after the act type
                // ends the match.
                return new StringBuilder("(?<")
                    .Append(RegexGroups.IS_AMENDMENT_IN_ACT)
                    .Append(">w\\s+")
                    .Append(BasePatterns.LegalActTypeLocativePattern)
                    .Append(".+?")
                    .Append(ChangesTypePattern)
                    .Append(")")
                    .ToString();
            }
        }

        public static string IsAmendmentRegulationChangeActPattern
        {
            get
            {
                // The same IS_AMENDMENT_CHANGE_ACT name is reused by the next two patterns. .NET
                // accepts duplicate group names, and the group holds the capture of whichever
                // branch matched.
                return new StringBuilder("(?<")
                    .Append(RegexGroups.IS_AMENDMENT_CHANGE_ACT)
                    .Append(">zmienia\\s+się\\s+")
                    .Append(BasePatterns.LegalActTypeAccusativePattern)
                    .Append(".+?")
                    .Append(LikeThatPattern)
                    .Append(")")
                    .ToString();
            }
        }

        public static string IsAmendmentRegulationChangeActTextPattern
        {
            get
            {
                // The opening is 'zmienia się treść', 'zmienia się §...' or 'zmienić treść...'
                // before a genitive act type. The match then ends at either a LikeThatPattern
                // phrase or the literal 'który otrzymuje brzmienie'.
                return new StringBuilder("(?<")
                    .Append(RegexGroups.IS_AMENDMENT_CHANGE_ACT)
                    .Append(">(zmienia\\s+się\\s+(tre[śs][ćc]\\s+|§.+?)|zmienić\\s+treść.+?)")
                    .Append(BasePatterns.LegalActTypeGenitivePattern)
                    .Append(".+?(")
                    .Append(LikeThatPattern)
                    .Append("|")
                    .Append("który\\s+otrzymuje\\s+brzmienie")
                    .Append("))")
                    .ToString();
            }
        }

        public static string IsAmendmentRegulationChangeActInTextPattern
        {
            get
            {
                return new StringBuilder("(?<")
                    .Append(RegexGroups.IS_AMENDMENT_CHANGE_ACT)
                    .Append(">w\\s+treści\\s+")
                    .Append(BasePatterns.LegalActTypeGenitivePattern)
                    .Append(".+?")
                    .Append(ChangesTypePattern)
                    .Append(")")
                    .ToString();
            }
        }

        public static string IsRepealRegulationChangePattern
        {
            get
            {
                // Shares the IS_AMENDMENT_IN_ACT name with IsAmendmentRegulationInActPattern. It
                // ends at a repeal phrase such as 'uchyla się' instead of a change phrase.
                return new StringBuilder("(?<")
                    .Append(RegexGroups.IS_AMENDMENT_IN_ACT)
                    .Append(">w\\s+")
                    .Append(BasePatterns.LegalActTypeLocativePattern)
                    .Append(".+?")
                    .Append(RepealPattern)
                    .Append(")")
                    .ToString();
            }
        }

        public static string AttachmentRegulationPattern
        {
            get
            {
                return new StringBuilder("(")
                    .Append(AttachmentAmendmentNewWordingRegulationPattern).Append("|")
                    .Append(ChangeAttachmentAmendmentRegulationPattern).Append("|")
                    .Append(InAttachmentAmendmentRegulationPattern)
                    .Append(")")
                    .ToString();
            }
        }

        public static string ChangesTypePattern
        {
            get
            {
                // AddPattern brings its REGULATION group, so every pattern embedding this one also
                // exposes REGULATION.
                return new StringBuilder("(").Append(ChangesPattern).Append("|").Append(NewWordingTypePattern).Append("|").Append(AddPattern).Append(")").ToString();
            }
        }

        public static string LikeThatPattern
        {
            get
            {
                // Matches 'w ten sposób, że', 'w ten sposob iż' or 'w sposób następujący'. The
                // optional comma and the [óo] classes tolerate missing punctuation and diacritics.
                string otherPattern = "(w\\s+ten\\s+spos[óo]b(,)?\\s+(że|iż)|w\\s+spos[óo]b\\s+nast[eę]puj[aą]cy)";
                return otherPattern;
            }
        }
        public static string ChangesPattern
        {
            get
            {
                // The second branch runs lazily from 'wyrazy' or 'słowo' to the first 'zastępuje
                // się wyrazami/słowem'. The quoted old words therefore sit inside the match, not
                // in a group.
                string otherPattern =
                    "((wprowadza(\\s+się|m)|wprowadzić)\\s+następujące\\s+zmiany|(wyrazy|s[lł]owo).+?zast[eę]puje\\s+si[eę]\\s+(wyrazami|s[łl]owem))";
                return otherPattern;
            }
        }
        public static string AddPattern
        {
            get
            {
                // REGULATION takes the shortest text after 'dodaje się' that is followed by 'w
                // brzmieniu', 'następującej treści' or a colon. Traced on 'dodaje się ust. 3 w
                // brzmieniu:' it captures ' ust. 3 '.
                string otherPattern =
                    "(dodaje\\s+si[ęe](?<REGULATION>.+?)(w\\s+brzmieniu|następującej\\s+treści|:))";
                return otherPattern;
            }
        }
        public static string NewWordingTypePattern
        {
            get
            {
                // The optional 'który/która/które' prefix lets the wording phrase follow a
                // relative clause. Both ', który otrzymuje nowe brzmienie' and 'przyjmuje postać'
                // match.
                string otherPattern =
                    "(((,?\\s*któr[yea]\\s+)?(otrzymuj[eą]|przyjmuj[eą])\\s+(nast[eę]puj[aą]c[eą]\\s+)?(now[eą]\\s+)?(brzmienie|tre[śs][ćc]|postać))|zmienia\\s+si[ęe]\\s+tre[śs][ćc])"; 
                return otherPattern;
            }
        }

        public static string RepealPattern
        {
            get
            {
                return "((uchyla|skreśla)\\s+się)";
            }
        }

        public static string ChildAmendmentRegulationPattern
        {
            get
            {
                return new StringBuilder("(")
                    .Append(NewWordingTypePattern).Append("|")
                    .Append(RepealPattern).Append("|")
                    .Append(ChangesPattern).Append("|")
                    .Append(AddPattern).Append(")").ToString();
            }
        }
        public static string AttachmentAmendmentNewWordingRegulationPattern
        {
            get
            {
                return new StringBuilder("((za[łl][ąa]cznik|regulamin).+?(do\\s+)?")
                    .Append(BasePatterns.LegalActTypeGenitivePattern)
                    .Append(".+?")
                    .Append(NewWordingTypePattern)
                    .Append(")").ToString();
            }
        }
        public static string AttachmentAmendmentNewElementRegulationPattern
        {
            get
            {
                // Both number captures are lazy, so each stops at the first following keyword.
                // Traced on 'dodaje się załącznik nr 5 w brzmieniu określonym w załączniku nr 2 do
                // niniejszej uchwały', REPLACED_ATTACHMENT_NR holds '5 ' and
                // REPLACING_ATTACHMENT_NR holds '2 '.
                return new StringBuilder("dodaje\\s+się\\s+(załącznik(i)?|regulamin)\\s+(nr\\s*)?(?<")
                    .Append(RegexGroups.REPLACED_ATTACHMENT_NR)
                    .Append(">.*?)")
                    .Append("(do\\s+(uchwały|zarządzenia)\\s+.*?)?(w\\s+brzmieniu(\\,?\\s+jak|\\s+określonym)\\s+w\\s+załączniku|stanowiący\\s+załącznik)\\s+(nr\\s*)?(?<")
                    .Append(RegexGroups.REPLACING_ATTACHMENT_NR)
                    .Append(">.*?)")
                    .Append("do\\s+(niniejsze(j|go)\\s+)?(uchwały|zarządzenia)")
                    .ToString();
            }
        }
        public static string AttachmentAmendmentAnulledRegulationPattern
        {
            get
            {
                // No whitespace is allowed before the repeal phrase, so trailing spaces stay in
                // the number capture. On 'załącznik nr 3 uchyla się', REPLACED_ATTACHMENT_NR holds
                // '3 '.
                return new StringBuilder("(?<BEFORE>(załącznik)\\s+(nr\\s*)?(?<")
                    .Append(RegexGroups.REPLACED_ATTACHMENT_NR)
                    .Append(">.*?)")
                    .Append("(pt.+?)?)")
                    .Append(RepealPattern)
                    .ToString();
            }
        }

        public static string AttachmentAmendmentAnulled2RegulationPattern
        {
            get
            {
                // '^' and '$' make the pattern span the whole input, which must open with the
                // repeal phrase. On 'uchyla się załącznik nr 4' the lazy number capture grows
                // until '$' can match and holds '4'. A 'pt.' or quoted title may follow the
                // number.
                return new StringBuilder("^\\s*")
                    .Append(RepealPattern)
                    .Append("\\s*(?<BEFORE>(załącznik)\\s+(nr\\s*)?(?<")
                    .Append(RegexGroups.REPLACED_ATTACHMENT_NR)
                    .Append(">.*?)")
                    .Append(")((pt\\.?|")
                    .Append("\"|„|,,).+?)?$")
                    .ToString();
            }
        }
        public static string InAttachmentAmendmentRegulationPattern
        {
            get
            {
                return new StringBuilder("(w\\s+(za[łl][ąa]czniku|regulaminie).+?((do\\s+)?")
                    .Append(BasePatterns.LegalActTypeGenitivePattern)
                    .Append("|")
                    .Append("wprowadzonym\\s+")
                    .Append(BasePatterns.LegalActTypeDativePattern)
                    .Append(").+?")
                    .Append(ChangesTypePattern)
                    .Append(")")
                    .ToString();
            }
        }
        public static string ChangeAttachmentAmendmentRegulationPattern
        {
            get
            {
                return new StringBuilder("(zmienia\\s+się\\s+(za[łl][ąa]cznik|regulamin).+?(do\\s+)?")
                    .Append(BasePatterns.LegalActTypeGenitivePattern)
                    .Append(".+?")
                    .Append(LikeThatPattern)
                    .Append(")")
                    .ToString();
            }
        }

        public static string IsChangeWholeAttachmentPattern
        {
            get
            {
                // Traced on 'załącznik nr 1 do uchwały nr X otrzymuje brzmienie załącznika nr 2 do
                // niniejszej uchwały', the optional 'do uchwały ...' part absorbs 'do uchwały nr X
                // '. REPLACED_ATTACHMENT_NR gets '1 ' and REPLACING_ATTACHMENT_NR gets '2 '.
                return new StringBuilder("(?<")
                    .Append("SINGLE").Append(">")
                    .Append("(załącznik|\\s*w\\s+załączniku)\\s+(nr\\s*)?(?<")
                    .Append(RegexGroups.REPLACED_ATTACHMENT_NR)
                    .Append(">.*?)")
                    .Append("(do\\s+(uchwały|zarządzenia|ustawy|regulaminu|statutu|polityki)\\s+.*?)?(otrzymuje\\s+brzmienie|przyjmuje\\s+postać)(\\s+załącznika|,?\\s+(jak|określone)\\s+w\\s+załączniku)\\s+(nr\\s*)?(?<")
                    .Append(RegexGroups.REPLACING_ATTACHMENT_NR)
                    .Append(">.*?)")
                    .Append("do\\s+(niniejsze(j|go)\\s+)?(uchwały|zarządzenia|ustawy|regulaminu|statutu)")
                    .Append(")")
                    .ToString();
            }
        }

        public static string IsChangeWholeAttachmentMultiplePattern
        {
            get
            {
                // Each number capture takes everything between its keywords, so a list such as '1
                // i 2 ' stays in one capture.
                return new StringBuilder("(?<")
                    .Append("MULTIPLE")
                    .Append(">")
                    .Append("załączniki\\s+(nr\\s*)?(?<")
                    .Append(RegexGroups.REPLACED_ATTACHMENT_NR)
                    .Append(">.*?)")
                    .Append("(do\\s+(uchwały|zarządzenia|ustawy|regulaminu|statutu)\\s+.*?)?(otrzymują|przyjmują)\\s+(odpowiednio\\s+)?(brzmienie|postać)\\s+załączników\\s+(nr\\s*)?(?<")
                    .Append(RegexGroups.REPLACING_ATTACHMENT_NR)
                    .Append(">.*?)")
                    .Append("do\\s+(niniejsze(j|go)\\s+)?(uchwały|zarządzenia|ustawy|regulaminu|statutu)")
                    .Append(")")
                    .ToString();
            }
        }

        /// <summary>
        /// BEFORE runs from a unit marker ('art.', '§', 'ust.', 'pkt', ...) up to the wording
        /// phrase, and AFTER runs to the end. The lookbehind rejects a marker right after
        /// 'stosownie do '. On '§ 2 otrzymuje brzmienie: ...', BEFORE is '§ 2 ' and AFTER is ':
        /// ...'.
        /// </summary>
        public static string AmendmentRegulationNewWordingPattern =>
            new StringBuilder("(\\s+w)?\\s*")
                .Append("(?<!stosownie\\s+do\\s+)")
                .Append("(?<BEFORE>")
                .Append("(art(\\.|yku(le|ł))?|§|par(\\.|agraf(ie)?)?|ust(\\.|ęp(ie)?)?|pkt\\.?|punk(cie|t)|lit(\\.?|er(ze|a))|za[łl][ąa]czniku|regulaminie|częś(ć|ci)|księ(ga|dze)|(dzia|rozdzia|oddzia|tytu)(ł|le))(\\s+|[0-9]).+?)")
                .Append(NewWordingTypePattern).Append("(?<AFTER>.+?)$").ToString();

        public static string AmendmentRegulationTitleNewWordingPattern =>
            new StringBuilder("tytuł\\s+(uchwały|zarządzenia|ustawy)\\s+")
                .Append(NewWordingTypePattern).Append("(?<AFTER>.+?)$").ToString();
         
        /// <summary>
        /// With the unit before the phrase ('w § 3 uchyla się ust. 2'), BEFORE is '§ 3 ' and AFTER
        /// is ' ust. 2'. With it after ('uchyla się ust. 2 w § 3'), AFTER stops lazily at ' ust. 2'
        /// and RegexGroups.BEFORE_2 takes '§ 3'.
        /// </summary>
        public static string RepealRegulationPattern =>
            new StringBuilder("(").Append("\\s*w\\s+(?<BEFORE>(art\\.?|§|ust\\.?|pkt|par(agrafie|\\.)?|lit(\\.|erze)?).+?)").Append("|")
                .Append("^\\s*").Append(")")
                .Append(RepealPattern)
                .Append("(?<").Append(RegexGroups.AFTER).Append(">").Append(".+?)")
                .Append("(").Append("\\s*w\\s+(?<" + RegexGroups.BEFORE_2 + ">(art\\.?|§|ust\\.?|pkt|par(agrafie|\\.)?|lit(\\.|erze)?).+?)")
                .Append(")?$")
                .ToString();

        /// <summary>
        /// A unit reference must open the input, followed directly by the repeal phrase and then
        /// ',', ';' or '.'. The unit text is stored in RegexGroups.AFTER.
        /// </summary>
        public static string RepealRegulation2Pattern =>
            new StringBuilder("(^\\s*")
                .Append("(?<" + RegexGroups.AFTER + ">(art\\.?|§|ust\\.?|pkt|par(agrafie|\\.)?).+?))")
                .Append(RepealPattern)
                .Append("\\s*(,|;|\\.)")
                .ToString();

        /// <summary>
        /// AddPattern is preceded by 'do/w &lt;main&gt; po &lt;before&gt;', by 'do/w &lt;main&gt;'
        /// or by the start of input. On 'w § 2 po ust. 1 dodaje się ...:', MAIN_REGULATION is '§ 2
        /// ' and RegexGroups.BEFORE is 'ust. 1 '.
        /// </summary>
        public static string AddNewElementRegulationChangePattern =>
            new StringBuilder("(\\s*((do|w)\\s*(?<" + RegexGroups.MAIN_REGULATION + ">.+?))?")
                .Append("po\\s+(?<" + RegexGroups.BEFORE + ">.+?)")
                .Append("|").Append("(do|w)\\s+(?<" + RegexGroups.MAIN_REGULATION + ">.+?)")
                .Append("|").Append("^\\s*")
                .Append(")").Append(AddPattern)
                .ToString();           
        /// <summary>
        /// ' i ' must sit right before 'dodaje się'. On 'w pkt 3 kropkę zastępuje się przecinkiem i
        /// dodaje się pkt 4:', PREV_REGULATION holds 'pkt 3 kropkę zastępuje się przecinkiem'.
        /// </summary>
        public static string ReplaceCharAndAddNewElementRegulationChangePattern =>
            new StringBuilder("\\s*((do|w)\\s+(?<" + RegexGroups.PREV_REGULATION + ">.+?))?")
                .Append("\\s+i\\s+")
                .Append(AddPattern)
                .ToString();           
    }
}
