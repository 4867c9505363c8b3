/*
 * Expands a legal-act unit whose article, paragraph, sub-paragraph, point or letter field holds a
 * dash range into one unit per value, and checks units against the service. GetMultiplyUnitType
 * finds the ranged field. GetUnitsOfMultiplyValue splits that field into its two ends, builds the
 * list of values in between and clones the unit once per value. Letter ranges are stepped locally;
 * number ranges are stepped through numbering candidates and, when a journal is given, each
 * candidate is probed against the service. CheckUnitsOfMultiplyValue then passes each clone to
 * CheckUnitAndMapResult, which writes the returned status onto it. Every service call goes through
 * CheckUnitFromBelteto, which picks the inherited CheckUnit or CheckUnitInDetails.
 */
using CommonShared.Enumerations;
using CommonShared.Helpers;
using CommonShared.Models.BELTETO;
using CommonShared.BeltetoBrameBex.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace CommonShared.BeltetoBrameBex.Services
{
    /// <summary>
    /// Declares no fields of its own, so each method works only from its arguments and the
    /// inherited check calls.
    /// </summary>
    public class BeltetoBrameBexUnitsService : BeltetoBrameBexBaseService, IBeltetoBrameBexUnitsService
    {
        #region Public functions

        /// <summary>
        /// The caller supplies the type, usually from GetMultiplyUnitType. Only the field named by
        /// type is expanded; the other numbering fields are copied unchanged into every clone.
        /// </summary>
        public async Task<List<LegalActUnitBeltetoModel>> GetUnitsOfMultiplyValue(HttpClient client, LegalActUnitBeltetoModel unit, LegalActUnitType type, JournalBeltetoModel journal, DateTime documentDate)
        {
            var regOptions = RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;
            List<LegalActUnitBeltetoModel> units = new List<LegalActUnitBeltetoModel>();

            // The lazy first group stops at the first hyphen or en dash, so "3–7" splits into "3"
            // and "7", while "3-5-7" splits into "3" and "5-7". With no dash the match fails and
            // both ends read as empty strings, which yields a single clone with an empty field.
            var pattern = "(?<FIRST_NR>.*?)(–|-)(?<LAST_NR>.*)";
            var firstNr = "";
            var lastNr = "";
            var unitValue = this.GetUnitValueByType(unit, type);

            List<string> values = new List<string>();
            var regEx = new Regex(pattern, regOptions);
            var match = regEx.Match(unitValue);
            firstNr = this.GetGroupValue(match.Groups, "FIRST_NR");
            lastNr = this.GetGroupValue(match.Groups, "LAST_NR");

            // Letter ranges need no service call. Every other type, None included, takes the
            // numeric path, which may query the service.
            if (type != LegalActUnitType.Letter)
            {
                values = await this.GetValuesOfNumbers(client, unit, type, firstNr, lastNr, journal, documentDate);
            }
            else
            {
                values = this.GetValuesOfLetters(firstNr, lastNr);
            }

            foreach (var v in values)
            {
                // The clones are built in range order, so the returned list follows the order of
                // the values.
                var newUnit = this.GetCloneUnit(unit, type, v);
                units.Add(newUnit);
            }

            return units;
        }

        /// <summary>
        /// Each clone is checked in detail and awaited before the next one starts. The same clone
        /// objects are returned, now carrying their statuses.
        /// </summary>
        public async Task<List<LegalActUnitBeltetoModel>> CheckUnitsOfMultiplyValue(HttpClient client, LegalActUnitBeltetoModel unit, LegalActUnitType type, JournalBeltetoModel journal, DateTime documentDate)
        {
            var units = await this.GetUnitsOfMultiplyValue(client, unit, type, journal, documentDate);

            foreach (var newUnit in units)
            {
                await this.CheckUnitAndMapResult(client, journal, documentDate, newUnit, true);
            }

            return units;
        }

        public async Task CheckUnitAndMapResult(HttpClient client, JournalBeltetoModel journal, DateTime documentDate, LegalActUnitBeltetoModel unit, bool checkInDetails)
        {
            // The unit's own letter is passed through here, unlike the numeric probes, which
            // always send an empty letter.
            var result = await this.CheckUnitFromBelteto(client, journal, unit.ArticleUnit, unit.ParagraphUnit, unit.SubParagraphUnit, unit.PointUnit, unit.LetterUnit, documentDate, checkInDetails);

            // With no result, the unit keeps whatever Status and StatusDetails it already had.
            if (result.IsNotNull())
            {
                unit.Status = result.Status;
                unit.StatusDetails = result.StatusDetails;
            }
        }

        /// <summary>
        /// The fields are tested in a fixed order from article to letter, and the first one holding
        /// a hyphen or en dash wins. A unit with ranges in both article and point therefore reports
        /// Article.
        /// </summary>
        public LegalActUnitType GetMultiplyUnitType(LegalActUnitBeltetoModel unit)
        {
            if (unit.ArticleUnit.Contains("-") || unit.ArticleUnit.Contains("–"))
            {
                return LegalActUnitType.Article;
            }
            else if (unit.ParagraphUnit.Contains("-") || unit.ParagraphUnit.Contains("–"))
            {
                return LegalActUnitType.Paragraph;
            }
            else if (unit.SubParagraphUnit.Contains("-") || unit.SubParagraphUnit.Contains("–"))
            {
                return LegalActUnitType.SubParagraph;
            }
            else if (unit.PointUnit.Contains("-") || unit.PointUnit.Contains("–"))
            {
                return LegalActUnitType.Point;
            }
            else if (unit.LetterUnit.Contains("-") || unit.LetterUnit.Contains("–"))
            {
                return LegalActUnitType.Letter;
            }
            else return LegalActUnitType.None;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Only the five numbering fields are copied, so Status and StatusDetails are not carried
        /// over from the source. A type of None leaves the clone as a plain copy.
        /// </summary>
        private LegalActUnitBeltetoModel GetCloneUnit(LegalActUnitBeltetoModel unit, LegalActUnitType type, string v)
        {
            var newUnit = new LegalActUnitBeltetoModel
            {
                ArticleUnit = unit.ArticleUnit,
                LetterUnit = unit.LetterUnit,
                ParagraphUnit = unit.ParagraphUnit,
                PointUnit = unit.PointUnit,
                SubParagraphUnit = unit.SubParagraphUnit
            };

            switch (type)
            {
                case LegalActUnitType.Article:
                    newUnit.ArticleUnit = v;
                    break;
                case LegalActUnitType.Paragraph:
                    newUnit.ParagraphUnit = v;
                    break;
                case LegalActUnitType.SubParagraph:
                    newUnit.SubParagraphUnit = v;
                    break;
                case LegalActUnitType.Point:
                    newUnit.PointUnit = v;
                    break;
                case LegalActUnitType.Letter:
                    newUnit.LetterUnit = v;
                    break;
            }

            return newUnit;
        }

        /// <summary>
        /// Returns an empty string when groups is null. A failed match gives groups whose Value is
        /// empty, so that case also yields "".
        /// </summary>
        protected string GetGroupValue(GroupCollection groups, string groupName)
        {
            var value = "";

            if (groups != null)
            {
                if (groups[groupName] != null)
                {
                    return groups[groupName].Value;
                }
            }

            return value;
        }

        private string GetUnitValueByType(LegalActUnitBeltetoModel unit, LegalActUnitType type)
        {
            switch (type)
            {
                case LegalActUnitType.Article:
                    return unit.ArticleUnit;
                case LegalActUnitType.Paragraph:
                    return unit.ParagraphUnit;
                case LegalActUnitType.SubParagraph:
                    return unit.SubParagraphUnit;
                case LegalActUnitType.Point:
                    return unit.PointUnit;
                case LegalActUnitType.Letter:
                    return unit.LetterUnit;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// firstNr always comes first in the list. lastNr is appended once, when the walk reaches
        /// or passes it. The other fields start from the source unit, so each probe checks a
        /// candidate in its full article, paragraph and point context.
        /// </summary>
        private async Task<List<string>> GetValuesOfNumbers(HttpClient client, LegalActUnitBeltetoModel unit, LegalActUnitType type, string firstNr, string lastNr, JournalBeltetoModel journal, DateTime documentDate)
        {
            var values = new List<string>();
            var nextVal = firstNr;

            values.Add(firstNr);
            var articleNr = unit.ArticleUnit;
            var paragraphNr = unit.ParagraphUnit;
            var subParagraphNr = unit.SubParagraphUnit;
            var pointNr = unit.PointUnit;
            // NUM captures the first run of digits, so for "12a" it is "12". Bounds checks compare
            // only this numeric part and ignore any letter suffix.
            var numVal = new Regex("(?<NUM>[0-9]+)[a-z]*", RegexOptions.IgnoreCase);
            var match = numVal.Match(lastNr);
            var lastNrInt = GetGroupValue(match.Groups, "NUM").FastToInteger();

            while (nextVal != lastNr)
            {
                // Index 1 is read without a count check, so the helper's result must hold at least
                // two entries. Index 1 is probed first, and index 0 is the value the outer walk
                // advances to.
                var nextValues = UnitNumberingHelper.NextValuesOfDigitLetter(nextVal);
                var valueToCheck = nextValues[1];
                // Without a journal no service call is made, and the walk steps only through index
                // 0 candidates.
                if (journal != null)
                {
                    var nextValuesOfValueToCheck = new List<string>();
                    LegalActUnitBaseBeltetoModel result = null;
                    // Keeps stepping through index 1 candidates while the service answers. It
                    // stops on a null result, on reaching lastNr or once the numeric part passes it.
                    do
                    {
                        // Only the field for type is replaced. Letter has no case because
                        // GetUnitsOfMultiplyValue never sends letter ranges here.
                        switch (type)
                        {
                            case LegalActUnitType.Article:
                                articleNr = valueToCheck;
                                break;
                            case LegalActUnitType.Paragraph:
                                paragraphNr = valueToCheck;
                                break;
                            case LegalActUnitType.SubParagraph:
                                subParagraphNr = valueToCheck;
                                break;
                            case LegalActUnitType.Point:
                                pointNr = valueToCheck;
                                break;
                        }
                        result = await this.CheckUnitFromBelteto(client, journal, articleNr, paragraphNr, subParagraphNr, pointNr, string.Empty, documentDate, false);

                        if (result.IsNotNull())
                        {
                            // Any status other than Error or Invalid counts as an existing unit,
                            // so the candidate is kept.
                            if (result.Status != LegalActUnitStatus.Error && result.Status != LegalActUnitStatus.Invalid)
                            {
                                values.Add(valueToCheck);
                            }
                            else
                            {
                                // A rejected index 1 candidate falls back to index 0 of the same
                                // step. Continue in a do-while jumps to the while condition, so
                                // the fallback is probed on the next pass unless it already equals
                                // lastNr.
                                if (nextValues.Count > 1 && valueToCheck == nextValues[1])
                                {
                                    valueToCheck = nextValues[0];
                                    continue;
                                }
                                else if (nextValuesOfValueToCheck.Count > 1 && valueToCheck == nextValuesOfValueToCheck[1])
                                {
                                    // This is the same fallback one level deeper, for candidates
                                    // derived from a value that was checked earlier.
                                    valueToCheck = nextValuesOfValueToCheck[0];
                                    continue;
                                }
                            }

                            if (valueToCheck == lastNr)
                            {
                                break;
                            }

                            // Advances from the value just checked, again trying its index 1
                            // candidate first.
                            nextValuesOfValueToCheck = UnitNumberingHelper.NextValuesOfDigitLetter(valueToCheck);

                            valueToCheck = nextValuesOfValueToCheck[1];
                        }

                    }
                    while (result != null && valueToCheck != lastNr && GetGroupValue(numVal.Match(valueToCheck).Groups, "NUM").FastToInteger() <= lastNrInt);

                    // Reaching lastNr during probing ends the whole walk. The Contains check keeps
                    // lastNr from being listed twice.
                    if (valueToCheck == lastNr)
                    {
                        if (!values.Contains(lastNr))
                        {
                            values.Add(lastNr);
                        }
                        break;
                    }
                }


                // The stop test uses the numeric part of the index 0 candidate. For example, with
                // lastNr "12a", lastNrInt is 12; a candidate "13" gives 13 > 12, so the walk ends
                // and "12a" is appended.
                match = numVal.Match(nextValues[0]);
                var nextValInt = GetGroupValue(match.Groups, "NUM").FastToInteger();
                if (nextValues[1] == lastNr || nextValues[0] == lastNr || nextValInt > lastNrInt)
                {
                    if (!values.Contains(lastNr))
                    {
                        values.Add(lastNr);
                    }
                    break;
                }
                else
                {
                    // Otherwise the index 0 candidate becomes the current value and is added
                    // without a service check.
                    nextVal = nextValues[0];
                    values.Add(nextVal);
                }
            }

            return values;
        }

        /// <summary>
        /// Builds a fresh model from the parts, so probes can vary one field without touching the
        /// caller's unit. The base task is returned unawaited, and the caller awaits it.
        /// </summary>
        private Task<LegalActUnitBaseBeltetoModel> CheckUnitFromBelteto(HttpClient client, JournalBeltetoModel journal, string articleNr, string paragraphNr, string subParagraphNr, string pointNr, string letterUnit, DateTime documentDate, bool checkInDetails)
        {
            var unitModel = new LegalActUnitBeltetoModel
            {
                ArticleUnit = articleNr,
                ParagraphUnit = paragraphNr,
                SubParagraphUnit = subParagraphNr,
                PointUnit = pointNr,
                LetterUnit = letterUnit
            };
            if (checkInDetails)
            {
                return this.CheckUnitInDetails(client, journal, unitModel, documentDate);
            }
            return this.CheckUnit(client, journal, unitModel, documentDate);
        }

        private List<string> GetValuesOfLetters(string firstLetter, string lastLetter)
        {
            var values = new List<string>();
            var nextVal = firstLetter;

            // firstLetter is added without any check, even if it sorts after lastLetter.
            values.Add(firstLetter);
            

            // Stops on an exact match with lastLetter, or once the sequence is longer than
            // lastLetter or sorts after it.
            while (nextVal != lastLetter)
            {
                nextVal = ListNumberingHelper.GetNextLetterListValue(nextVal, false);
                // With lastLetter "c", a candidate "d" has the same length and sorts after it, so
                // the loop stops without adding it. A two-character candidate is longer than "c"
                // and stops the loop as well.
                if (nextVal.Length > lastLetter.Length || (nextVal.Length == lastLetter.Length && string.Compare(nextVal, lastLetter, StringComparison.OrdinalIgnoreCase) > 0))
                {
                    break;
                }
                values.Add(nextVal);
            }

            return values;
        }
        #endregion

    }
}
