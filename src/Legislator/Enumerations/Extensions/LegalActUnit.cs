/*
 * Reads attributes placed on enum members through reflection and exposes them as LegalActUnit
 * extension methods. EnumExtensions<T> looks up the field named by the value's ToString and takes
 * the first attribute of each kind: a number format for rendering a unit number, number patterns
 * for recognizing and parsing unit headings in text, visibility, unit type, and allowed parents
 * with a level. Each LegalActUnitExtensions wrapper creates a fresh EnumExtensions<LegalActUnit>
 * and forwards to it, so calls share no state. The static helpers at the end map XML element names
 * to units and levels, and classify an XElement's quotation attributes.
 */
using Legislator.Attributes;
using Solmeren.Common.Attributes;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Legislator.Enumerations.Extensions
{
    using CommonShared;
    using CommonShared.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Holds no state, and its Dispose is empty. Every lookup takes the field named
    /// value.ToString(), so value must be a single named member of T; for any other value GetField
    /// returns null.
    /// </summary>
    internal class EnumExtensions<T> : IDisposable
        where T : struct
    {
        /// <summary>
        /// Builds the display text of a unit number. Without a NumberFormatAttribute the result is
        /// an empty string, and a fixed Value replaces the whole result regardless of number.
        /// Otherwise the text is the prefix and a space, then the number, then the postfix.
        /// Example: with prefix P, postfix "." and number "3", the result is "P 3.".
        /// </summary>
        public string Format(T value, string number)
        {
            var numberFormat = GetNumberFormat(value);
            if (numberFormat.IsNotNull())
            {
                if (numberFormat.HasValue)
                {
                    return numberFormat.Value;
                }
                if (numberFormat.IsRoman)
                {
                    // A number that ToInt or ArabicToRoman rejects is kept as passed, so a failed
                    // conversion never stops formatting.
                    try
                    {
                        number = number.ToInt().ArabicToRoman();
                    }
                    catch { }
                }
                var numberFormatText = new StringBuilder();
                if (numberFormat.HasPrefix)
                {
                    numberFormatText.Append(GetNumberPrefix(value));
                    numberFormatText.Append(" ");
                }
                numberFormatText.Append(number);
                if (numberFormat.HasPostfix)
                {
                    numberFormatText.Append(numberFormat.Postfix);
                }
                return numberFormatText.ToString();
            }
            return string.Empty;
        }

        public Solmeren.Common.Attributes.NumberFormatAttribute GetNumberFormat(T value)
        {
            // When several attributes are returned only element 0 is used; with none the result is
            // null, and callers check for it.
            var results = (NumberFormatAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(NumberFormatAttribute), false);
            if (results.Length > 0)
            {
                return results[0];
            }
            return null;
        }

        public string GetNumberPrefix(T value)
        {
            var result = GetNumberFormat(value);
            if (result.IsNotNull() && result.HasPrefix)
            {
                // IsPrefixDefault makes the member's Description serve as the prefix instead of
                // the Prefix property.
                if (result.IsPrefixDefault)
                {
                    return (value as Enum).GetDescription();
                }
                return result.Prefix;
            }
            return string.Empty;
        }

        public string GetNumberPostfix(T value)
        {
            var result = GetNumberFormat(value);
            if (result.IsNotNull() && result.HasPostfix)
            {
                return result.Postfix;
            }
            return string.Empty;
        }

        /// <summary>
        /// Tells whether the trimmed text contains a non-empty match of any of the member's
        /// patterns. It returns false for null, empty or whitespace text, for a member without
        /// patterns, and when patterns match only empty strings.
        /// </summary>
        public bool IsAs(T value, string text)
        {
            if (text.IsNull()) return false;
            if (text.Trim().IsNullOrEmpty()) return false;
            var patternResult = GetNumberPatternAttribute(value);
            var patterns = GetNumberPattern(value);
            if (patterns.IsNotNull() && patterns.Count > 0)
            {
                foreach (var pattern in patterns)
                {
                    if (pattern.IsNotNullOrEmpty())
                    {
                        // patternResult is non-null here, because GetNumberPattern returns a
                        // non-empty list only when that same attribute exists. Its IgnoreCase flag
                        // chooses case-insensitive matching.
                        var regex = patternResult.IgnoreCase ?
                            new Regex(pattern, RegexOptions.IgnoreCase) :
                            new Regex(pattern);

                        foreach (Match match in regex.Matches(text.Trim()))
                        {
                            // Empty matches are skipped, so a pattern that can match zero
                            // characters does not count as a hit.
                            if (match.Success && !string.IsNullOrEmpty(match.Value))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        public Solmeren.Common.Attributes.NumberPatternAttribute GetNumberPatternAttribute(T value)
        {
            var results = (NumberPatternAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(NumberPatternAttribute), false);
            if (results.Length > 0)
            {
                return results[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the attribute's own Patterns list, or a new empty list when the member has no
        /// NumberPatternAttribute.
        /// </summary>
        public List<string> GetNumberPattern(T value)
        {
            var results = (NumberPatternAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(NumberPatternAttribute), false);
            if (results.Length > 0)
            {
                return results[0].Patterns;
            }
            return new List<string>();
        }

        /// <summary>
        /// Names the regex group that holds the unit number. "nr" is used both when the attribute
        /// is missing and when its GroupName is null or empty.
        /// </summary>
        public string GetNumberPatternGroupName(T value)
        {
            var results = (NumberPatternAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(NumberPatternAttribute), false);
            if (results.Length > 0)
            {
                return results[0].GroupName.IsNotNullOrEmpty() ? results[0].GroupName : "nr";
            }
            return "nr";
        }

        /// <summary>
        /// Collects the named groups captured from the text by the first pattern that yields any
        /// successful named group; later patterns are not tried after that. The number group's
        /// value is converted with RomanToArabic when IsRoman accepts it. Within that pattern, each
        /// group name keeps the value from the first match that captured it. Example: a match that
        /// gives nr="IV" plus one other named group returns two results, with the nr value
        /// converted.
        /// </summary>
        public IList<NumberPatternResult> GetNumberPatternResults(T value, string text)
        {
            var result = new List<NumberPatternResult>();
            var numberFormat = GetNumberFormat(value);
            var patterns = GetNumberPattern(value);
            var numberGroupName = GetNumberPatternGroupName(value);
            var patternResult = GetNumberPatternAttribute(value);
            if (patterns.IsNotNull() && patterns.Count > 0)
            {
                foreach (var pattern in patterns)
                {
                    if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(pattern))
                    {
                        text = text.Trim();
                        var regex = patternResult.IgnoreCase ?
                            new Regex(pattern, RegexOptions.IgnoreCase) :
                            new Regex(pattern);
                        var anyMatch = false;
                        foreach (Match match in regex.Matches(text))
                        {
                            if (match.Success && !string.IsNullOrEmpty(match.Value))
                            {
                                var names = regex.GetGroupNames();
                                foreach (var name in names)
                                {
                                    // GetGroupNames also lists numbered groups, such as "0" for
                                    // the whole match. Names that parse as integers are skipped,
                                    // so only named groups are reported.
                                    if (!name.IsNullOrWhiteSpace() && !int.TryParse(name, out int anyint))
                                    {
                                        var group = match.Groups[name];
                                        if (group.IsNotNull() && group.Success)
                                        {
                                            if (name == numberGroupName)
                                            {
                                                var number = group.Value;
                                                if (number.IsNotNullOrWhiteSpace() &&
                                                    number.IsRoman())
                                                {
                                                    number = number.RomanToArabic().ToString();
                                                }
                                                AddIfDoesNotExist(result, name, number);
                                            }
                                            else
                                            {
                                                AddIfDoesNotExist(result, name, group.Value);
                                            }
                                            // anyMatch is set only for a named group that
                                            // succeeded, so a pattern with no named groups never
                                            // ends the search.
                                            anyMatch = true;
                                        }
                                    }
                                }
                            }
                        }
                        if (anyMatch)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps the first value stored for a group name and drops later values with the same name.
        /// The list therefore holds at most one entry per name.
        /// </summary>
        private static void AddIfDoesNotExist(List<NumberPatternResult> list, string name, string value)
        {
            if (list.All(e => e.GroupName != name))
            {
                list.Add(new NumberPatternResult
                {
                    GroupName = name,
                    Value = value
                });
            }
        }

        /// <summary>
        /// Returns the number group of the first match that has one, with Roman numerals converted
        /// to Arabic, or else an empty string. Unlike IsAs and GetNumberPatternResults, it builds
        /// the regex without reading IgnoreCase, so matching is case-sensitive unless the pattern
        /// sets inline options.
        /// </summary>
        public string GetUnitNumber(T value, string text)
        {
            var numberFormat = GetNumberFormat(value);
            var patterns = GetNumberPattern(value);
            var numberGroupName = GetNumberPatternGroupName(value);
            if (patterns.IsNotNull() && patterns.Count > 0)
            {
                foreach (var pattern in patterns)
                {
                    if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(pattern))
                    {
                        text = text.Trim();
                        var regex = new Regex(pattern);
                        foreach (Match match in regex.Matches(text))
                        {
                            if (match.Success && !string.IsNullOrEmpty(match.Value))
                            {
                                // A match with a non-empty group named "noway" ends the search at
                                // once with an empty string, even if later matches or patterns
                                // would supply a number. For a name the pattern lacks,
                                // Groups[name] yields an unsuccessful group rather than null, so
                                // patterns without such a group pass this check.
                                if (match.Groups["noway"] != null && match.Groups["noway"].Success && !string.IsNullOrEmpty(match.Groups["noway"].Value))
                                {
                                    return string.Empty;
                                }

                                // A match without a successful number group is skipped, and the
                                // next match or pattern is tried.
                                if (match.Groups[numberGroupName] != null && match.Groups[numberGroupName].Success)
                                {
                                    var number = match.Groups[numberGroupName].Value;
                                    if (number.IsNotNullOrWhiteSpace() && number.IsRoman())
                                    {
                                        number = number.RomanToArabic().ToString();
                                    }
                                    return number;
                                }
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A member without a VisibleAttribute counts as visible.
        /// </summary>
        public bool IsVisible(T value)
        {
            var results = (CommonShared.Attributes.VisibleAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonShared.Attributes.VisibleAttribute), false);
            return results.Length == 0 ? true : results[0].IsVisible;
        }

        /// <summary>
        /// A member without a UnitTypeAttribute is treated as Content, which is also the default of
        /// the attribute's parameterless constructor.
        /// </summary>
        public UnitType UnitType(T value)
        {
            var results = (UnitTypeAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(UnitTypeAttribute), false);
            if (results.Length > 0)
            {
                return results[0].Type;
            }
            return Enumerations.UnitType.Content;
        }

        /// <summary>
        /// Returns the attribute's Parents list itself, which is null if the list constructor was
        /// given null. Without the attribute, the result is a new empty list.
        /// </summary>
        public List<LegalActUnit> GetCorrectParents(T value)
        {
            var results = (Attributes.CorrectParentsAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(Attributes.CorrectParentsAttribute), false);
            if (results.Length > 0)
            {
                return results[0].Parents;
            }
            return new List<LegalActUnit>();
        }

        /// <summary>
        /// -1 marks a member with no CorrectParentsAttribute. A member that has one but never sets
        /// Level reports 0.
        /// </summary>
        public int GetLevel(T value)
        {
            var results = (Attributes.CorrectParentsAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(Attributes.CorrectParentsAttribute), false);
            if (results.Length > 0)
            {
                return results[0].Level;
            }
            return -1;
        }

        /// <summary>
        /// A linear scan using Equals; an empty table gives false.
        /// </summary>
        public bool Contains(T value, T[] table)
        {
            foreach (var element in table)
            {
                if (value.Equals(element))
                {
                    return true;
                }
            }

            return false;
        }

        public UnitTypeAttribute GetUnitType(T value)
        {
            var results = (UnitTypeAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(UnitTypeAttribute), false);

            if (results.Length > 0)
            {
                return results[0];
            }

            return null;
        }

        public void Dispose()
        {
        }
    }
}

namespace Legislator.Enumerations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using CommonShared.Extensions;
    using Legislator.Attributes;

    public static class LegalActUnitExtensions
    {
        /// <summary>
        /// Every wrapper below has this shape: a new EnumExtensions instance per call, disposed
        /// once the forwarded result is returned.
        /// </summary>
        public static string Format(this LegalActUnit value, string number)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.Format(value, number);
            }
        }

        public static NumberFormatAttribute GetNumberFormat(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetNumberFormat(value);
            }
        }

        public static string GetNumberPostfix(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetNumberPostfix(value);
            }
        }

        public static string GetNumberPrefix(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetNumberPrefix(value);
            }
        }

        public static bool IsAs(this LegalActUnit value, string text)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.IsAs(value, text);
            }
        }

        public static NumberPatternAttribute GetNumberPatternAttribute(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetNumberPatternAttribute(value);
            }
        }

        public static List<string> GetNumberPattern(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetNumberPattern(value);
            }
        }

        public static string GetNumberPatternGoupName(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetNumberPatternGroupName(value);
            }
        }

        public static IList<NumberPatternResult> GetNumberPatternResults(this LegalActUnit value, string text)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetNumberPatternResults(value, text);
            }
        }

        public static string GetUnitNumber(this LegalActUnit value, string text)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetUnitNumber(value, text);
            }
        }

        public static bool IsVisible(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.IsVisible(value);
            }
        }

        public static UnitType UnitType(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.UnitType(value);
            }
        }

        public static List<LegalActUnit> GetCorrectParents(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetCorrectParents(value);
            }
        }

        public static int GetLevel(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetLevel(value);
            }
        }

        /// <summary>
        /// Copies the sequence into an array and calls the array overload, which overload
        /// resolution prefers for a LegalActUnit[] argument.
        /// </summary>
        public static bool Contains(this LegalActUnit value, IEnumerable<LegalActUnit> table)
        {
            return value.Contains(table.ToArray());
        }

        public static bool Contains(this LegalActUnit value, LegalActUnit[] table)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.Contains(value, table);
            }
        }

        /// <summary>
        /// This method reports only Part, Book, Title and Section as Roman-numbered. It is a fixed
        /// list, independent of the IsRoman setting of any NumberFormatAttribute.
        /// </summary>
        public static bool IsRomanNumber(this LegalActUnit value)
        {
            return
                value == LegalActUnit.Part ||
                value == LegalActUnit.Book ||
                value == LegalActUnit.Title ||
                value == LegalActUnit.Section;
        }

        public static UnitTypeAttribute GetUnitType(this LegalActUnit value)
        {
            using (var context = new Extensions.EnumExtensions<LegalActUnit>())
            {
                return context.GetUnitType(value);
            }
        }

        /// <summary>
        /// The nine kinds listed here count as numbered across the whole document; any other member
        /// returns false.
        /// </summary>
        public static bool IsWholeDocumentNumberedUnit(this LegalActUnit value)
        {
            return
                value == LegalActUnit.Part ||
                value == LegalActUnit.Book ||
                value == LegalActUnit.Title ||
                value == LegalActUnit.Section ||
                value == LegalActUnit.Chapter ||
                value == LegalActUnit.SubChapter ||
                value == LegalActUnit.Article ||
                value == LegalActUnit.Paragraph ||
                value == LegalActUnit.Attachment;
        }

        /// <summary>
        /// Finds the first member whose GetElementName equals elementName and returns its GetLevel.
        /// It returns 0 when no member matches, and -1 when the matching member has no
        /// CorrectParentsAttribute.
        /// </summary>
        public static int GetUnitLevelInUnitsTree(string elementName)
        {
            var level = 0;
            foreach (var item in Enum.GetValues(typeof(LegalActUnit)))
            {
                if (((Enum)item).GetElementName() == elementName)
                {
                    level = ((LegalActUnit)item).GetLevel();
                    break;
                };
            }
            return level;
        }

        /// <summary>
        /// Uses the same linear search as GetUnitLevelInUnitsTree, but an unknown element name
        /// throws a plain Exception instead of returning a default.
        /// </summary>
        public static LegalActUnit GetLegalActUnitByElementName(string elementName)
        {
            foreach (var item in Enum.GetValues(typeof(LegalActUnit)))
            {
                if (((Enum)item).GetElementName() == elementName)
                {
                    return (LegalActUnit)item;
                };
            }
            throw new Exception("Nie znaleziono");
        }

        /// <summary>
        /// Classifies an element by its quotation attributes, comparing values to exactly "tak",
        /// and reads the nested attribute only when "cytowany" is "tak". Example: cytowany="tak"
        /// without cytowany-w-cytowaniu gives IsInsideQuotation, and both set to "tak" gives
        /// IsInsideQuotationInAnotherQuotation. Without cytowany the result is None, whatever the
        /// other attribute says.
        /// </summary>
        public static QuotationKind GetQuotationKind(XElement element)
        {
            var quotationKind = QuotationKind.None;
            if (element.HasAttribute("cytowany") && element.Attribute("cytowany").Value == "tak")
            {
                if (element.HasAttribute("cytowany-w-cytowaniu") && element.Attribute("cytowany-w-cytowaniu").Value == "tak")
                {
                    quotationKind = QuotationKind.IsInsideQuotationInAnotherQuotation;
                }
                else
                {
                    quotationKind = QuotationKind.IsInsideQuotation;
                }
            }
            return quotationKind;
        }
    }
}
