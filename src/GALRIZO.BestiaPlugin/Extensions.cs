/*
 * Provides shared helpers for the plugin. They read enum attributes through reflection (verb
 * names, descriptions, page symbols and widths). They convert strings and objects to numbers,
 * dates and booleans, falling back to zero, DateTime.MinValue or false instead of throwing. Other
 * helpers extract regex groups, word dates in Polish, generate ids from GUIDs, and work on XML and
 * WinForms control trees. The helpers build on each other: IsNull, IsNotNull and IsNullOrEmpty
 * supply the null checks used throughout, Remove feeds GenerateId, and the typed GetControls
 * filters the recursive one. The file also holds an enum listing for legal act types, an empty
 * statement configuration and a holder of default report options.
 */
using GALRIZO.BestiaPlugin.Attributes;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;

namespace GALRIZO.BestiaPlugin
{
    /// <summary>
    /// Enum helpers for legal act types; also hosts the generic GetEnumTable used to enumerate
    /// them.
    /// </summary>
    public static class LegalActTypeExtensions
    {
        /// <summary>
        /// Reads the first AmendmentAttribute on the enum member's field and returns its VerbName;
        /// a member without the attribute yields its own name. Reflection failures are swallowed
        /// and give an empty string. One such failure is a value with no matching field, where
        /// GetField returns null.
        /// </summary>
        public static string GetVerbName(this Enum value)
        {
            try
            {
                var attributes = (AmendmentAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(AmendmentAttribute), false);

                return attributes.Length > 0 ? attributes[0].VerbName : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wraps each LegalActType value, in the order Enum.GetValues returns them, in a new
        /// LegalActTypeInfo with only Type set.
        /// </summary>
        public static List<LegalActTypeInfo> GetLegalActTypes()
        {
            var otherErpsList = new List<LegalActTypeInfo>();
            foreach (LegalActType type in GetEnumTable<LegalActType>())
            {
                otherErpsList.Add(new LegalActTypeInfo { Type = type });
            }
            return otherErpsList;
        }

        /// <summary>
        /// T must be an enum type, because Enum.GetValues throws ArgumentException for any other
        /// struct; the result is a lazy Cast over the value array.
        /// </summary>
        public static IEnumerable<T> GetEnumTable<T>()
            where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }

    /// <summary>
    /// Configuration that satisfies both statement option interfaces with nothing in it. Percentage
    /// format and SumChapter keep their type defaults, and MargeOptions ignores its argument.
    /// </summary>
    public class EmpytConfig : IStatementConfiguration, GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions.IChapterAndDivisionSumaryOptions
    {
        public PercentageDisplayFormat GetPercentageFormating { get; set; }

        public bool SumChapter { get; set; }

        public void MargeOptions(object reportOptions)
        {
        }
    }

    /// <summary>
    /// Holds one options object per statement report kind, with the alcohol, expense,
    /// capital-expenditure, income, commissioned and grants variants kept apart.
    /// </summary>
    public class StOptionsCollection
    {
        public AlcoholStatementReportOptions AlcoholStatementReportOptions;

        public ExpenseAdvanedReprtOptions ExenseOptions;

        public CapitalExpendituresOptions CapitalExpendituresOptions;

        public ChapterAndDivisionSumaryOptions ExenseBasicOptions;
        
        public ChapterAndDivisionSumaryOptions IncomeOptions;

        public ChapterAndDivisionSumaryOptions IncomeCommisioned;

        public ChapterAndDivisionSumaryOptions ExpenseCommisionedOptions;

        public ChapterAndDivisionSumaryOptions GrantsOptions;

        public EmpytConfig EmpytConfig;
        
        /// <summary>
        /// Instantiates every field, so a fresh collection never exposes a null member unless a
        /// caller later reassigns one of these public fields.
        /// </summary>
        public StOptionsCollection()
        {
            AlcoholStatementReportOptions = new AlcoholStatementReportOptions();
            ExenseBasicOptions = new ChapterAndDivisionSumaryOptions();
            IncomeCommisioned = new ChapterAndDivisionSumaryOptions();
            IncomeOptions = new ChapterAndDivisionSumaryOptions();
            GrantsOptions = new ChapterAndDivisionSumaryOptions();
            CapitalExpendituresOptions = new CapitalExpendituresOptions();
            ExenseOptions = new ExpenseAdvanedReprtOptions();
            ExpenseCommisionedOptions = new ChapterAndDivisionSumaryOptions();
            EmpytConfig = new EmpytConfig();
        }
    }

    static class __Extensions
    {
        /// <summary>
        /// True only for a non-empty run of ASCII digits; signs, spaces and separators fail, and a
        /// null string makes Regex.IsMatch throw ArgumentNullException.
        /// </summary>
        public static bool IsInteger(this string text)
        {
            var regex = new Regex(@"^([0-9]+)$");
            return regex.IsMatch(text);
        }

        /// <summary>
        /// Pobiera wartość w ciągu znaków która jest w określonej grupie tekstu wyszukania.
        /// </summary>
        /// <param name="input">Ciąg znaków w którym będzie wyszukiwana wartość.</param>
        /// <param name="pattern">Tekst wyszukania regex.</param>
        /// <param name="groupName">Oznaczenie grupy wyszukania zmiennej wewnątrz nawiasów nazwanych.</param>
        /// <param name="options">Opcje wyrażeń regularnych.</param>
        /// <returns>Wartość wewnątrz grupy lub <b>null</b> w przypadku nie maczowania wyrażenia lub grupa nie zwróciła wyniku.</returns>
        public static string GetPatternGroupValue(this string input, string pattern, string groupName = null, RegexOptions options = RegexOptions.Multiline | RegexOptions.IgnoreCase)
        {
            // A null input or pattern throws; a null or empty groupName is allowed and triggers
            // the automatic choice below.
            if (input.IsNull())
                throw new ArgumentNullException(nameof(input));
            if (pattern.IsNull())
                throw new ArgumentNullException(nameof(pattern));

            var regex = new Regex(pattern, options);
            if (regex.IsMatch(input))
            {
                // With no group name given, the first named group wins. GetGroupNames lists
                // numbered groups as digit strings first, and IsInteger skips those. Example:
                // (?<year>\d{4})-(\d+) yields "0", "1", "year", so "year" is picked.
                if (groupName.IsNullOrEmpty())
                {
                    foreach (var gn in regex.GetGroupNames())
                    {
                        if (gn.IsNotNullOrEmpty() && !gn.IsInteger())
                        {
                            groupName = gn;
                            break;
                        }
                    }
                }
                // Reached only after a successful match, so a pattern without named groups throws
                // only when it matches the input; otherwise the method returns null.
                if (groupName.IsNullOrEmpty())
                    throw new ArgumentNullException(nameof(groupName), "No named group found in regular expression pattern!");

                // Walks matches in order and returns the first group value from a non-empty match
                // in which that group took part. Zero-length matches are skipped, and a group name
                // absent from the pattern has Success false, so the loop ends with null.
                foreach (Match m in regex.Matches(input))
                {
                    if (m.Success && m.Value.IsNotNullOrEmpty())
                    {
                        var group = m.Groups[groupName];
                        if (group.IsNotNull() && group.Success)
                        {
                            return group.Value;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Compares the name case-sensitively with each member's ToString and returns the first
        /// hit. An unknown name gives default(T), which for an enum is the zero value even when no
        /// member has it.
        /// </summary>
        public static T GetEnumByName<T>(this string name)
        {
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                if (value.ToString().Equals(name))
                    return value;
            }
            return default(T);
        }

        /// <summary>
        /// Maps attachment kinds to the element category they carry. Both income attachments become
        /// Income, the three expense attachments Expenses, Przychody Revenues and Rozchody
        /// Expenditures. Any other kind stays ElementType.None.
        /// </summary>
        public static ElementType GetElementType(this AttachmentType attachmentType)
        {
            var result = ElementType.None;
            switch (attachmentType)
            {
                case AttachmentType.Dochody:
                case AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone:
                    result = ElementType.Income;
                    break;
                case AttachmentType.Wydatki:
                case AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone:
                case AttachmentType.WydatkiInwestycyjne:
                    result = ElementType.Expenses;
                    break;
                case AttachmentType.Przychody:
                    result = ElementType.Revenues;
                    break;
                case AttachmentType.Rozchody:
                    result = ElementType.Expenditures;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same listing as GetEnumTable but materialised into a List. IConvertible does not limit T
        /// to enums, so a non-enum T throws inside Enum.GetValues.
        /// </summary>
        public static IEnumerable<T> GetEnumValues<T>()
            where T : System.IConvertible
        {
            var list = new List<T>();
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                list.Add(value);
            }
            return list;
        }

        /// <summary>
        /// Konwerter z formatu HEX do obiektu Color
        /// </summary>
        /// <param name="hexColor">kolor w HEX'ie np.: FFAA00, DDDDDD przy czym mogą znajdować się przed nim znaki # lub 0X  (przypadek ciągu 0x00000000) .</param>
        /// <returns></returns>
        public static Color FromHex(this string hexColor)
        {
            // Text without a leading # is first compared case-insensitively with every KnownColor
            // name, so "red" resolves by name. Otherwise a # is prefixed and
            // ColorTranslator.FromHtml parses it: "FFAA00" becomes R255 G170 B0. Null gives
            // Color.Black, and text FromHtml cannot read throws.
            if (hexColor.IsNotNull())
            {
                try
                {
                    if (!hexColor.StartsWith("#"))
                    {
                        foreach (KnownColor value in Enum.GetValues(typeof(KnownColor)))
                        {
                            if (value.ToString().ToLower().Equals(hexColor.ToLower()))
                                return Color.FromKnownColor(value);
                        }
                    }
                }
                catch { }

                if (!hexColor.StartsWith("#"))
                    hexColor = "#" + hexColor;
                return ColorTranslator.FromHtml(hexColor);
            }
            return Color.Black;
        }

        /// <summary>
        /// Filters the recursive walk below by type, collecting every descendant that is a T; the
        /// parent itself is never included.
        /// </summary>
        public static IEnumerable<T> GetControls<T>(this Control parent) where T : Control
        {
            var list = new List<T>();
            foreach (Control c in parent.GetControls())
            {
                if (c is T)
                    list.Add(c as T);
            }
            return list;
        }

        /// <summary>
        /// Lazy depth-first walk of the whole control tree, yielding each child's descendants
        /// before the child itself. Each nesting level adds one iterator.
        /// </summary>
        public static IEnumerable<Control> GetControls(this Control form)
        {
            foreach (Control childControl in form.Controls)
            {
                foreach (Control grandChild in childControl.GetControls())
                    yield return grandChild;
                yield return childControl;
            }
        }

        /// <summary>
        /// True when i equals any listed value; a null or empty list gives false, e.g.
        /// 5.Contains(1, 5, 9) is true.
        /// </summary>
        public static bool Contains(this int i, params int[] t)
        {
            if (t.IsNotNull() && t.Length > 0)
            {
                foreach (int j in t)
                {
                    if (j == i)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Convert.ToInt32 parses with the current culture; null, empty, non-numeric or
        /// out-of-range text all give 0, so 0 cannot be told apart from a failure.
        /// </summary>
        public static int ToInt(this string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                    return Convert.ToInt32(value);
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses custom specifiers, so the result is zero-padded year-month-day in every culture.
        /// </summary>
        public static string ToShortDateStringPL(this DateTime date)
        {
            return string.Format("{0:yyyy-MM-dd}", date);
        }

        /// <summary>
        /// Parses with the current culture; null, empty or unparsable text gives DateTime.MinValue
        /// instead of throwing.
        /// </summary>
        public static DateTime ToDateTime(this string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                    return Convert.ToDateTime(value);
                return DateTime.MinValue;
            }
            catch
            {
                return DateTime.MinValue;
            }
        }


        /// <summary>
        /// Test sprawdza czy wartość to true/1/tak (ignore case)
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool ToBool(this object o)
        {
            // The lower-cased ToString must be exactly true, 1 or the Polish tak. Anything else,
            // such as yes or 2, gives false, as does null.
            if (o != null)
            {
                var text = o.ToString().ToLower();
                return (text == "true" || text == "1" || text == "tak");
            }
            return false;
        }

        /// <summary>
        /// Zmienia obiekt na technicznie int
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int ToInt(this object value)
        {
            try
            {
                // Boxed ints unbox directly. Other values go through Convert.ToInt32, which rounds
                // doubles to the nearest even number (2.5 gives 2) and parses strings in the
                // current culture. Null, failures and overflow all give 0.
                if (value.IsNotNull())
                {
                    if (value is int)
                        return (int)value;
                    return Convert.ToInt32(value);
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Zmienia obiekt na technicznie double
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double ToDouble(this object value)
        {
            try
            {
                // Non-double values are stringified and commas turned into dots before an
                // invariant parse, so "1,5" gives 1.5. A comma from a culture-formatted float
                // reads the same way. Null or unparsable text gives 0.
                if (value.IsNotNull())
                {
                    if (value is double)
                        return (double)value;
                    return double.Parse(value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                return 0.0d;
            }
            catch
            {
                return 0.0d;
            }
        }

        /// <summary>
        /// Zmienia obiekt na technicznie decimal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static decimal ToDecimal(this object value)
        {
            try
            {
                if (value.IsNotNull())
                {
                    if (value is decimal)
                        return (decimal)value;
                    if (value is float)
                        return new decimal((float)value);
                    return decimal.Parse(value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                return decimal.Zero;
            }
            catch
            {
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Zmienia string na technicznie decimal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static decimal ToDecimal(this string value)
        {
            // String form of the comma-to-dot invariant parse, e.g. "12,50" gives 12.50; null,
            // empty or bad text gives 0.
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                    return decimal.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture);
                return decimal.Zero;
            }
            catch
            {
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Returns the first DescriptionAttribute text of the enum member, falling back to the
        /// member name; reflection failures give an empty string.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            try
            {
                var attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

                return attributes.Length > 0 ? attributes[0].Description : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the Symbols of the member's PageSymbolsAttribute. A missing attribute or a
        /// reflection failure gives a new empty list rather than null.
        /// </summary>
        public static List<string> GetPageHeaderSymbols(this Enum value)
        {
            try
            {
                var attributes = (PageSymbolsAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(PageSymbolsAttribute), false);

                return attributes.Length > 0 ? attributes[0].Symbols : new List<string>();
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Same lookup for PageWidthAttribute widths, with a new empty list as the fallback.
        /// </summary>
        public static List<double> GetPageWidth(this Enum value)
        {
            try
            {
                var attributes = (PageWidthAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(PageWidthAttribute), false);

                return attributes.Length > 0 ? attributes[0].Width : new List<double>();
            }
            catch
            {
                return new List<double>();
            }
        }

        /// <summary>
        /// Cuts the value to its date part by formatting it as yyyy-MM-dd and parsing it back in
        /// the current culture. A failed parse yields DateTime.MinValue. The phrase then gets the
        /// prefix z dnia and postfix r.
        /// </summary>
        public static string GetDateName(this DateTime date)
        {
            return GetDateName(ToDateTime(ToShortDateStringPL(date)), "z dnia");
        }

        public static string GetDateName(this DateTime date, string datePrefix)
        {
            return GetDateName(date, datePrefix, "r.");
        }

        /// <summary>
        /// Switches the thread culture to Polish only while reading the genitive month name, then
        /// restores it. The output is prefix, unpadded day, month name, year and postfix, e.g. "z
        /// dnia 7 marca … r.".
        /// </summary>
        public static string GetDateName(this DateTime date, string datePrefix, string datePostfiks)
        {
            var cultureCurrent = Thread.CurrentThread.CurrentCulture;
            var cultureTarget = new CultureInfo("pl-Pl");

            if (cultureTarget.Name != cultureCurrent.Name)
                Thread.CurrentThread.CurrentCulture = cultureTarget;
            var monthName = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];

            if (cultureTarget.Name != cultureCurrent.Name)
                Thread.CurrentThread.CurrentCulture = cultureCurrent;

            return string.Format("{3} {0} {1} {2} {4}", date.Day, monthName, date.Year, datePrefix, datePostfiks);
        }

        /// <summary>
        /// Generuje nowy identyfikator
        /// </summary>
        public static string GenerateId(this string text)
        {
            // A length of 0 takes the full-GUID branch of the overload below.
            return GenerateId(text, 0, false);
        }

        /// <summary>
        /// Generuje nowy identyfikator
        /// </summary>
        /// <param name="length">Liczba znaków identyfikatora</param>
        public static string GenerateId(this string text, int length, bool toLower)
        {
            // The incoming text is ignored and replaced by a new upper-case GUID in 8-4-4-4-12
            // form, which has 32 hex digits. A length outside 1–32 returns the whole hyphenated
            // GUID. Otherwise the result is the first length digits without hyphens, e.g. length 8
            // gives the first block. toLower only changes case.
            text = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim();
            if (length < 1 || length > text.Remove("-").Length)
            {
                return toLower == false
                    ? text
                    : text.ToLower();
            }
            var t = text.Remove("-").Substring(0, length);
            return toLower == false
                ? t
                : t.ToLower();
        }

        /// <summary>
        /// Usuwa tekst
        /// </summary>
        public static string Remove(this string text, params string[] s)
        {
            // Deletes every occurrence of each non-empty fragment, one after another, so an
            // earlier removal can join text that a later fragment then matches. Null or empty text
            // returns unchanged without reading s, but for other text a null array makes s.Length
            // throw.
            if (text.IsNotNullOrEmpty() && s.Length > 0)
            {
                foreach (var item in s)
                {
                    if (item.IsNotNullOrEmpty())
                        text = text.Replace(item, string.Empty);
                }
            }
            return text;
        }

        /// <summary>
        /// Sprawdza czy obiekt nie jest nullem/nothingiem
        /// </summary>
        public static bool IsNotNull(this object o)
        {
            return o != null;
        }

        /// <summary>
        /// Sprawdza czy obiekt jest nullem/nothingiem
        /// </summary>
        public static bool IsNull(this object o)
        {
            return o == null;
        }

        /// <summary>
        /// Sprawdza czy tekst nie jest null ani pusty
        /// </summary>
        public static bool IsNotNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text) == false;
        }

        /// <summary>
        /// Sparawdza czy tekst jest null czy pusty
        /// </summary>
        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Decodes as UTF-8, so a leading byte-order mark stays in the result as U+FEFF; null gives
        /// an empty string.
        /// </summary>
        public static string ToText(this byte[] bytes)
        {
            if (bytes.IsNotNull())
            {
                return System.Text.UTF8Encoding.UTF8.GetString(bytes);
            }
            return string.Empty;
        }

        public static XElement ToXElement(this byte[] bytes)
        {
            if (bytes.IsNotNull())
            {
                try
                {
                    using (var ms = new MemoryStream(bytes))
                    {
                        using (TextReader tr = new StreamReader(ms))
                        {
                            // StreamReader detects and drops a byte-order mark. A lone space
                            // between tags, as in "<a> </a>", becomes a non-breaking space,
                            // because XElement.Parse would otherwise drop it as insignificant
                            // whitespace.
                            var xml = XElement.Parse(tr.ReadToEnd().Replace("> </", ">\u00A0</"));
                            if (xml.IsNotNull()) return xml;
                        }
                    }
                }
                catch
                {
                    // Fallback when the stream parse throws: decode as UTF-8, apply the same space
                    // replacement, trim and parse again. A second failure leaves the method
                    // returning null.
                    try
                    {
                        var xml = XElement.Parse(bytes.ToText().Replace("> </", ">\u00A0</").Trim());
                        if (xml.IsNotNull()) return xml;
                    }
                    catch { }
                }
            }
            return null;
        }

        /// <summary>
        /// Creates the attribute on first use and otherwise overwrites its value, returning the
        /// live XAttribute either way. A null element gives null, and a null value throws in both
        /// branches.
        /// </summary>
        public static XAttribute AddOrUpdateAttribute(this XElement e, string attributeLocalName, object value)
        {
            if (e.IsNotNull())
            {
                var attribute = e.Attribute(attributeLocalName);
                if (attribute.IsNull())
                {
                    attribute = new XAttribute(attributeLocalName, value);
                    e.Add(attribute);
                }
                else
                {
                    attribute.SetValue(value);
                }
                return attribute;
            }
            return null;
        }

        /// <summary>
        /// Default form: case-insensitive whole-string equality against each candidate.
        /// </summary>
        public static bool ContainsInTable(this string text, params string[] strings)
        {
            return ContainsInTable(text, true, true, strings);
        }

        /// <summary>
        /// Returns true at the first candidate that equals the text, or that the text contains when
        /// equals is false; ignoreCase lower-cases both sides. Null or empty text gives false,
        /// while a null candidate throws. Example: ("Dochody", true, false, "doch") is true.
        /// </summary>
        public static bool ContainsInTable(this string text, bool ignoreCase, bool equals, params string[] strings)
        {
            if (string.IsNullOrEmpty(text) == false && strings.IsNotNull())
            {
                foreach (var s in strings)
                {
                    if (ignoreCase == true)
                    {
                        if (equals == true)
                        {
                            if (s.ToLower() == text.ToLower())
                                return true;
                        }
                        else
                        {
                            if (text.ToLower().Contains(s.ToLower()))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        if (equals == true)
                        {
                            if (s == text)
                                return true;
                        }
                        else
                        {
                            if (text.Contains(s))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
