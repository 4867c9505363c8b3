/*
 * Reads optional child elements and attributes from LINQ to XML trees with fallback values, and
 * turns numeric text into decimal values and display strings. Most number parsers treat both a dot
 * and a comma as the decimal separator by rewriting them to the current culture's separator before
 * parsing, so "12.5" and "12,5" give the same value. The display methods use the N2 format with
 * two decimals. The percentage helpers scale fractions by 100 and format them with the configured
 * number of digits.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Utils
{
    public static class XmlHelper
    {

        /// <summary>
        /// Only direct children are checked. If several children have this name, the first one's
        /// Value (the concatenated text of everything inside it) is returned.
        /// </summary>
        public static String GetElementValueIfExist(this XElement xml, String name)
        {
            if (xml.HasElement(name)) return xml.Element(name).Value;
            return String.Empty;
        }

        /// <summary>
        /// A missing element and text that is not an integer both give 0, since TryParse sets 0 on
        /// failure.
        /// </summary>
        public static int GetElementValueIntIfExist(this XElement xml, String name)
        {
            int outValue = 0;
            if (xml.HasElement(name))
            {
                int.TryParse(xml.Element(name).Value, out outValue);
            }
            return outValue;
        }

        public static DateTime GetElementDateIfExist(XElement xml, String name)
        {
            if (xml.HasElement(name))
            {
                // TryParse overwrites this initial value and sets MinValue when the text doesn't
                // parse, so a missing date and an unreadable one both come back as MinValue.
                // Parsing follows the current culture.
                DateTime outValue = DateTime.Now;
                DateTime.TryParse(xml.Element(name).Value, out outValue);
                return outValue;
            }
            return DateTime.MinValue;
        }


        /// <summary>
        /// Uses the same logic as GetElementDateIfExist, but can be called as an extension.
        /// </summary>
        public static DateTime GetElementDateExtension(this XElement xml, String name)
        {
            if (xml.HasElement(name))
            {
                DateTime outValue = DateTime.Now;
                DateTime.TryParse(xml.Element(name).Value, out outValue);
                return outValue;
            }
            return DateTime.MinValue;
        }


        public static Boolean HasElement(this XElement x, String name)
        {
            // Only direct children with this exact name count, not deeper descendants.
            if (x.Elements(name).Count() > 0) return true;
            return false;
        }

        //Zwraca element Dokument jeżeli istnieje lub element główny obecnego elementu jak nie ma Dokument w XML-u
        public static XElement GetDocumentOrMainContainerElement(this XElement xml)
        {
            if (xml.HasElement("Dokument"))
            {
                return xml.Element("Dokument");
            }
            return xml;
        }

        public static Boolean HasAttribute(this XElement x, String name)
        {
            // The name is taken as a local name with no namespace.
            XName xname = XName.Get(name);
            if (x.Attributes(xname).Count() > 0) return true;
            return false;
        }

        /// <summary>
        /// A dot or comma becomes the culture's decimal separator before parsing. The parsed value is
        /// scaled by 100: "0.25" gives 25. Unparseable text gives 0.
        /// </summary>
        public static decimal ValueToWpfPercent(this string val)
        {
            decimal dval = new decimal();

            // Group separators in the input are turned into decimal separators as well, so the
            // text should hold only a decimal separator.
            val = val.Replace(".", ",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            if (decimal.TryParse(val, out dval))
            {
                if (dval != decimal.Zero)
                    dval = dval * 100;
            }

            return dval;
        }

        public static decimal ValueToWpfIndicatorFormat(this string val)
        {
            decimal dval = new decimal();

            // Applies no scaling; text that doesn't parse gives 0.
            val = val.Replace(".", ",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            decimal.TryParse(val, out dval);

            return dval;
        }

        public static decimal ValueDecimal(this string val)
        {
            decimal dval = new decimal();

            val = val.Replace(".", ",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            decimal.TryParse(val, out dval);

            return dval;
        }

        public static string EmptyIfIsEmptyOrDoublePecision(this string value)
        {
            // Only exactly empty text short-circuits. Null passes on and comes back as "0,00".
            if (value == String.Empty) return String.Empty;
            return value.ValueToDoublePrecision().Trim();
        }
        public static string EmptyIfEmptyOrProcent(this string value)
        {
            if (value == String.Empty) return String.Empty;
            // "0.5" becomes 50 and then a two-decimal string with "%" appended, e.g. "50,00%"
            // where the culture uses a comma.
            return (value.ValueToWpfPercent()).ValueToDoublePrecision() + "%";
        }

        public static string ValueToDoublePrecision(this string val)
        {
            // This fallback and the one below are fixed strings with a comma, whatever the
            // culture. Unlike the decimal overload, this overload does not replace spaces in the
            // N2 output.
            if (val == null)
                return "0,00";

            val = val.Replace(".", ",").Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            double dval = 0;
            if (double.TryParse(val, out dval))
            {

                return String.Format("{0:N2}", dval);
            }

            return "0,00";
        }

        public static string ValueToDoublePrecision(this PositionWpfValue e)
        {
            if (e.IsNotNull())
            {
                return e.DecimalValue.ValueToDoublePrecision();
            }
            // A null position formats zero through the decimal overload.
            return new decimal(0).ValueToDoublePrecision();

        }
        public static string ValueToDoublePrecision(this decimal val)
        {
            char nonBreakingSpace = '\u00A0';
            // N2 gives two decimals with group separators, and any plain space separator becomes a
            // non-breaking space so the number is not split across lines. For example, 1234.5
            // gives "1 234,50" in a culture that groups with spaces.
            return String.Format("{0:N2}", val).Replace(' ', nonBreakingSpace);

        }


        /// <summary>
        /// A '#' placeholder prints nothing for a zero value, so 0 gives an empty string under
        /// OneDigit, NoDigit and the default case, while TwoDigit uses "0.00" and gives "0.00". The
        /// value 12.34 gives "12.3" with OneDigit and "12" with NoDigit.
        /// </summary>
        public static string ValuePercentiageFormat(this decimal val, IStatementConfiguration configuration)
        {
            switch (configuration.GetPercentageFormating)
            {
                case PercentageDisplayFormat.OneDigit:
                    return val.ToString("###.#"); 
                case PercentageDisplayFormat.TwoDigit:
                    return FormatValueForTwoDigits(val);
                case PercentageDisplayFormat.NoDigit:
                    return val.ToString("###");
                default:
                    return val.ToString("###.##");
            }
        }

        public static string FormatValueForTwoDigits(decimal val)
        {
            return  val.ToString("0.00");
        }


        public static int ToInt(this Enum enumValue)
        {
            // Returns the underlying numeric value. An enum whose value does not fit in an int
            // makes Convert throw OverflowException.
            return Convert.ToInt32(enumValue);
        }


    }
}
