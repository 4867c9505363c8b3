/*
 * Classifies elements of the legal-act XML by their local name, formats and parses redactional
 * unit numbers, and creates empty unit elements. Element names, number formats, number patterns
 * and alignment are read from attributes on RedactionalUnit members. Format and GetNumberPrefix
 * both rely on GetNumberFormat, while IsAs and GetUnitNumber rely on GetNumberPattern.
 * GetUnitNumber then strips the same prefix and postfix that Format adds.
 */
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Solmeren.Common.Extensions
{
    public static class RedactionalUnitExtensions
    {
        #region AREAS

        /// <summary>
        /// Null elements give false; only the local name is compared, so the element's namespace is
        /// not checked.
        /// </summary>
        public static bool IsHigherOrderUnit(this XElement e)
        {
            return e.IsNotNull() && e.Name.LocalName.IsHigherOrderUnit();
        }

        public static bool IsBinaryAttachment(this XElement e)
        {
            return e.IsNotNull() && e.Name.LocalName == RedactionalUnit.ZalacznikBinarny.GetElementName();
        }

        public static bool IsAttachment(this XElement e)
        {
            return e.IsNotNull() && e.Name.LocalName == RedactionalUnit.Zalacznik.GetElementName();
        }

        /// <summary>
        /// Checks whether the element is container for document parts (like Chapter, Part)
        /// </summary>
        /// <param name="localName">The element name</param>
        /// <returns>True if element is container</returns>
        public static bool IsHigherOrderUnit(this string localName)
        {
            // Units outside these six, such as those IsUnit accepts, are not containers.
            return
            (
                localName == RedactionalUnit.Czesc.GetElementName()
                || localName == RedactionalUnit.Ksiega.GetElementName()
                || localName == RedactionalUnit.Tytul.GetElementName()
                || localName == RedactionalUnit.Dzial.GetElementName()
                || localName == RedactionalUnit.Oddzial.GetElementName()
                || localName == RedactionalUnit.Rozdzial.GetElementName()
            );
        }

        /// <summary>
        /// Checks whether the element contains legal basis
        /// </summary>
        /// <param name="localName">The element name</param>
        /// <returns>True if legal basis contains</returns>
        public static bool IsLegalBasis(this string localName)
        {
            return
            (
                localName == RedactionalUnit.PodstawaPrawna.GetElementName()
            );
        }

        /// <summary>
        /// Checks whether the element is a table
        /// </summary>
        /// <param name="localName">The element name</param>
        /// <returns>True if element is a table</returns>
        public static bool IsTable(this string localName)
        {
            return
            (
                localName == RedactionalUnit.Tabela.GetElementName()
            );
        }

        /// <summary>
        /// Checks whether the element contains a legal act unit #1 and #2
        /// </summary>
        /// <param name="localName">The element name</param>
        /// <returns>True if element is a unit</returns>
        public static bool IsUnit(this string localName)
        {
            // Covers thirteen unit kinds, with element names looked up on each call; a name
            // matching none of them, or null, returns false.
            return
            (
                localName == RedactionalUnit.Artykul.GetElementName()
                || localName == RedactionalUnit.Paragraf.GetElementName()
                || localName == RedactionalUnit.Ustep.GetElementName()
                || localName == RedactionalUnit.Punkt.GetElementName()
                || localName == RedactionalUnit.Litera.GetElementName()
                || localName == RedactionalUnit.WielkaLitera.GetElementName()
                || localName == RedactionalUnit.CyfraRzymska.GetElementName()
                || localName == RedactionalUnit.Tiret.GetElementName()
                || localName == RedactionalUnit.PodwojneTiret.GetElementName()
                || localName == RedactionalUnit.PotrojneTiret.GetElementName()
                || localName == RedactionalUnit.PoczworneTiret.GetElementName()
                || localName == RedactionalUnit.PopiatneTiret.GetElementName()
                || localName == RedactionalUnit.Pauza.GetElementName()
            );
        }

        /// <summary>
        /// Gets a redactional unit element
        /// </summary>
        /// <param name="localName">The element name</param>
        /// <returns>Redactional Unit</returns>
        public static RedactionalUnit GetRedactionalUnit(this string localName)
        {
            return localName.GetEnumByElementName<RedactionalUnit>(RedactionalUnit.Akapit);
        }

        #endregion

        #region FORMATTING

        /// <summary>
        /// Format the number according to this rules [Prefix][Number][Postfix]
        /// </summary>
        /// <param name="value">Redactional Unit type</param>
        /// <param name="number">The unit number</param>
        /// <returns>A formatted number</returns>
        public static string Format(this RedactionalUnit value, string number)
        {
            // Without a NumberFormat attribute the unit has no printable number, and an empty
            // string is returned.
            NumberFormatAttribute formatAttribute = value.GetNumberFormat();
            if (formatAttribute != null)
            {
                // A fixed Value replaces the number entirely, and the number argument is ignored.
                if (formatAttribute.HasValue)
                {
                    return formatAttribute.Value;
                }
                else
                {
                    if (formatAttribute.IsRoman)
                    {
                        try
                        {
                            // Conversion to Roman is attempted only for units flagged IsRoman; if
                            // ToInt or ArabicToRoman throws, the exception is swallowed and the
                            // number string is used as passed in.
                            number = number.ToInt().ArabicToRoman();
                        }
                        catch { /* DO NOTHING HERE */ }
                    }

                    StringBuilder sb = new StringBuilder();
                    // The layout is prefix, one space, number, then the postfix with no space: a
                    // prefix "P", number "3" and postfix ")" give "P 3)".
                    if (formatAttribute.HasPrefix)
                    {
                        sb.Append(value.GetNumberPrefix());
                        sb.Append(" ");
                    }
                    sb.Append(number);
                    if (formatAttribute.HasPostfix)
                    {
                        sb.Append(formatAttribute.Postfix);
                    }

                    return sb.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets a Number Format for the Redactional Unit
        /// </summary>
        /// <param name="value">Redactional Unit</param>
        /// <returns>NumberFormatAttribute</returns>
        public static NumberFormatAttribute GetNumberFormat(this RedactionalUnit value)
        {
            // Only the first NumberFormat attribute on the member counts; null means no number
            // format, which Format, GetNumberPrefix and GetAmendmentName each turn into an empty
            // string.
            foreach (NumberFormatAttribute attr in (NumberFormatAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(NumberFormatAttribute), false))
            {
                return attr;
            }
            return null;
        }

        /// <summary>
        /// Gets the Redactional Unit prefix
        /// </summary>
        /// <param name="value">Redactional Unit</param>
        /// <returns>Prefix</returns>
        public static string GetNumberPrefix(this RedactionalUnit value)
        {
            NumberFormatAttribute attr = value.GetNumberFormat();
            if (attr != null && attr.HasPrefix)
            {
                // IsPrefixDefault makes the member's description the prefix; otherwise the
                // attribute's own Prefix text is used.
                if (attr.IsPrefixDefault)
                {
                    return value.GetDescription();
                }
                else
                {
                    return attr.Prefix;
                }
            }
            return string.Empty;
        }

        public static string GetAmendmentName(this RedactionalUnit value)
        {
            NumberFormatAttribute attr = value.GetNumberFormat();
            if (attr != null)
            {
                return attr.AmendmentName;
            }
            return string.Empty;
        }

        public static bool IsAs(this RedactionalUnit value, string text)
        {
            // Null, empty and whitespace-only text never count as a match.
            if (text.IsNull())
            {
                return false;
            }

            if (text.Trim().IsNullOrEmpty())
            {
                return false;
            }

            string pattern = value.GetNumberPattern();

            // The pattern is compiled on each call with default, case-sensitive options, unlike
            // the out overload, which uses IgnoreCase and Multiline; any non-empty match anywhere
            // in the trimmed text is enough.
            if (pattern.IsNotNullOrEmpty())
            {
                Regex r = new Regex(pattern);
                foreach (Match m in r.Matches(text.Trim()))
                {
                    if (m.Success && !string.IsNullOrEmpty(m.Value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool IsAs(this RedactionalUnit value, string text, out string number)
        {
            // number is set first so the out parameter is assigned on every return path, including
            // the early false returns.
            number = string.Empty;

            if (text.IsNull())
            {
                return false;
            }

            if (text.Trim().IsNullOrEmpty())
            {
                return false;
            }

            string pattern = value.GetNumberPattern();

            if (pattern.IsNotNullOrEmpty())
            {
                // Only the named group "number" is extracted, and the call succeeds only when that
                // group yields non-empty text.
                number = text.Trim().GetPatternGroupValue(pattern, "number", RegexOptions.IgnoreCase | RegexOptions.Multiline);

                return number.IsNotNullOrEmpty();
            }
            return false;
        }

        public static string GetNumberPattern(this RedactionalUnit value)
        {
            // Only the first pattern of the first NumberPattern attribute is used; FirstOrDefault
            // yields null when that attribute lists no patterns, and a member without the
            // attribute gives an empty string.
            foreach (NumberPatternAttribute attr in (NumberPatternAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(NumberPatternAttribute), false))
            {
                return attr.Patterns.FirstOrDefault();
            }
            return string.Empty;
        }

        public static string GetUnitNumber(this RedactionalUnit value, string text)
        {
            string pattern = value.GetNumberPattern();

            // Null or empty text, or a unit without a pattern, gives an empty string.
            if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(pattern))
            {
                text = text.Trim();

                Regex r = new Regex(pattern);
                string number = string.Empty;

                foreach (Match m in r.Matches(text))
                {
                    if (m.Success && !string.IsNullOrEmpty(m.Value))
                    {
                        // A non-empty "noway" group in any match vetoes the whole result and
                        // returns an empty string at once.
                        if (m.Groups["noway"] != null && m.Groups["noway"].Success && !string.IsNullOrEmpty(m.Groups["noway"].Value))
                        {
                            return string.Empty;
                        }
                        else if (m.Groups["numer"] != null && m.Groups["numer"].Success)
                        {
                            // A successful "numer" group returns its value immediately, even when
                            // empty, and skips the prefix and postfix stripping below; this group
                            // name differs from the "number" group read by IsAs.
                            return m.Groups["numer"].Value;
                        }
                        // When neither group applies, the full text of each successful match is
                        // concatenated in order.
                        number += m.Value;
                    }
                }

                NumberFormatAttribute f = value.GetNumberFormat();
                if (f != null)
                {
                    if (f.HasPrefix)
                    {
                        // The prefix from GetNumberPrefix and then the postfix are passed to the
                        // Remove extension, with a trim after each, mirroring the prefix and
                        // postfix that Format adds.
                        number = number.Remove(value.GetNumberPrefix()).Trim();
                    }

                    if (f.HasPostfix)
                    {
                        number = number.Remove(f.Postfix).Trim();
                    }
                }

                return number.Trim();
            }

            return string.Empty;
        }

        public static TextAlignment GetTextAlignment(this RedactionalUnit value)
        {
            // Alignment comes from the CommonShared ElementNameAttribute, named in full here;
            // members without it get the default TextAlignment.
            foreach (CommonShared.Attributes.ElementNameAttribute attr in (CommonShared.Attributes.ElementNameAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommonShared.Attributes.ElementNameAttribute), false))
            {
                return attr.Alignment;
            }
            return default(TextAlignment);
        }
        #endregion

        public static XElement GetEmptyXml(this RedactionalUnit value, string number = null, int paragraphIndex = -1)
        {
            // XElement skips null content, so nr is written only for a non-empty number and par
            // only when paragraphIndex is not -1; any other index, including other negative
            // values, is written as given.
            return new XElement(XName.Get(value.GetElementName(), "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02"),
                number.IsNotNullOrEmpty() ? new XAttribute("nr", number) : null,
                paragraphIndex != -1 ? new XAttribute("par", paragraphIndex) : null);
        }
    }
}
