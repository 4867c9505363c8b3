/*
 * Recognises entry-into-force clauses in regulation text and turns them into models holding a
 * type, a bracketed date rule and optional exact and binding-force dates. Recognize tests the text
 * against one pattern, then a second pattern's named groups feed SetEntryIntoForceType, the date
 * setters and a search for exception clauses that become per-regulation models.
 * SetEntryIntoForceType writes both an enum type and a rule string such as
 * [ANNOUNCEMENT_DATE][D_15_+], and the two CalculateEntryIntoForceDate overloads turn either form
 * into a date from base dates the caller supplies. Day and month counts are read from Polish
 * wording, once to build the rule and again, through EntryIntoForceAdditionalText, to compute a
 * date.
 */
using Solmeren.Recognition.AmendingRegulations.Consts.RegularExpressionPatterns;
using Solmeren.Recognition.AmendingRegulations.Interfaces.RecognitionServices;
using Solmeren.Recognition.LegalBasis;
using Solmeren.Recognition.LegalBasis.Interfaces;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using Solmeren.Recognition.LegalBasis.Services;
using Solmeren.Recognition.LegalBasis.Utils;
using Solmeren.Recognition.Shared.Patterns;
using Solmeren.Recognition.Shared.Services;
using CommonShared.Enumerations.Recognition;
using CommonShared.Models.Recognition.Regulation.EntryIntoForce;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Solmeren.Recognition.AmendingRegulations.Services.RecognitionServices
{
    /// <summary>
    /// Holds no per-text state: the only field is the controller set in the constructor, and each
    /// call builds its own Regex objects with the shared regOptions or regOptionsWithSingleLine
    /// settings.
    /// </summary>
    public class EntryIntoForceRecognitionService : BaseRecognitionService, IEntryIntoForceRecognitionService
    {
        /// <summary>
        /// Used only to split regulation marks into single units, in GetRegulationsModels and
        /// SetRegulationFullMarkType.
        /// </summary>
        private IRecognitionController _recognitionController;

        public EntryIntoForceRecognitionService(IRecognitionController recognitionController)
        {
            _recognitionController = recognitionController;

            // A missing controller is replaced with a RecognitionController built from null, so
            // the unit-splitting calls later in this class still have an object to call.
            if (_recognitionController.IsNull())
            {
                _recognitionController = new RecognitionController(null);
            }
        }

        /// <summary>
        /// Returns a fresh model on each call; when the detection pattern does not match, the model
        /// keeps its default values and IsEntryIntoForceRegulation is not set.
        /// </summary>
        public EntryIntoForceRecognitionModel Recognize(string text)
        {
            var recognizeModel = new EntryIntoForceRecognitionModel();

            // The flag is set before the detailed parse, so it stays true even if the grouped
            // pattern in SetEntryIntoForceRecognitionModel then fails to match and leaves the
            // other fields empty.
            if (IsEntryIntoForceRegulation(text))
            {
                recognizeModel.IsEntryIntoForceRegulation = true;

                SetEntryIntoForceRecognitionModel(recognizeModel, text);
            }

            return recognizeModel;
        }

        /// <summary>
        /// Same flow as the string overload, run on element.Value, which in LINQ to XML is the
        /// concatenated text of all descendant text nodes, so markup inside the element does not
        /// split the wording.
        /// </summary>
        public EntryIntoForceRecognitionModel Recognize(XElement element)
        {
            var recognizeModel = new EntryIntoForceRecognitionModel();

            if (IsEntryIntoForceRegulation(element.Value))
            {
                recognizeModel.IsEntryIntoForceRegulation = true;

                SetEntryIntoForceRecognitionModel(recognizeModel, element.Value);
            }

            return recognizeModel;
        }

        /// <summary>
        /// Turns a recognised type into a date, using the publication date or the act date as the
        /// base. It returns null when the base date that type needs is missing, and for types not
        /// handled here, such as AfterActEntryIntoForceDate and DependsOfOtherDocumentDayOfAnnouncement.
        /// </summary>
        public DateTime? CalculateEntryIntoForceDate(EntryIntoForceRecognitionBaseModel entryIntoForce, DateTime? publishDate, DateTime? actDate)
        {
            // Returns whatever SetEntryIntoForceDate stored, or the property's default when no
            // date was found in the EXACT_DATE group.
            if (entryIntoForce.EntryIntoForceType == EntryIntoForceType.ExactDate)
            {
                return entryIntoForce.EntryIntoForceExactDate;
            }

            // The 14-day types add 15 days, matching the [D_15_+] rule written by
            // SetEntryIntoForceType: a publication on the 1st gives the 16th of the same month.
            if (entryIntoForce.EntryIntoForceType == EntryIntoForceType.After14DaysFromActPublishDate && publishDate.HasValue)
            {
                return publishDate.Value.AddDays(15);
            }

            // This type's base is taken from the actDate argument, while the rule-based overload
            // reads [ENTRY_INTO_FORCE_DATE] from its separate actEntryIntoForceDate parameter.
            if (entryIntoForce.EntryIntoForceType == EntryIntoForceType.After14DaysFromActEntryIntoForceDate && actDate.HasValue)
            {
                return actDate.Value.AddDays(15);
            }

            if (entryIntoForce.EntryIntoForceType == EntryIntoForceType.DayAfterAnnouncement && publishDate.HasValue)
            {
                return publishDate.Value.AddDays(1);
            }

            // Unlike the types above, DayOfAnnouncement and DayOfAdopting return their base
            // without a HasValue check, so a missing base returns null here rather than at the
            // final return.
            if (entryIntoForce.EntryIntoForceType == EntryIntoForceType.DayOfAnnouncement)
            {
                return publishDate;
            }

            if (entryIntoForce.EntryIntoForceType == EntryIntoForceType.DayOfAdopting)
            {
                return actDate;
            }

            // For AfterActPublishDate, the number of days or months is read again from the original clause
            // wording rather than from the stored rule.
            if (entryIntoForce.EntryIntoForceType == EntryIntoForceType.AfterActPublishDate && publishDate.HasValue)
            {
                return CalculateEntryIntoForceDateFromString(entryIntoForce.EntryIntoForceAdditionalText, publishDate.Value);
            }

            // Both announcement-based month types use the publication date; the extra month that
            // DayNextMonthAfterMonthAnnouncement adds is applied inside
            // CalculateEntryIntoForceDateFromStringAfterDate.
            if (entryIntoForce.EntryIntoForceType == EntryIntoForceType.DayNextMonthAfterAnnouncement || entryIntoForce.EntryIntoForceType == EntryIntoForceType.DayNextMonthAfterMonthAnnouncement)
            {
                if (publishDate.HasValue)
                {
                    return CalculateEntryIntoForceDateFromStringAfterDate(entryIntoForce.EntryIntoForceAdditionalText, publishDate.Value, entryIntoForce.EntryIntoForceType);
                }
            }

            // The act-date month type reads its month count from the stored wording as well, after
            // the words po upływie.
            if (entryIntoForce.EntryIntoForceType == EntryIntoForceType.DayNextMonthAfterMonthActDate)
            {
                if (actDate.HasValue)
                {
                    return CalculateEntryIntoForceDateFromStringAfterDate(entryIntoForce.EntryIntoForceAdditionalText, actDate.Value, entryIntoForce.EntryIntoForceType);
                }
            }

            // Reached for types with no branch above and for the branches that require HasValue
            // when their base date is missing.
            return null;
        }

        /// <summary>
        /// Evaluates a rule string built by SetEntryIntoForceType: one base token, then zero or
        /// more steps of the form [D or M, count, + or =] applied left to right. For example,
        /// [ANNOUNCEMENT_DATE][M_2_+][D_L_=] with a publication on 10 March gives 10 May and then
        /// 31 May. Returns null when the rule has no base token, including the empty rule of
        /// ExactDate, when the token is [OTHER_ACT_ANNOUNCEMENT_DATE], or when the chosen base date
        /// is null.
        /// </summary>
        public DateTime? CalculateEntryIntoForceDate(string entryIntoForceRule, DateTime? publishDate, DateTime? actDate, DateTime? actEntryIntoForceDate)
        {
            // The match is not anchored, so the first base token anywhere in the rule is used;
            // VALUES is a repeated group, and each repetition is kept as a separate capture in its
            // Captures collection.
            var regex = new Regex("(?<DATE_TYPE>\\[(ANNOUNCEMENT_DATE|ACT_DATE|ENTRY_INTO_FORCE_DATE|OTHER_ACT_ANNOUNCEMENT_DATE)\\])(?<VALUES>\\[[DM]_[0-9L]+_[\\+\\=]\\])*", regOptions);
            var match = regex.Match(entryIntoForceRule);

            if (match.Success)
            {
                var dateType = GetGroupValue(match.Groups, "DATE_TYPE");

                DateTime? date = null;
                
                // Another act's announcement date is not among the inputs, so this token always
                // yields null.
                if (dateType == "[OTHER_ACT_ANNOUNCEMENT_DATE]")
                {
                    return date;
                }

                if (dateType == "[ANNOUNCEMENT_DATE]")
                {
                    date = publishDate;
                }

                if (dateType == "[ACT_DATE]")
                {
                    date = actDate;
                }

                if (dateType == "[ENTRY_INTO_FORCE_DATE]")
                {
                    date = actEntryIntoForceDate;
                }

                // With no usable base the steps are skipped and the null date is returned.
                if (date.HasValue)
                {
                    var values = GetGroup(match.Groups, "VALUES");

                    if (values.Success)
                    {
                        foreach (Capture capture in values.Captures)
                        {
                            // Each capture is parsed again with a pattern that names its unit,
                            // count and operator.
                            var regexValues = new Regex("\\[(?<DM>[DM])_(?<COUNT>[0-9L]+)_(?<EXPR>[\\+\\=])\\]", regOptions);
                            var matchValues = regexValues.Match(capture.Value);

                            var dM = GetGroupValue(matchValues.Groups, "DM");
                            var count = GetGroupValue(matchValues.Groups, "COUNT");

                            // Plus steps add the count as days or months; AddMonths clamps to the
                            // last valid day, so 31 January plus [M_1_+] becomes the last day of
                            // February.
                            if (GetGroupValue(matchValues.Groups, "EXPR") == "+")
                            {
                                int addCount = count.FastToInteger();

                                if (dM == "D")
                                {
                                    date = date.Value.AddDays(addCount);
                                }
                                else
                                {
                                    date = date.Value.AddMonths(addCount);
                                }
                            }
                            else
                            {
                                // Equals steps set a field instead of adding: L sets the last day
                                // of the current month, and a number sets the day or month
                                // directly. The DateTime constructor throws
                                // ArgumentOutOfRangeException when that day or month does not
                                // exist, for example [D_31_=] on a date in April.
                                if (count == "L")
                                {
                                    date = new DateTime(date.Value.Year, date.Value.Month, DateTime.DaysInMonth(date.Value.Year, date.Value.Month));
                                }
                                else
                                {
                                    int addCount = count.FastToInteger();

                                    if (dM == "D")
                                    {
                                        date = new DateTime(date.Value.Year, date.Value.Month, addCount);
                                    }
                                    else
                                    {
                                        date = new DateTime(date.Value.Year, addCount, date.Value.Day);
                                    }
                                }
                            }
                        }
                    }
                }

                return date;
            }

            return null;
        }

        /// <summary>
        /// Resolves a first-or-last-day-of-a-later-month clause against a base date. The base moves
        /// one month for DayNextMonthAfterMonthAnnouncement, or by the count after po upływie for
        /// DayNextMonthAfterMonthActDate, and the day phrase then adds one month, or two, three or
        /// six when VALUE_2 holds drugiego, trzeciego or szóstego. For
        /// DayNextMonthAfterMonthAnnouncement, a base of 15 March and pierwszego dnia miesiąca
        /// gives 15 April, then 15 May, then 1 May. Returns null when the day phrase is absent.
        /// </summary>
        private DateTime? CalculateEntryIntoForceDateFromStringAfterDate(string entryIntoForceAdditionalText, DateTime date, EntryIntoForceType type)
        {
            // VALUE picks the day, pierwszego giving day 1 and ostatniego the month's last day,
            // and the optional VALUE_2 picks the month offset.
            var regex = new Regex("(?<VALUE>(pierwszego|ostatniego))\\s+dnia\\s+(?<VALUE_2>(drugiego|trzeciego|szóstego)\\s+)?miesiąca", regOptions);
            var match = regex.Match(entryIntoForceAdditionalText);

            if (type == EntryIntoForceType.DayNextMonthAfterMonthAnnouncement)
            {
                date = date.AddMonths(1);
            }

            if (type == EntryIntoForceType.DayNextMonthAfterMonthActDate)
            {
                // Built without regOptions, so this search uses default, case-sensitive matching,
                // and VALUE takes the shortest text between upływie and miesięcy.
                var regexDateAct = new Regex("po\\s+upływie(?<VALUE>.+?)miesięcy");
                var matchDateAct = regexDateAct.Match(entryIntoForceAdditionalText);

                if (matchDateAct.Success)
                {
                    var value = GetGroupValue(matchDateAct.Groups, "VALUE").Trim();
                    int monthsToAdd = value.FastToInteger();

                    // A FastToInteger result of -1 is treated as not a number and the three
                    // ordinal words are tried instead; any other word leaves -1 and the base
                    // unshifted.
                    if (monthsToAdd == -1)
                    {
                        if (value == "drugiego")
                        {
                            monthsToAdd = 2;
                        }
                        else if (value == "trzeciego")
                        {
                            monthsToAdd = 3;
                        }
                        else if (value == "szóstego")
                        {
                            monthsToAdd = 6;
                        }
                    }

                    if (monthsToAdd != -1)
                    {
                        date = date.AddMonths(monthsToAdd);
                    }
                }
            }

            if (match.Success)
            {
                var value = GetGroupValue(match.Groups, "VALUE");
                var value2 = GetGroupValue(match.Groups, "VALUE_2").Trim();

                if (value == "pierwszego")
                {
                    var monthsToAdd = date.AddMonths(1);

                    if (value2.IsNotNullOrEmpty())
                    {
                        if (value2 == "drugiego")
                        {
                            monthsToAdd = date.AddMonths(2);
                        }
                        else if (value2 == "trzeciego")
                        {
                            monthsToAdd = date.AddMonths(3);
                        }
                        else if (value2 == "szóstego")
                        {
                            monthsToAdd = date.AddMonths(6);
                        }
                    }

                    // Only the year and month of the shifted date are kept, with the day fixed at
                    // 1.
                    return new DateTime(monthsToAdd.Year, monthsToAdd.Month, 1);
                }
                else if (value == "ostatniego")
                {
                    // Same offsets as the pierwszego branch, but the day becomes the month's last,
                    // so a shifted base of 31 January lands on the last day of February.
                    var monthsToAdd = date.AddMonths(1);

                    if (value2.IsNotNullOrEmpty())
                    {
                        if (value2 == "drugiego")
                        {
                            monthsToAdd = date.AddMonths(2);
                        }
                        else if (value2 == "trzeciego")
                        {
                            monthsToAdd = date.AddMonths(3);
                        }
                        else if (value2 == "szóstego")
                        {
                            monthsToAdd = date.AddMonths(6);
                        }
                    }

                    return new DateTime(monthsToAdd.Year, monthsToAdd.Month, DateTime.DaysInMonth(monthsToAdd.Year, monthsToAdd.Month));
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the rule suffix that matches CalculateEntryIntoForceDateFromStringAfterDate,
        /// summing the same month shifts into one M step followed by a D step. For
        /// DayNextMonthAfterMonthAnnouncement and ostatniego dnia drugiego miesiąca the count is 1
        /// + 2 = 3, giving [M_3_+][D_L_=].
        /// </summary>
        private string GetEntryIntoForceDateRuleFromStringAfterDate(string entryIntoForceAdditionalText, EntryIntoForceType type)
        {
            var regex = new Regex("(?<VALUE>(pierwszego|ostatniego))\\s+dnia\\s+(?<VALUE_2>(drugiego|trzeciego|szóstego)\\s+)?miesiąca", regOptions);
            var match = regex.Match(entryIntoForceAdditionalText);

            // Starts at zero, so DayNextMonthAfterAnnouncement gets only the offset that comes
            // from the day phrase.
            int monthsToAdd = 0;

            if (type == EntryIntoForceType.DayNextMonthAfterMonthAnnouncement)
            {
                monthsToAdd++;
            }

            if (type == EntryIntoForceType.DayNextMonthAfterMonthActDate)
            {
                // Same case-sensitive month-count search as the date calculation, so the rule and
                // the direct calculation shift by the same number of months.
                var regexDateAct = new Regex("po\\s+upływie(?<VALUE>.+?)miesięcy");
                var matchDateAct = regexDateAct.Match(entryIntoForceAdditionalText);

                if (matchDateAct.Success)
                {
                    var value = GetGroupValue(matchDateAct.Groups, "VALUE").Trim();
                    int monthsToAddByValue = value.FastToInteger();

                    if (monthsToAddByValue == -1)
                    {
                        if (value == "drugiego")
                        {
                            monthsToAddByValue = 2;
                        }
                        else if (value == "trzeciego")
                        {
                            monthsToAddByValue = 3;
                        }
                        else if (value == "szóstego")
                        {
                            monthsToAddByValue = 6;
                        }
                    }

                    if (monthsToAddByValue != -1)
                    {
                        monthsToAdd += monthsToAddByValue;
                    }
                }
            }

            if (match.Success)
            {
                var value = GetGroupValue(match.Groups, "VALUE");
                var value2 = GetGroupValue(match.Groups, "VALUE_2").Trim();

                if (value == "pierwszego")
                {
                    var monthsToAddFinalCount = monthsToAdd + 1;

                    if (value2.IsNotNullOrEmpty())
                    {
                        if (value2 == "drugiego")
                        {
                            monthsToAddFinalCount = monthsToAdd + 2;
                        }
                        else if (value2 == "trzeciego")
                        {
                            monthsToAddFinalCount = monthsToAdd + 3;
                        }
                        else if (value2 == "szóstego")
                        {
                            monthsToAddFinalCount = monthsToAdd + 6;
                        }
                    }

                    // D_1_= fixes day 1 after the months are added, as the date calculation does.
                    return new StringBuilder("[M_")
                        .Append(monthsToAddFinalCount)
                        .Append("_+][D_1_=]")
                        .ToString();
                }
                else if (value == "ostatniego")
                {
                    var monthsToAddFinalCount = monthsToAdd + 1;

                    if (value2.IsNotNullOrEmpty())
                    {
                        if (value2 == "drugiego")
                        {
                            monthsToAddFinalCount = monthsToAdd + 2;
                        }
                        else if (value2 == "trzeciego")
                        {
                            monthsToAddFinalCount = monthsToAdd + 3;
                        }
                        else if (value2 == "szóstego")
                        {
                            monthsToAddFinalCount = monthsToAdd + 6;
                        }
                    }

                    return new StringBuilder("[M_")
                        .Append(monthsToAddFinalCount)
                        .Append("_+][D_L_=]")
                        .ToString();
                }
            }

            // No day phrase gives an empty suffix, so the stored rule is only the base token and
            // evaluates to the unshifted base date.
            return string.Empty;
        }

        /// <summary>
        /// Reads the delay of an AfterActPublishDate clause, trying day counts first, then a single month, then a
        /// count of months. The first pattern that matches decides the result, even when its value
        /// gives null.
        /// </summary>
        private DateTime? CalculateEntryIntoForceDateFromString(string entryIntoForceAdditionalText, DateTime publishDate)
        {
            // A day count wins over any month wording; the result adds one day more than the
            // stated count, so 14 dni after a publication on the 1st gives the 16th.
            var regex = new Regex("(?<VALUE>[0-9]+)\\s+(dni|dniach)", regOptions);
            var match = regex.Match(entryIntoForceAdditionalText);

            if (match.Success)
            {
                var value = GetGroupValue(match.Groups, "VALUE").FastToInteger();

                // A count of zero returns null here instead of falling through to the month
                // patterns.
                if (value > 0)
                {
                    return publishDate.AddDays(value + 1);
                }

                return null;
            }

            // The leading 1 is optional, so any whitespace-preceded miesiąca, or po miesiącu,
            // counts as a single month when no day count was found.
            regex = new Regex("(1?\\s+miesiąca|po\\s+miesiącu)(\\s+|$)", regOptions);
            match = regex.Match(entryIntoForceAdditionalText);

            if (match.Success)
            {
                return publishDate.AddMonths(1);
            }

            // Either a digit run or one of eleven number words, mapped below to 2 through 12,
            // before miesięcy or miesiącach; only one of the two named groups takes part in a
            // given match.
            regex = new Regex("((?<VALUE>[0-9]+)|(?<VALUE_STRING>dwóch|trzech|czterech|pięciu|sześciu|siedmiu|ośmiu|dziewięciu|dziesięciu|jedenastu|dwunastu))\\s+(miesięcy|miesiącach)", regOptions);
            match = regex.Match(entryIntoForceAdditionalText);

            if (match.Success)
            {
                var value = GetGroupValue(match.Groups, "VALUE");

                // A numeric count of zero falls out of this branch and returns null after the word
                // checks are skipped.
                if (value.IsNotNullOrEmpty())
                {
                    var val = value.FastToInteger();

                    if (val > 0)
                    {
                        return publishDate.AddMonths(val);
                    }
                }
                else
                {
                    value = GetGroupValue(match.Groups, "VALUE_STRING");

                    if (value == "dwóch")
                    {
                        return publishDate.AddMonths(2);
                    }
                    else if (value == "trzech")
                    {
                        return publishDate.AddMonths(3);
                    }
                    else if (value == "czterech")
                    {
                        return publishDate.AddMonths(4);
                    }
                    else if (value == "pięciu")
                    {
                        return publishDate.AddMonths(5);
                    }
                    else if (value == "sześciu")
                    {
                        return publishDate.AddMonths(6);
                    }
                    else if (value == "siedmiu")
                    {
                        return publishDate.AddMonths(7);
                    }
                    else if (value == "ośmiu")
                    {
                        return publishDate.AddMonths(8);
                    }
                    else if (value == "dziewięciu")
                    {
                        return publishDate.AddMonths(9);
                    }
                    else if (value == "dziesięciu")
                    {
                        return publishDate.AddMonths(10);
                    }
                    else if (value == "jedenastu")
                    {
                        return publishDate.AddMonths(11);
                    }
                    else if (value == "dwunastu")
                    {
                        return publishDate.AddMonths(12);
                    }
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Mirrors CalculateEntryIntoForceDateFromString but returns the rule suffix instead of a
        /// date, with the same pattern order and the same extra day: 30 dniach becomes [D_31_+],
        /// and trzech miesięcy becomes [M_3_+]. Every case that yields null there yields an empty
        /// string here.
        /// </summary>
        private string GetEntryIntoForceDateRuleFromString(string entryIntoForceAdditionalText)
        {
            var regex = new Regex("(?<VALUE>[0-9]+)\\s+(dni|dniach)", regOptions);
            var match = regex.Match(entryIntoForceAdditionalText);

            if (match.Success)
            {
                var value = GetGroupValue(match.Groups, "VALUE").FastToInteger();

                if (value > 0)
                {
                    return new StringBuilder("[D_")
                        .Append(value + 1)
                        .Append("_+]")
                        .ToString();
                }

                return string.Empty;
            }

            regex = new Regex("(1?\\s+miesiąca|po\\s+miesiącu)(\\s+|$)", regOptions);
            match = regex.Match(entryIntoForceAdditionalText);

            if (match.Success)
            {
                return "[M_1_+]";
            }

            regex = new Regex("((?<VALUE>[0-9]+)|(?<VALUE_STRING>dwóch|trzech|czterech|pięciu|sześciu|siedmiu|ośmiu|dziewięciu|dziesięciu|jedenastu|dwunastu))\\s+(miesięcy|miesiącach)", regOptions);
            match = regex.Match(entryIntoForceAdditionalText);

            if (match.Success)
            {
                var value = GetGroupValue(match.Groups, "VALUE");

                if (value.IsNotNullOrEmpty())
                {
                    var val = value.FastToInteger();

                    if (val > 0)
                    {
                        return new StringBuilder("[M_")
                            .Append(val)
                            .Append("_+]")
                            .ToString();
                    }
                }
                else
                {
                    value = GetGroupValue(match.Groups, "VALUE_STRING");

                    if (value == "dwóch")
                    {
                        return "[M_2_+]";
                    }
                    else if (value == "trzech")
                    {
                        return "[M_3_+]";
                    }
                    else if (value == "czterech")
                    {
                        return "[M_4_+]";
                    }
                    else if (value == "pięciu")
                    {
                        return "[M_5_+]";
                    }
                    else if (value == "sześciu")
                    {
                        return "[M_6_+]";
                    }
                    else if (value == "siedmiu")
                    {
                        return "[M_7_+]";
                    }
                    else if (value == "ośmiu")
                    {
                        return "[M_8_+]";
                    }
                    else if (value == "dziewięciu")
                    {
                        return "[M_9_+]";
                    }
                    else if (value == "dziesięciu")
                    {
                        return "[M_10_+]";
                    }
                    else if (value == "jedenastu")
                    {
                        return "[M_11_+]";
                    }
                    else if (value == "dwunastu")
                    {
                        return "[M_12_+]";
                    }
                }

                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Detection test run by both Recognize overloads before any field is parsed; Regex.IsMatch
        /// only reports whether a match exists and captures nothing.
        /// </summary>
        private bool IsEntryIntoForceRegulation(string text)
        {
            var regex = new Regex(EntryIntoForcePatterns.IsEntryIntoForceRegulationPattern, regOptionsWithSingleLine);

            return regex.IsMatch(text);
        }

        /// <summary>
        /// Fills the model from the first match of the detailed pattern. The type must be set
        /// before the ExactDate check below, because that check reads the type just written.
        /// </summary>
        private void SetEntryIntoForceRecognitionModel(EntryIntoForceRecognitionModel recognizeModel, string text)
        {
            var regex = new Regex(EntryIntoForcePatterns.EntryIntoForceRegulationPattern, regOptionsWithSingleLine);
            var match = regex.Match(text);

            if (match.Success)
            {
                var entryIntoForceTypeGroup = GetGroup(match.Groups, "ENTRY_INTO_FORCE_TYPE");

                // The raw type wording is kept because the AfterActPublishDate and month-based calculations read
                // it again later.
                recognizeModel.EntryIntoForceAdditionalText = entryIntoForceTypeGroup.Value;
                SetEntryIntoForceType(recognizeModel, entryIntoForceTypeGroup.Value);

                if (recognizeModel.EntryIntoForceType == EntryIntoForceType.ExactDate)
                {
                    var exactDateGroup = GetGroup(match.Groups, "EXACT_DATE");

                    SetEntryIntoForceDate(recognizeModel, exactDateGroup.Value);
                }

                // The binding-force date is optional; without the group, BindingForceDate keeps
                // its previous value.
                var bindingForceGroup = GetGroup(match.Groups, "BINDING_FORCE");

                if (bindingForceGroup.Success)
                {
                    SetBindingForceDate(recognizeModel, bindingForceGroup.Value);
                }

                // Exception clauses are searched in the whole text rather than inside the main
                // match, and only the matched exception text is handed on to be split regulation
                // by regulation.
                var regexRegulations = new Regex(EntryIntoForcePatterns.ExeptRegulationsPattern, regOptionsWithSingleLine);
                var matchRegulations = regexRegulations.Match(text);

                if (matchRegulations.Success)
                {
                    SetRegulationsEntryIntoForce(recognizeModel, matchRegulations.Value);
                }

                var additionalInfoAfterTypeGroup = GetGroup(match.Groups, "ADDITIONAL_INFO_AFTER_TYPE");
                var additionalInfoAfterDateGroup = GetGroup(match.Groups, "ADDITIONAL_INFO_AFTER_DATE");
                var additionalInfoAfterEntryIntoForceGroup = GetGroup(match.Groups, "ADDITIONAL_INFO_AFTER_ENTRY_INTO_FORCE");

                // Success alone is not enough: a group that took part with zero length does not
                // mark the act as subject to announcement.
                bool isAnyAdditionalInfoGroupValue = additionalInfoAfterTypeGroup.Success && additionalInfoAfterTypeGroup.Length > 0
                    || additionalInfoAfterDateGroup.Success && additionalInfoAfterDateGroup.Length > 0
                    || additionalInfoAfterEntryIntoForceGroup.Success && additionalInfoAfterEntryIntoForceGroup.Length > 0;

                // This method only sets the flag to true; a false value comes from the model's
                // default.
                if (isAnyAdditionalInfoGroupValue || IsTypeAnnouncedInJournal(recognizeModel.EntryIntoForceType))
                {
                    recognizeModel.IsSubjectToAnnouncement = true;
                }
            }
        }

        /// <summary>
        /// Lists exactly the six types whose rule from SetEntryIntoForceType starts with
        /// [ANNOUNCEMENT_DATE], so a new announcement-based type needs an entry here too.
        /// </summary>
        private bool IsTypeAnnouncedInJournal(EntryIntoForceType entryType)
        {
            return entryType == EntryIntoForceType.DayAfterAnnouncement || entryType == EntryIntoForceType.DayNextMonthAfterAnnouncement
                || entryType == EntryIntoForceType.DayOfAnnouncement || entryType == EntryIntoForceType.After14DaysFromActPublishDate
                || entryType == EntryIntoForceType.AfterActPublishDate || entryType == EntryIntoForceType.DayNextMonthAfterMonthAnnouncement;
        }

        /// <summary>
        /// Regulation clauses are tried first and the attachment pattern only when none match, so a
        /// text with both kinds yields regulation entries only. Each match of the chosen pattern is
        /// handled in order, adding one model, or one per unit when the mark names several
        /// regulations.
        /// </summary>
        private void SetRegulationsEntryIntoForce(EntryIntoForceRecognitionModel recognizeModel, string value)
        {
            var regexRegulation = new Regex(EntryIntoForcePatterns.RegulationPattern, regOptions);
            var matchRegulation = regexRegulation.Match(value);

            if (!matchRegulation.Success)
            {
                regexRegulation = new Regex(EntryIntoForcePatterns.AttachmentPattern, regOptions);
                matchRegulation = regexRegulation.Match(value);
            }

            while (matchRegulation.Success)
            {
                var regulation = new EntryIntoForceRegulationRecognitionModel();

                var entryIntoForceTypeGroup = GetGroup(matchRegulation.Groups, "ENTRY_INTO_FORCE_TYPE");
                // The type is parsed from this clause's own wording, so each exception can carry a
                // rule different from the main clause.
                SetEntryIntoForceType(regulation, entryIntoForceTypeGroup.Value);
                regulation.EntryIntoForceAdditionalText = entryIntoForceTypeGroup.Value;

                if (regulation.EntryIntoForceType == EntryIntoForceType.ExactDate)
                {
                    var exactDateGroup = GetGroup(matchRegulation.Groups, "EXACT_DATE");

                    SetEntryIntoForceDate(regulation, exactDateGroup.Value);
                }

                var bindingForceGroup = GetGroup(matchRegulation.Groups, "BINDING_FORCE");

                if (bindingForceGroup.Success)
                {
                    SetBindingForceDate(regulation, bindingForceGroup.Value);
                }

                var regulationValueGroup = GetGroup(matchRegulation.Groups, "REGULATION_VALUE");
                SetRegulationFullMarkType(regulation, regulationValueGroup.Value);

                bool isMultiRegulation = false;

                // RegulationMark comes from SetRegulationFullMarkType, already stripped of any w
                // zakresie part, before it is tested for several regulations.
                if (regulation.RegulationMark.IsNotNull() && new Regex(BasePatterns.MultiRegulationsPattern, regOptions).Match(regulation.RegulationMark).Success)
                {
                    isMultiRegulation = true;

                    // If GetRegulationsModels finds no units, nothing is added for this match,
                    // because the single model is then skipped too.
                    var regulations = GetRegulationsModels(regulation, regulation.RegulationMark);

                    recognizeModel.Regulations.AddRange(regulations);
                }

                if (!isMultiRegulation)
                {
                    recognizeModel.Regulations.Add(regulation);
                }

                // NextMatch resumes after the current match, so each clause is read once.
                matchRegulation = matchRegulation.NextMatch();
            }
        }

        /// <summary>
        /// Expands a mark that names several regulations into one model per full mark. Each copy
        /// takes the parent's binding-force date, exact date, additional text, type and rule, with
        /// RegulationMark replaced by the unit's mark; InTermsOf is not copied.
        /// </summary>
        private List<EntryIntoForceRegulationRecognitionModel> GetRegulationsModels(EntryIntoForceRegulationRecognitionModel regulationModel, string regulationMark)
        {
            // The mark is split by the controller's GetSingleUnits, and each string from
            // Utils.GetUnitsFullMarks becomes one model.
            var actUnits = _recognitionController.GetSingleUnits(regulationMark);

            var regulations = new List<EntryIntoForceRegulationRecognitionModel>();

            foreach (var regulationUnit in Utils.GetUnitsFullMarks(actUnits))
            {
                var regulation = new EntryIntoForceRegulationRecognitionModel
                {
                    BindingForceDate = regulationModel.BindingForceDate,
                    EntryIntoForceExactDate = regulationModel.EntryIntoForceExactDate,
                    EntryIntoForceAdditionalText = regulationModel.EntryIntoForceAdditionalText,
                    EntryIntoForceType = regulationModel.EntryIntoForceType,
                    EntryIntoForceRule = regulationModel.EntryIntoForceRule,
                    RegulationMark = regulationUnit
                };

                regulations.Add(regulation);
            }

            return regulations;
        }

        /// <summary>
        /// Cleans the REGULATION_VALUE text into a mark: it drops the ', który' and ', które'
        /// phrases, folds four spellings of załącznika into załącznik, cuts everything from the
        /// first do niniejszego, then moves any trailing w zakresie part into InTermsOf. For
        /// example, art. 5 w zakresie ust. 2 gives the mark art. 5 and an InTermsOf list built from
        /// ust. 2.
        /// </summary>
        private void SetRegulationFullMarkType(EntryIntoForceRegulationRecognitionModel regulationModel, string value)
        {
            var valueSb = new StringBuilder(value)
                .Replace(", który", "")
                .Replace(", które", "")
                .Replace("załącznika", "załącznik")
                .Replace("zalącznika", "załącznik")
                .Replace("załacznika", "załącznik")
                .Replace("zalacznika", "załącznik");
            // The cut at do niniejszego happens first, so a w zakresie part after that phrase is
            // discarded rather than read into InTermsOf.
            var toIndex = valueSb.ToString().IndexOf("do niniejszego");

            if (toIndex != -1)
            {
                valueSb.Remove(toIndex, valueSb.Length - toIndex);
            }

            var regex = new Regex("w\\s+zakresie(?<IN_TERMS_OF>.+?)$", regOptions);
            var match = regex.Match(valueSb.ToString());

            if (match.Success)
            {
                // match.Index is valid in the builder because the match ran on the builder's
                // current text.
                valueSb.Remove(match.Index, valueSb.Length - match.Index);

                var inTermsOfValue = GetGroupValue(match.Groups, "IN_TERMS_OF");
                var actUnits1 = _recognitionController.GetSingleUnits(inTermsOfValue);

                regulationModel.InTermsOf = Utils.GetUnitsFullMarks(actUnits1);
            }

            // Trim removes the spaces left behind by the cuts and replacements.
            regulationModel.RegulationMark = valueSb.ToString().Trim();
        }

        /// <summary>
        /// Takes the first date found by BasePatterns.DatePattern inside the group text and
        /// converts it with GetDateByString; when none is found the exact date keeps its previous
        /// value.
        /// </summary>
        private void SetEntryIntoForceDate(EntryIntoForceRecognitionBaseModel recognizeModel, string exactDateGroupValue)
        {
            var regex = new Regex(BasePatterns.DatePattern, regOptions);
            var match = regex.Match(exactDateGroupValue);

            if (match.Success)
            {
                recognizeModel.EntryIntoForceExactDate = GetDateByString(match.Value);
            }
        }

        /// <summary>
        /// Same as SetEntryIntoForceDate but for BindingForceDate, read from the BINDING_FORCE
        /// group text.
        /// </summary>
        private void SetBindingForceDate(EntryIntoForceRecognitionBaseModel recognizeModel, string bindingForceGroupValue)
        {
            var regex = new Regex(BasePatterns.DatePattern, regOptions);
            var match = regex.Match(bindingForceGroupValue);

            if (match.Success)
            {
                recognizeModel.BindingForceDate = GetDateByString(match.Value);
            }
        }

        /// <summary>
        /// Classifies the type wording by the first named group that took part in the match,
        /// checked in a fixed order: AFTER_DATE, then day of adopting, day of announcement, day
        /// after announcement, exact date, other document, and the three month-based groups. Each
        /// branch sets the type and its rule together. If the pattern does not match, or none of
        /// these groups took part, both fields keep their previous values.
        /// </summary>
        private void SetEntryIntoForceType(EntryIntoForceRecognitionBaseModel recognizeModel, string entryIntoForceTypeGroupValue)
        {
            var regex = new Regex(EntryIntoForcePatterns.EntryIntoForceTypePattern, regOptions);
            var match = regex.Match(entryIntoForceTypeGroupValue);

            if (match.Success)
            {
                var afterDateGroup = GetGroup(match.Groups, "AFTER_DATE");

                if (afterDateGroup.Success)
                {
                    var afterDateGroupValue = afterDateGroup.Value;

                    // Several spellings, with and without diacritics, of the announcement and
                    // publication wording make the delay count from the announcement date; any
                    // other AFTER_DATE text counts from the act's entry into force.
                    if (afterDateGroupValue.Contains("ogłoszenia") || afterDateGroupValue.Contains("ogloszenia") || afterDateGroupValue.Contains("ogłoszeniu")
                        || afterDateGroupValue.Contains("opublikowania")
                        || (afterDateGroupValue.Contains("podania") && (afterDateGroupValue.Contains("wiadomości") || afterDateGroupValue.Contains("wiadomosci"))))
                    {
                        // Contains("14") is a substring test, so any number containing those
                        // digits selects the fixed 15-day rule rather than a parsed count.
                        if (afterDateGroupValue.Contains("14") || afterDateGroupValue.Contains("dwóch tygodni") || afterDateGroupValue.Contains("dwoch tygodni"))
                        {
                            recognizeModel.EntryIntoForceType = EntryIntoForceType.After14DaysFromActPublishDate;
                            recognizeModel.EntryIntoForceRule = "[ANNOUNCEMENT_DATE][D_15_+]";
                        }
                        else
                        {
                            recognizeModel.EntryIntoForceType = EntryIntoForceType.AfterActPublishDate;
                            // The suffix is parsed from the full type wording, not only from
                            // AFTER_DATE; an empty suffix leaves the bare base token, which the
                            // rule evaluator returns as the announcement date, whereas the
                            // model-based calculation returns null for the same wording.
                            recognizeModel.EntryIntoForceRule = new StringBuilder("[ANNOUNCEMENT_DATE]")
                                .Append(GetEntryIntoForceDateRuleFromString(entryIntoForceTypeGroupValue))
                                .ToString();
                        }
                    }
                    else
                    {
                        // Without announcement wording the base becomes the act's entry-into-force
                        // date, written as [ENTRY_INTO_FORCE_DATE] in the rule.
                        if (afterDateGroupValue.Contains("14") || afterDateGroupValue.Contains("dwóch tygodni") || afterDateGroupValue.Contains("dwoch tygodni"))
                        {
                            recognizeModel.EntryIntoForceType = EntryIntoForceType.After14DaysFromActEntryIntoForceDate;
                            recognizeModel.EntryIntoForceRule = "[ENTRY_INTO_FORCE_DATE][D_15_+]";
                        }
                        else
                        {
                            // The model-based CalculateEntryIntoForceDate has no branch for this
                            // type, so its date comes only from the rule together with an
                            // actEntryIntoForceDate.
                            recognizeModel.EntryIntoForceType = EntryIntoForceType.AfterActEntryIntoForceDate;
                            recognizeModel.EntryIntoForceRule = new StringBuilder("[ENTRY_INTO_FORCE_DATE]")
                                .Append(GetEntryIntoForceDateRuleFromString(entryIntoForceTypeGroupValue))
                                .ToString();
                        }
                    }
                }
                else
                {
                    var dayOfAdoptingGroup = GetGroup(match.Groups, "DAY_OF_ADOPTING");

                    if (dayOfAdoptingGroup.Success)
                    {
                        recognizeModel.EntryIntoForceType = EntryIntoForceType.DayOfAdopting;
                        recognizeModel.EntryIntoForceRule = "[ACT_DATE]";
                    }
                    else
                    {
                        var dayOfAnnouncementGroup = GetGroup(match.Groups, "DAY_OF_ANNOUNCEMENT");

                        if (dayOfAnnouncementGroup.Success)
                        {
                            recognizeModel.EntryIntoForceType = EntryIntoForceType.DayOfAnnouncement;
                            recognizeModel.EntryIntoForceRule = "[ANNOUNCEMENT_DATE]";
                        }
                        else
                        {
                            var dayAfterAnnouncementGroup = GetGroup(match.Groups, "DAY_AFTER_ANNOUNCEMENT");

                            if (dayAfterAnnouncementGroup.Success)
                            {
                                recognizeModel.EntryIntoForceType = EntryIntoForceType.DayAfterAnnouncement;
                                recognizeModel.EntryIntoForceRule = "[ANNOUNCEMENT_DATE][D_1_+]";
                            }
                            else
                            {
                                var exactDateGroup = GetGroup(match.Groups, "EXACT_DATE");

                                if (exactDateGroup.Success)
                                {
                                    recognizeModel.EntryIntoForceType = EntryIntoForceType.ExactDate;
                                    // ExactDate gets an empty rule; its date lives in
                                    // EntryIntoForceExactDate, which the caller fills from the
                                    // EXACT_DATE group.
                                    recognizeModel.EntryIntoForceRule = "";
                                }
                                else
                                {
                                    var dependsOfOtherDocumentAnnouncementGroup = GetGroup(match.Groups, "DEPENDS_OF_OTHER_DOCUMENT_ANNOUNCEMENT");

                                    if (dependsOfOtherDocumentAnnouncementGroup.Success)
                                    {
                                        recognizeModel.EntryIntoForceType = EntryIntoForceType.DependsOfOtherDocumentDayOfAnnouncement;
                                        recognizeModel.EntryIntoForceRule = "[OTHER_ACT_ANNOUNCEMENT_DATE]";
                                    }
                                    else
                                    {
                                        // The act-date month group is checked before the two
                                        // announcement-based ones, so wording that matches several
                                        // month groups is classified as
                                        // DayNextMonthAfterMonthActDate.
                                        var dayNextMonthAfterMonthActDateGroup = GetGroup(match.Groups, "DAY_NEXT_MONTH_AFTER_MONTH_ACT_DATE");

                                        if (dayNextMonthAfterMonthActDateGroup.Success)
                                        {
                                            recognizeModel.EntryIntoForceType = EntryIntoForceType.DayNextMonthAfterMonthActDate;
                                            recognizeModel.EntryIntoForceRule = new StringBuilder("[ACT_DATE]")
                                                .Append(GetEntryIntoForceDateRuleFromStringAfterDate(entryIntoForceTypeGroupValue, EntryIntoForceType.DayNextMonthAfterMonthActDate))
                                                .ToString();
                                        }
                                        else
                                        {
                                            var dayNextMonthAfterAnnouncementGroup = GetGroup(match.Groups, "DAY_NEXT_MONTH_AFTER_ANNOUNCEMENT");

                                            if (dayNextMonthAfterAnnouncementGroup.Success)
                                            {
                                                recognizeModel.EntryIntoForceType = EntryIntoForceType.DayNextMonthAfterAnnouncement;
                                                recognizeModel.EntryIntoForceRule = new StringBuilder("[ANNOUNCEMENT_DATE]")
                                                    .Append(GetEntryIntoForceDateRuleFromStringAfterDate(entryIntoForceTypeGroupValue, EntryIntoForceType.DayNextMonthAfterAnnouncement))
                                                    .ToString();
                                            }
                                            else
                                            {
                                                // Its rule ends up one month later than
                                                // DayNextMonthAfterAnnouncement because
                                                // GetEntryIntoForceDateRuleFromStringAfterDate adds
                                                // the extra month for this type.
                                                var dayNextMonthAfterMonthOfAnnouncementGroup = GetGroup(match.Groups, "DAY_NEXT_MONTH_AFTER_MONTH_ANNOUNCEMENT");

                                                if (dayNextMonthAfterMonthOfAnnouncementGroup.Success)
                                                {
                                                    recognizeModel.EntryIntoForceType = EntryIntoForceType.DayNextMonthAfterMonthAnnouncement;
                                                    recognizeModel.EntryIntoForceRule = new StringBuilder("[ANNOUNCEMENT_DATE]")
                                                        .Append(GetEntryIntoForceDateRuleFromStringAfterDate(entryIntoForceTypeGroupValue, EntryIntoForceType.DayNextMonthAfterMonthAnnouncement))
                                                        .ToString();
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
