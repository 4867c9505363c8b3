/*
 * Turns a regex match on a legal-act reference into a LegalActTitleRecognitionModel. Named groups
 * supply the type, issuing body, date and number, and the TITLE group is cut down to the act's
 * subject. When the title names further acts, they are parsed by recursing through
 * GetLegalActsFromTitle and returned through the out list, with offsets rebased to the outer
 * input. The string entry points narrow the text to an amendment fragment, try patterns in a fixed
 * order and pass the first match to the same builder. A journal parser, injected or created
 * locally, strips the journal reference from the title and fills the journal fields.
 */
using Solmeren.Recognition.Services.Interfaces;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Patterns;
using Solmeren.Recognition.Shared.Services;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using CommonShared.Models.Recognition.Regulation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.Services.Services
{
    public class LegalActTitleRecognitionService : BaseRecognitionService, ILegalActTitleRecognitionService
    {
        private readonly IJournalParser _journalParser;

        public LegalActTitleRecognitionService(IJournalParser journalParser)
        {
            _journalParser = journalParser;
            // A null injection falls back to a locally created JournalParser, so _journalParser is
            // set after construction.
            if (_journalParser.IsNull())
            {
                _journalParser = new JournalParser();
            }
        }

        /// <summary>
        /// LegalActTitleStartIndex is match.Index, which is relative to the string the match was
        /// run on. The legalActType argument is only a default that a successful LEGAL_ACT_TYPE
        /// group replaces. legalActsInTitle is always assigned a list, and it stays empty unless
        /// the TITLE group names other acts. Without a TITLE group, Subject and the journal fields
        /// stay unset.
        /// </summary>
        public LegalActTitleRecognitionModel GetLegalActRecognitionModel(Match match, LegalActType legalActType, out List<LegalActTitleRecognitionModel> legalActsInTitle)
        {
            legalActsInTitle = new List<LegalActTitleRecognitionModel>();
            var legalActTitleRecognitionModel = new LegalActTitleRecognitionModel()
            {
                LegalActType = legalActType,
                LegalActTitleStartIndex = match.Index
            };
            var legalActTypeGroup = GetGroup(match.Groups, "LEGAL_ACT_TYPE");
            if (legalActTypeGroup.Success)
            {
                legalActTitleRecognitionModel.LegalActType = GetLegalActTypeFromString(legalActTypeGroup.Value);
            }

            var legislativeBodyNameGroup = GetGroup(match.Groups, "LEGISLATIVE_BODY");
            if (legislativeBodyNameGroup.Success)
            {
                legalActTitleRecognitionModel.LegislativeBodyName = legislativeBodyNameGroup.Value;
            }

            var dateGroup = GetGroup(match.Groups, "DATE");
            if (dateGroup.Success)
            {
                legalActTitleRecognitionModel.Date = GetDateByString(dateGroup.Value);
            }

            var documentNumberGroup = GetGroup(match.Groups, "DOCUMENT_NUMBER");
            if (documentNumberGroup.Success)
            {
                legalActTitleRecognitionModel.Number = documentNumberGroup.Value;
            }

            var titleGroup = GetGroup(match.Groups, "TITLE");
            if (titleGroup.Success)
            {
                // legalActTitle is truncated step by step below, while titleGroup.Value stays
                // intact so the changing-act branch can restore the full title.
                var legalActTitle = titleGroup.Value;
                //regexy do wykluczenia
                var changingActTitleToIgnoreRegex = new Regex(BasePatterns.FullLegalActInfoWithoutYearPattern, regOptions);
                var changingActTitleToIgnoreMatch = changingActTitleToIgnoreRegex.Match(titleGroup.Value);

                //regex do tytułu nowej albo zmienianej ustawy
                var changedActTitleToIgnoreRegex = new Regex(BasePatterns.FullLegalActInfoPattern, regOptions);
                var changedActTitleToIgnoreMatch = changedActTitleToIgnoreRegex.Match(titleGroup.Value);
                // The earlier-starting match wins, and at the same start the longer one wins. For
                // example, if both start at offset 30 with lengths 40 and 55, the 55-character
                // FullLegalActInfoPattern match is used. If only one of the two succeeded, that
                // one is used.
                if (changedActTitleToIgnoreMatch.Success && (!changingActTitleToIgnoreMatch.Success || changedActTitleToIgnoreMatch.Index < changingActTitleToIgnoreMatch.Index ||
                    changedActTitleToIgnoreMatch.Index == changingActTitleToIgnoreMatch.Index && changedActTitleToIgnoreMatch.Length > changingActTitleToIgnoreMatch.Length)) changingActTitleToIgnoreMatch = changedActTitleToIgnoreMatch;
                // The journal reference is looked for only in the already truncated title, so a
                // reference inside a cut-off nested act does not fill this model's journal fields.
                JournalWithText journalWithText;
                if (changingActTitleToIgnoreMatch.Success)
                {
                    // IndexOf finds the first occurrence of the matched text. That is the match's
                    // own position unless identical text appears earlier in the title. Everything
                    // from there on is dropped from the subject.
                    var changingActTitleToIgnoreIndex = legalActTitle.IndexOf(changingActTitleToIgnoreMatch.Value);
                    legalActTitle = legalActTitle.Substring(0, changingActTitleToIgnoreIndex).Trim();

                    //aktualizacja tytułu w przypadku, gdy ustawa wskazywana jest jako "ustawy zmieniającej"
                    legalActsInTitle = GetLegalActsFromTitle(changingActTitleToIgnoreMatch, legalActType, titleGroup.Index);

                    //Sprawdzenie czy tytuł zaczyna się od informacji "ustawy zmieniającej" czy "zmienianej"
                    //Jeżeli jest "ustawy zmieniającej" aktualizacja tytułu
                    if (new Regex(BasePatterns.ChangingActTitleToIgnorePattern, regOptionsWithSingleLine).IsMatch(legalActTitle) && legalActsInTitle.Any())
                    {
                        //Usunięcie się numeru ustawy ze listy wskazanych ustaw (wskazany tytuł, jest ustawą zmieniającą, a nie zmienianą)
                        legalActsInTitle.RemoveAt(0);

                        //aktualizacja tytułu, gdy wskazana jest "ustawa zmieniająca"
                        legalActTitle = titleGroup.Value;
                        if (legalActsInTitle.Any())
                        {
                            // Subtracting titleGroup.Index turns the stored offset back into a
                            // title offset. With TITLE at 40 and the next act stored at 65, the
                            // subject becomes the first 25 characters of the full title.
                            legalActTitle = legalActTitle.Substring(0, legalActsInTitle.First().LegalActTitleStartIndex - titleGroup.Index);
                        }
                    }

                    //dodatkowe sprawdzenie czy na pewno nie jest tytuł tylko pierwotnej ustawy
                    var rggw = new Regex(BasePatterns.ChangedActTitleToIgnorePattern, regOptionsWithSingleLine).Match(legalActTitle);
                    // This check runs on the title as left by the previous branch. When both
                    // patterns match, two leading entries are removed from the list. rggw.Index is
                    // an offset into that current title.
                    if (rggw.Success && legalActsInTitle.Any())
                    {
                        legalActsInTitle.RemoveAt(0);
                        legalActTitle = legalActTitle.Substring(0, rggw.Index);
                    }
                }
                //dziennik ustawy
                journalWithText = _journalParser.GetJournalWithText(legalActTitle, 0);

                // Journal data is copied only when a journal and its recognized text are both
                // present. Missing type, year or position become None or 0.
                if (journalWithText.IsNotNull() && journalWithText.RecognizedText.IsNotNullOrEmpty() && journalWithText.Journal.IsNotNull())
                {
                    legalActTitleRecognitionModel.JournalType = journalWithText.Journal.Type ?? JournalType.None;
                    legalActTitleRecognitionModel.JournalYear = journalWithText.Journal.Year ?? 0;
                    legalActTitleRecognitionModel.JournalPosition = journalWithText.Journal.Position ?? 0;
                    legalActTitleRecognitionModel.JournalNumber = journalWithText.Journal.Number;
                    // The parser was given legalActTitle with start 0, so StartIndex is an offset
                    // into legalActTitle, and the reference and everything after it are dropped.
                    legalActTitle = legalActTitle.Substring(0, journalWithText.StartIndex).Trim();
                    // A missing journal year falls back to the act's date. For example, a date in
                    // 2019 with journal year 0 gives JournalYear 2019.
                    if (legalActTitleRecognitionModel.JournalYear == 0 && legalActTitleRecognitionModel.Date.HasValue)
                    {
                        legalActTitleRecognitionModel.JournalYear = legalActTitleRecognitionModel.Date.Value.Year;
                    }
                }

                legalActTitleRecognitionModel.Subject = GetLegalActTitle(legalActTitle);
            }
            return legalActTitleRecognitionModel;
        }

        public LegalActType GetLegalActTypeFromString(string value)
        {
            // Newlines and hyphens are removed first, so a type word broken across lines joins
            // back up. Text up to and including the first case-insensitive "przyjętym" is
            // discarded, so only what follows it is mapped by GetLegalActTypeByAttributeValue.
            var legalActString = value.Replace("\n", "").Replace("-", "");
            var rrrr = new Regex("przyjętym", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            var ggg = rrrr.Match(legalActString);
            if (ggg.Success)
            {
                legalActString = legalActString.Substring(ggg.Index + ggg.Length).Trim();
            }
            var legalActType = legalActString.GetLegalActTypeByAttributeValue();

            return legalActType;
        }

        /// <summary>
        /// Returns null when no pattern matches. When the amendment pattern matches, only its
        /// matched text is searched, so LegalActTitleStartIndex is then relative to that fragment
        /// and not to the caller's text. The builder's out list is discarded.
        /// </summary>
        public LegalActTitleRecognitionModel GetLegalActRecognitionModel(string text)
        {
            var xxxx = new Regex(AmendmentPatterns.IsAmendmentRegulationPattern, regOptionsWithSingleLine);
            var xxxxMatch = xxxx.Match(text);
            if (xxxxMatch.Success)
            {
                text = xxxxMatch.Value;
            }

            // The six patterns are tried in this order and the first success is used. Reordering
            // them changes which groups fill the model whenever more than one pattern would match.
            var legalActRegex = new Regex(BasePatterns.FullLegalActInfoWithLocativeTypePattern, regOptionsWithSingleLine);
            var match = legalActRegex.Match(text);

            if (!match.Success)
            {
                var rgs = new Regex(BasePatterns.FullLegalActInfoWithOptionalTypeWithLocativePattern, regOptionsWithSingleLine);
                match = rgs.Match(text);
            }

            if (!match.Success)
            {
                var templeRegex3 = new Regex(BasePatterns.FullLegalActInfoWithLocativeTypeWithoutNumberPattern, regOptionsWithSingleLine);
                match = templeRegex3.Match(text);
            }

            if (!match.Success)
            {
                var templeRegex4 = new Regex(BasePatterns.FullLegalActInfoAdoptedByResolutionPattern, regOptionsWithSingleLine);
                match = templeRegex4.Match(text);
            }

            if (!match.Success)
            {
                var templeRegex5 = new Regex(BasePatterns.FullLawInfo, regOptionsWithSingleLine);
                match = templeRegex5.Match(text);
            }

            if (!match.Success)
            {
                var templeRegex6 = new Regex(BasePatterns.FullLegalActInfoWithOptionalTypeWithLocativeOneCharNumberPattern, regOptionsWithSingleLine);
                match = templeRegex6.Match(text);
            }

            if (match.Success)
            {
                var legalActsInTitle = new List<LegalActTitleRecognitionModel>();
                return GetLegalActRecognitionModel(match, LegalActType.nieokreslony, out legalActsInTitle);
            }

            return null;
        }

        /// <summary>
        /// Tries the combined all-types pattern first. If that fails, it delegates with the already
        /// narrowed text, where the amendment pattern is applied again and the six-pattern cascade
        /// runs, so the result can still be null.
        /// </summary>
        public LegalActTitleRecognitionModel GetLegalActRecognitionModelBasedOnAllActTypes(string text)
        {
            var xxxx = new Regex(AmendmentPatterns.IsAmendmentRegulationPattern, regOptionsWithSingleLine);
            var xxxxMatch = xxxx.Match(text);
            if (xxxxMatch.Success)
            {
                text = xxxxMatch.Value;
            }

            var regex = new Regex(LegalActInfoPatterns.allLegalActTypesPattern, regOptionsWithSingleLine);
            var match = regex.Match(text);
            if (match.Success)
            {
                var legalActsInTitle = new List<LegalActTitleRecognitionModel>();
                return GetLegalActRecognitionModel(match, LegalActType.nieokreslony, out legalActsInTitle);
            }

            return GetLegalActRecognitionModel(text);
        }

        /// <summary>
        /// Each step removes everything from its match to the end, runs once, and runs in this
        /// fixed order. With no earlier step matching, "o podatkach, oraz" loses "oraz" and then
        /// the comma, giving "o podatkach". In "o podatkach oraz," only the comma goes, because the
        /// "oraz" step has already run.
        /// </summary>
        public string GetLegalActTitle(string value)
        {
            var titleBuilder = new StringBuilder(value.Trim());

            var ssssx = new Regex(BasePatterns.ChengedRegulationsAfterTitlePattern, regOptionsWithSingleLine);
            var ssss = ssssx.Match(titleBuilder.ToString());

            if (ssss.Success)
            {
                titleBuilder.Remove(ssss.Index, titleBuilder.Length - ssss.Index);
            }

            var rggw = new Regex(BasePatterns.ChangedActTitleToIgnorePattern, regOptions);
            var rggwMatch = rggw.Match(titleBuilder.ToString());
            if (rggwMatch.Success)
            {
                titleBuilder.Remove(rggwMatch.Index, titleBuilder.Length - rggwMatch.Index);
            }

            // Drops the tail that starts at "zwaną", "zwana" or "zwany" followed by "dalej",
            // including an optional comma and the whitespace before it.
            var rrrr = new Regex(",?\\s+zwan[ąay]\\s+dalej.+?$", regOptionsWithSingleLine);
            var ggg = rrrr.Match(titleBuilder.ToString());

            if (ggg.Success)
            {
                titleBuilder.Remove(ggg.Index, titleBuilder.Length - ggg.Index);
            }

            var rrrt = new Regex("oraz\\s*$", regOptionsWithSingleLine);
            var ggggt = rrrt.Match(titleBuilder.ToString());
            if (ggggt.Success)
            {
                titleBuilder.Remove(ggggt.Index, titleBuilder.Length - ggggt.Index);
            }

            var qwert = new Regex(",\\s*$", regOptionsWithSingleLine);
            ggggt = qwert.Match(titleBuilder.ToString());
            if (ggggt.Success)
            {
                titleBuilder.Remove(ggggt.Index, titleBuilder.Length - ggggt.Index);
            }

            // Whitespace is required before "i", so a title whose last word merely ends in "i" is
            // not cut.
            var asdf = new Regex("\\s+i\\s*$", regOptionsWithSingleLine);
            ggggt = asdf.Match(titleBuilder.ToString());
            if (ggggt.Success)
            {
                titleBuilder.Remove(ggggt.Index, titleBuilder.Length - ggggt.Index);
            }

            // Removes a trailing "1)", allowing whitespace inside it and an optional colon before
            // it. For example, "o drogach1)" becomes "o drogach".
            var poi = new Regex("(:\\s*)?1\\s*\\)\\s*$", regOptionsWithSingleLine);
            ggggt = poi.Match(titleBuilder.ToString());
            if (ggggt.Success)
            {
                titleBuilder.Remove(ggggt.Index, titleBuilder.Length - ggggt.Index);
            }

            // Removes a "(dz." left unclosed at the end, together with any whitespace after it.
            var ghj = new Regex("\\(dz\\.\\s*$", regOptionsWithSingleLine);
            ggggt = ghj.Match(titleBuilder.ToString());
            if (ggggt.Success)
            {
                titleBuilder.Remove(ggggt.Index, titleBuilder.Length - ggggt.Index);
            }

            // Covers both the abbreviated and the spelled-out forms, with ź or ż and with the
            // parentheses optional. Both "(z późn. zm.)" and "z późniejszymi zmianami" are
            // removed.
            var bnm = new Regex("\\(?z\\s+pó[źż]n(\\.|iejszymi)\\s*zm(\\.|ianami)\\)?\\s*$", regOptionsWithSingleLine);
            ggggt = bnm.Match(titleBuilder.ToString());
            if (ggggt.Success)
            {
                titleBuilder.Remove(ggggt.Index, titleBuilder.Length - ggggt.Index);
            }

            RemovePauseChars(titleBuilder);

            return titleBuilder.ToString().Trim();
        }

        /// <summary>
        /// Zwraca listę ustaw ze wskazanej części tytułu
        /// </summary>
        /// <param name="titleMatch">Wskazany na podstawie regex część zawierająca informacje o ustawie zmieniającej</param>
        /// <returns>Zwraca listę ustaw</returns>
        private List<LegalActTitleRecognitionModel> GetLegalActsFromTitle(Match titleMatch, LegalActType legalActType, int titleGroupIndex)
        {
            var legalActs = new List<LegalActTitleRecognitionModel>();
            var legalActsInTitle = new List<LegalActTitleRecognitionModel>();

            // This recurses into the match-based builder, so nested titles resolve as deep as the
            // patterns keep finding acts. The fragment's own act comes first in the result,
            // followed by its nested acts. Every start index has titleGroupIndex added, because
            // the fragment match and the nested results are relative to the outer title text.
            var subLegalActTitleRecognitionModel = GetLegalActRecognitionModel(titleMatch, legalActType, out legalActsInTitle);
            subLegalActTitleRecognitionModel.LegalActTitleStartIndex += titleGroupIndex;
            legalActs.Add(subLegalActTitleRecognitionModel);

            if (legalActsInTitle.Any())
            {
                foreach (var item in legalActsInTitle)
                {
                    item.LegalActTitleStartIndex += titleGroupIndex;
                }
                legalActs.AddRange(legalActsInTitle);
            }
            return legalActs;
        }

    }
}
