/*
 * Turns one element of a structured XML document into a line of display text: a unit label built
 * from the element's name and nr attribute, followed by the element's own text. GetTextOfElement
 * is the entry point. It gets the label from GetUnitName, which reads nr through
 * GetAttributeNrOrDefault, and the body from GetUnitText. The class keeps only constant tables and
 * no changing state, so each call stands on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Solmeren.XmlParser.Parser
{
    public static class UtilsConverter
    {
        /// <summary>
        /// For these formatting and wrapper elements only their plain text is kept. Other child
        /// elements are skipped, apart from nl.
        /// </summary>
        private static readonly List<string> IgnoreElements = new List<string> { "kursywa", "wytluszczenie", "podkreslenie", "fragment", "tytul", "wszystkie-wersaliki", "indeks-dolny", "indeks-gorny", "akapit", "do-aktu" };

        private const string NR = "nr";
        private const string KURSYWA = "kursywa";
        private const string WYTLUSZCZENIE ="wytluszczenie";
        private const string PODKRESLENIE = "podkreslenie";
        private const string WERSALIKI = "wszystkie-wersaliki";
        private const string NL = "nl";//nowa linia
        private const string PODZIAL_STRONY = "podzial-strony";
        private const string FRAGMENT = "fragment";
        private const string PARAGRAF = "paragraf";
        private const string AKAPIT = "akapit";
        private const string TYTUL = "tytul";
        private const string ODDZIAL = "oddzial";
        private const string KSIEGA = "ksiega";
        private const string DZIAL = "dzial";
        private const string ROZDZIAL = "rozdzial";
        private const string TIRET = "tiret";
        private const string PUNKT = "punkt";
        private const string LITERA = "litera";
        private const string PAUZA = "pauza";
        private const string USTEP = "ustep";
        private const string ARTYKUL = "artykul";
        private const string PODSTAWA_PRAWNA = "podstawa-prawna";
        private const string CZESC = "czesc";

        public static string GetTextOfElement(XElement element)
        {
            // An element whose name has no case in GetUnitName gets an empty label, so its result
            // is just its text.
            var unitName = GetUnitName(element);
            var unitText = "";

            // For attachments (zalacznik) only the label is used, not the body text.
            if (element.Name.LocalName != "zalacznik")
                unitText = GetUnitText(element);

            // The single space is added only when there is a unit label, so unlabelled elements do
            // not start with a space.
            return $"{unitName}{ (string.IsNullOrEmpty(unitName) ? "" : " ")}{unitText}";
        }

        static string GetUnitText(XElement element)
        {
            var builder = new StringBuilder();
            // Only direct child nodes are read, so a nested unit element, such as a ustep inside
            // an artykul, adds none of its text here.
            foreach (XNode node in element.Nodes())
            {
                switch (node.NodeType)
                {
                    case System.Xml.XmlNodeType.Text:
                        builder.Append(((XText)node).Value);
                        break;
                    // A direct nl child becomes character 11 (vertical tab). Any other element
                    // outside IgnoreElements, such as podzial-strony, is dropped together with all
                    // its content.
                    case System.Xml.XmlNodeType.Element:
                        var childElement = (XElement)node;
                        // A listed wrapper adds its Value, which joins all of its descendant text,
                        // so an nl nested inside, for example, kursywa adds no line mark. This
                        // test lowercases the name, but the nl test below compares it exactly.
                        if (IgnoreElements.Contains(childElement.Name.LocalName.ToLower()))
                            builder.Append(childElement.Value);
                        else if (childElement.Name.LocalName == NL)
                            builder.Append(((char)11).ToString());
                        break;
                }
            }
            return builder.ToString();
        }

        static string GetUnitName(XElement element)
        {
            // The name is lowercased so it matches the lowercase constants. The nr attribute is
            // read before the switch, even for tiret and pauza, which do not use it.
            var localName = element.Name.LocalName.ToLower();
            var attributeNr = GetAttributeNrOrDefault(element);
            switch (localName)
            {
                // Example: paragraf with nr="3." gives nr "3" and then "§ 3.". An artykul with no
                // nr gives "Art. 0.".
                case PARAGRAF:
                    return $"§ {attributeNr}.";
                case TYTUL:
                    return $"Tytuł {attributeNr}";
                case ODDZIAL:
                    return $"Oddział {attributeNr}";
                case KSIEGA:
                    return $"Księga {attributeNr}";
                case DZIAL:
                    return $"Dział {attributeNr}";
                case ROZDZIAL:
                    return $"Rozdział {attributeNr}";
                case CZESC:
                    return $"Część {attributeNr}";
                case TIRET:
                    return "-";
                // Both punkt and litera add back the ")" that was stripped, so nr="b)" gives "b)".
                case PUNKT:
                    return $"{attributeNr})";
                case LITERA:
                    return $"{attributeNr})";
                case PAUZA:
                    return "-";
                case USTEP:
                    return $"{attributeNr}.";
                case ARTYKUL:
                    return $"Art. {attributeNr}.";
            }

            // An empty label makes GetTextOfElement leave out the separating space.
            return string.Empty;
        }

        /// <summary>
        /// Takes nr without a trailing "." or ")", so "3)" becomes "3", and the label can add its
        /// own mark. When nr is missing it returns "0".
        /// </summary>
        static string GetAttributeNrOrDefault(XElement element)
        {
            // "0" is used only when the attribute is absent. An empty nr attribute stays empty.
            string attrNr = "0";
            if (element.Attribute(NR) != null)
            {
                attrNr = element.Attribute(NR).Value;

                //Remove at the end strings ')' or '.'
                if (attrNr.EndsWith("."))
                    attrNr = attrNr.Remove(attrNr.Count() - 1, 1).Trim();
                // Each suffix is removed at most once, and "." is checked first. So "3)." becomes
                // "3", but "3.)" becomes "3.". Trim runs only after a removal, so "5 " keeps its
                // trailing space.
                if (attrNr.EndsWith(")"))
                    attrNr = attrNr.Remove(attrNr.Count() - 1, 1).Trim();
            }
            return attrNr;
        }
    }
}
