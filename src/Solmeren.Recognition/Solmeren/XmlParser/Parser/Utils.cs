/*
 * Inspects unit elements of an XML document (paragraf, artykul, punkt and the like) by local name.
 * It provides set tests for unit kinds, the expected kind of nested enumeration units, readable
 * labels built by climbing parent elements, the numbering style handed to UnitNumbering, and the
 * punctuation a unit's text should end with. Names are compared without namespace, except where N
 * qualifies them. GetTitleFromXmlElements assembles a title from a leading metryka element and
 * formats its date through GetDateName, which briefly switches the thread culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CommonShared;

namespace Solmeren.XmlParser.Parser
{
    public static class Utils
    {
        #region Methods

        /// <summary>
        /// These four set tests ignore the namespace and rebuild their lists on every call. Only
        /// this set has zalacznik, and only IsMultispacesErrorUnit has akapit. IsEndCharUnit is
        /// IsEnumerationUnit's set plus tiret and pauza.
        /// </summary>
        public static bool IsNumberingUnit(XElement el)
        {
            List<string> list = new List<string>(new string[] { "paragraf", "artykul", "ustep", "punkt", "litera", "czesc", "ksiega", "tyt", "dzial", "rozdzial", "oddzial", "zalacznik" });
            return list.Contains(el.Name.LocalName);
        }

        public static bool IsMultispacesErrorUnit(XElement el)
        {
            List<string> list = new List<string>(new string[] { "paragraf", "artykul", "ustep", "punkt", "litera", "tiret", "pauza", "czesc", "ksiega", "tyt", "dzial", "rozdzial", "oddzial", "akapit" });
            return list.Contains(el.Name.LocalName);
        }

        public static bool IsEndCharUnit(XElement el)
        {
            List<string> list = new List<string>(new string[] { "paragraf", "artykul", "ustep", "punkt", "litera", "tiret", "pauza" });
            return list.Contains(el.Name.LocalName);
        }

        public static bool IsEnumerationUnit(XElement el)
        {
            List<string> list = new List<string>(new string[] { "paragraf", "artykul", "ustep", "punkt", "litera" });
            return list.Contains(el.Name.LocalName);
        }

        /// <summary>
        /// Gives the unit kind expected for an enumeration nested directly in unit: paragraf,
        /// artykul and ustep expect punkt, punkt expects litera, and litera and tiret expect tiret.
        /// Any other name, or null, gives null.
        /// </summary>
        public static string GetCorrectEnumarationUnit(string unit)
        {
            if (unit == "paragraf" || unit == "artykul" || unit == "ustep")
                return "punkt";
            else if (unit == "punkt")
                return "litera";
            else if (unit == "litera")
                return "tiret";
            else if (unit == "tiret")
                return "tiret";
            else
                return null;
        }

        /// <summary>
        /// Lists the kinds that must not appear at that level. Unlisted names give null, so callers
        /// must check before iterating.
        /// </summary>
        public static List<string> GetIncorrectEnumarationUnits(string unit)
        {
            if (unit == "paragraf" || unit == "artykul" || unit == "ustep")
                return new List<string>(new string[] { "litera", "tiret" });
            else if (unit == "punkt")
                return new List<string>(new string[] { "tiret", "ustep" });
            else if (unit == "litera")
                return new List<string>(new string[] { "punkt", "ustep" });
            else if (unit == "tiret")
                return new List<string>(new string[] { "punkt", "litera", "ustep" });
            else
                return null;
        }

        #endregion Methods
        private const string NAMESPACE = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";

        #region Methods

        /// <summary>
        /// Qualifies a local name with the schema namespace. GetCorrectEndCharOfUnit uses it when
        /// searching later siblings of the same kind.
        /// </summary>
        public static XName N(string localName) => XName.Get(localName, NAMESPACE);

        #endregion Methods

        public static string GetTextOfElement(XElement el) => UtilsConverter.GetTextOfElement(el);

        /// <summary>
        /// A missing nr attribute and any exception, such as a null element, both give an empty
        /// string.
        /// </summary>
        public static string GetNumberOfElement(XElement el)
        {
            try
            {
                XAttribute atr = el.Attributes(XName.Get("nr")).FirstOrDefault();
                if (atr != null)
                    return atr.Value;
                else
                    return string.Empty;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// akapit_nr is tried before par. A value Convert.ToInt32 cannot parse, or one that
        /// overflows, throws and is caught, so 0 covers missing, unreadable and real zero alike.
        /// </summary>
        public static int GetParagraphNumberOfElement(XElement el)
        {
            try
            {
                if (el.HasAttribute("akapit_nr"))
                    return Convert.ToInt32(el.Attributes(XName.Get("akapit_nr")).FirstOrDefault().Value);
                else if (el.HasAttribute("par"))
                    return Convert.ToInt32(el.Attributes(XName.Get("par")).FirstOrDefault().Value);
                return 0;
            }
            catch
            {
                return 0;
                
            }
        }

        /// <summary>
        /// The parent's label is prefixed recursively, but only for a parent that has its own
        /// parent, so the root never contributes. Parents named podpisy or zalaczniki, or listed in
        /// orgUnits, are left out. For root &gt; artykul nr 5 &gt; ustep nr 1 &gt; punkt nr 2 the
        /// result is "art. 5 ust. 1 pkt 2". Elements with unlisted names contribute their local
        /// name.
        /// </summary>
        public static string GetUnitDescription(XElement el)
        {
            string name = el.Name.LocalName;
            string description = "";
            string nrAtr = GetNumberOfElement(el);

            if (name == "paragraf")
                description = "§ " + nrAtr;
            else if (name == "artykul")
                description = "art. " + nrAtr;
            else if (name == "ustep")
                description = "ust. " + nrAtr;
            else if (name == "punkt")
                description = "pkt " + nrAtr;
            else if (name == "litera")
                description = "lit. " + nrAtr;
            else if (name == "tiret")
                description = "tiret";
            else if (name == "czesc")
                description = "część " + nrAtr;
            else if (name == "ksiega")
                description = "księga " + nrAtr;
            else if (name == "tyt")
                description = "tytuł " + nrAtr;
            else if (name == "dzial")
                description = "dział " + nrAtr;
            else if (name == "rozdzial")
                description = "rozdział " + nrAtr;
            else if (name == "oddzial")
                description = "oddział " + nrAtr;
            else if (name == "zalacznik")
                description = "załącznik " + nrAtr;
            else if (name == "akapit")
                description = "akapit w ";
            else if (name == "pauza")
            {
                description = "część wspólna wylicz. ";

                // This takes the first preceding sibling in document order, not the nearest one.
                string prevSibilingElName = el.ElementsBeforeSelf().FirstOrDefault().Name.LocalName;
                string remark = "";
                if (prevSibilingElName == "punkt")
                    remark = "punktów";
                else if (prevSibilingElName == "litera")
                    remark = "liter";
                else if (prevSibilingElName == "tiret")
                    remark = "tiretów";

                description += remark;
            }
            else
                description = name;



            List<string> orgUnits = new List<string>(new string[] { "czesc", "ksiega", "tyt", "dzial", "rozdzial", "oddzial" });
            if ((el.Parent != null) && (el.Parent.Parent != null))
            {
                string parentName = el.Parent.Name.LocalName;
                if ((parentName != "podpisy") && (parentName != "zalaczniki") && (!orgUnits.Contains(parentName)))
                {
                    string parentDescription = GetUnitDescription(el.Parent);
                    if (!string.IsNullOrEmpty(parentDescription))
                        description = parentDescription + " " + description;
                }
            }

            // Only an akapit that got no parent prefix loses its trailing "w ".
            if (description == "akapit w ")
                description = "akapit";

            return description;
        }

        /// <summary>
        /// For ksiega, dzial, rozdzial and oddzial the nr value decides. Text RomanToArabicNumeral
        /// can read, such as "IV" or "iv", keeps the Roman style. "2" reads as 0 and switches to
        /// the digit-with-letter style, and an empty nr stays Roman. czesc, tyt and unlisted kinds
        /// get Undefined.
        /// </summary>
        public static UnitNumbering.NumberingTypes GetNumberingType(XElement el)
        {
            string name = el.Name.LocalName;
            string nrAtr = Utils.GetNumberOfElement(el);
            if (name == "litera")
                return UnitNumbering.NumberingTypes.Litera;
            if (name == "zalacznik")
                return UnitNumbering.NumberingTypes.CyfraArabska;
            if (name == "paragraf" || name == "artykul" || name == "ustep" || name == "punkt")
                return UnitNumbering.NumberingTypes.CyfraArabskaLitera;
            if (name == "ksiega" || name == "dzial" || name == "rozdzial" || name == "oddzial")
            {
                if (nrAtr != "" && UnitNumbering.RomanToArabicNumeral(nrAtr) == 0)
                    return UnitNumbering.NumberingTypes.CyfraArabskaLitera;
                return UnitNumbering.NumberingTypes.CyfraRzymskaLitera;
            }
            return UnitNumbering.NumberingTypes.Undefined;
        }

        /// <summary>
        /// Returns the expected final punctuation, or null when none applies. Rules run in this
        /// order: colon-ended text; a fixed "." for paragraf, artykul and ustep; the kind of the
        /// immediate next sibling; then, for the last sibling or any pauza, the parent and
        /// grandparent. A punkt followed by a sibling of another kind matches no rule. Exceptions
        /// resurface as a plain Exception carrying only the message.
        /// </summary>
        public static string GetCorrectEndCharOfUnit(XElement el)
        {
            try
            {
                string name = el.Name.LocalName;
                //SZUKIWANIE DWUKROPKA PO TEKŚCIE NAGŁÓWKA
                if (GetTextOfElement(el).TrimEnd().EndsWith(":"))
                {
                    // For colon-ended text with child elements, nothing is expected. Without
                    // children, the usual separator is expected only if a later sibling of the
                    // same name exists in the schema namespace.
                    if (el.HasElements)
                        return null;
                    if (el.ElementsAfterSelf(N(name)).FirstOrDefault() != null)
                    {
                        if (name == "paragraf" || name == "artykul" || name == "ustep")
                            return ".";
                        else if (name == "punkt")
                            return ";";
                        else if (name == "litera" || name == "tiret")
                            return ",";
                    }

                    return null;

                }

                if (name == "paragraf" || name == "artykul" || name == "ustep")
                    return ".";

                XElement elAfter = el.ElementsAfterSelf().Count() > 0 ? el.ElementsAfterSelf().First() : null;

                if (elAfter != null)
                {
                    if ((name == "punkt" || name == "litera" || name == "tiret") && (elAfter != null))
                    {
                        string elAfterName = elAfter.Name.LocalName;
                        // When the next sibling is the same kind, punkt ends with ";" and litera
                        // or tiret with ",". A following pauza expects an empty string, and a
                        // following akapit expects ".".
                        if (elAfterName == el.Name.LocalName)
                        {
                            if (name == "punkt")
                                return ";";
                            else
                                return ",";
                        }
                        else if (elAfterName == "pauza")
                            return "";
                        else if (elAfterName == "akapit")
                            return ".";
                    }
                }

                // Under paragraf, artykul or ustep the answer is ".". Under punkt it is ";" if
                // that punkt has a later sibling, else ".". Under any other parent it is "," if
                // the parent has a later sibling, else ";" if the grandparent has one, else ".".
                // For example, the last litera of a punkt followed by another punkt gets ";".
                if (elAfter == null || name == "pauza")
                {
                    string elParName = el.Parent.Name.LocalName;

                    if (elParName == "paragraf" || elParName == "artykul" || elParName == "ustep")
                        return ".";
                    else if (elParName == "punkt")
                    {
                        if (el.Parent.ElementsAfterSelf().FirstOrDefault() != null)
                            return ";";
                        else
                            return ".";
                    }
                    else
                    {
                        if (el.Parent.ElementsAfterSelf().FirstOrDefault() != null)
                            return ",";
                        else
                        {
                            if (el.Parent.Parent != null && el.Parent.Parent.ElementsAfterSelf().FirstOrDefault() != null)
                                return ";";
                            else
                                return ".";
                        }
                    }
                }
            }
            catch (Exception ae)
            {
                throw new Exception(ae.Message);
            }

            return null;
        }

        /// <summary>
        /// 5 March 2010 with "r." gives "5 marca 2010 r.". The thread culture is pl-PL only while
        /// DateTimeFormatInfo.CurrentInfo supplies the genitive month name, and is then restored.
        /// </summary>
        public static string GetDateName(this DateTime date, string datePostfiks)
        {
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            CultureInfo cia = new CultureInfo("pl-Pl");
            if (cia.Name != ci.Name)
                Thread.CurrentThread.CurrentCulture = cia;
            
            string month = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];
            
            if (cia.Name != ci.Name)
                Thread.CurrentThread.CurrentCulture = ci;

            return string.Format("{0} {1} {2} {3}", date.Day, month, date.Year, datePostfiks);
        }

        /// <summary>
        /// Only a first child named metryka yields a title; otherwise the result is null. Parts are
        /// joined in order, each skipped when empty. A metryka with none of the parts gives an
        /// empty string, not null. An unparsable date is kept as raw text.
        /// </summary>
        public static string GetTitleFromXmlElements(XElement xml)
        {
            XElement firstElement = xml.Elements().FirstOrDefault();
            DateTime date;
            string nr = "";
            string dateSt = "";
            string opisTypu = "";
            string organWydajacy = "";
            string tytul = "";
            if (firstElement != null)
            {
                if (firstElement.Name.LocalName == "metryka")
                {
                    if (firstElement.Attribute("numer") != null)
                        nr = firstElement.Attribute("numer").Value;

                    if (firstElement.Attribute("data") != null)
                    {
                        dateSt = firstElement.Attribute("data").Value;
                        if (DateTime.TryParse(dateSt, out date))
                            dateSt = date.GetDateName("r.");

                    }

                    if (firstElement.Attribute("opis-typu") != null)
                        opisTypu = firstElement.Attribute("opis-typu").Value;

                    foreach (XElement el in firstElement.Elements())
                    {
                        if (el.Name.LocalName == "organ-wydajacy")
                            organWydajacy = el.Value;
                        if (el.Name.LocalName == "tytul")
                            tytul = el.Value;

                    }

                    string title = opisTypu + (nr.Length > 0 ? " Nr " + nr : "") + (organWydajacy.Length > 0 ? " " + organWydajacy : "") + (dateSt.Length > 0 ? " z dnia " + dateSt : "") + (tytul.Length > 0 ? " " + tytul : "");
                    return title;
                }
            }

            return null;
        }
    }
}
