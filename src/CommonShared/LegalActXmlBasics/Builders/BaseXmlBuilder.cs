/*
 * Builds and reads the XML tree of a legal act. Elements are created or renamed into one fixed
 * namespace, each new element gets a fresh uppercase GUID "id", and AddTextToElement turns plain
 * text carrying line-break, [superscript] and {subscript} markers into inline child elements.
 * AddElementsFullMark walks the tree and calls SetElementFullMark on each element, which climbs
 * through parents to build a space-separated "pelne-oznaczenie" path from unit short names and
 * numbers. GetElementOriginalText goes the other way, rebuilding readable text from an element and
 * its nodes. Apart from the namespace there is no shared state; the methods only mutate the
 * elements passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using CommonShared.LegalActXmlBasics.Enums;
using CommonShared;
using CommonShared.LegalActXmlBasics.Extensions;

namespace CommonShared.LegalActXmlBasics.Builders
{
    public static class BaseXmlBuilder
    {
        /// <summary>
        /// Every element made by CreateElement or renamed by ChangeElementName lands in this
        /// namespace; the reading methods further down compare LocalName only, so they also accept
        /// elements from other namespaces.
        /// </summary>
        private static readonly XNamespace xElementNamespace = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";

        /// <summary>
        /// Each call yields a new element with an "id" attribute set to a new GUID in uppercase, so
        /// two created elements never share an id unless one is copied from the other.
        /// </summary>
        public static XElement CreateElement(String name)
        {
            XElement subElement = new XElement(xElementNamespace + name);
            subElement.Add(new XAttribute("id", Guid.NewGuid().ToString().ToUpper()));

            return subElement;
        }

        /// <summary>
        /// Only the name changes: attributes (including "id") and child nodes stay as they are, and
        /// the new name is always put into the builder's namespace.
        /// </summary>
        public static void ChangeElementName(XElement element, String newName)
        {
            element.Name = xElementNamespace + newName;
        }

        /// <summary>
        /// Newlines are stripped before parsing, so only the \013 escape, not "\n", can produce an
        /// "nl" element through this overload.
        /// </summary>
        public static XElement CreateElement(String name, String value)
        {
            XElement subElement = CreateElement(name);
            BaseXmlBuilder.AddTextToElement(subElement, GetTextWithoutNewLines(value));
            return subElement;
        }

        /// <summary>
        /// Parses the text recursively in a fixed order: line-break marker first, then a [..] pair,
        /// then a {..} pair, and only when none is present the plain text is appended. In each case
        /// the text before the first marker is handled by a recursive call, then the marker element
        /// is added, then the rest recurses only if it is non-empty. The order of these adds is
        /// what keeps the children in reading order. A null text throws from Regex.Match.
        /// </summary>
        public static void AddTextToElement(XElement element, String text)
        {
            #region znak powrotu linii (\013)

            // The \013 octal escape matches the control character with code 11; Singleline lets
            // the lazy BEFORE group span "\n", so the split always happens at the first such
            // character and AFTER takes everything after it.
            Regex newLineRegex = new Regex(@"^(?<BEFORE>.*?)\013(?<AFTER>.*?)$", RegexOptions.Singleline);
            Match match = newLineRegex.Match(text);
            if (match.Success)
            {
                string beforeText = match.Groups["BEFORE"].Value;
                AddTextToElement(element, beforeText);

                // The marker character itself is dropped and replaced by an empty "nl" element,
                // which GetNodeOriginalText turns back into "\n".
                element.Add(CreateElement("nl"));

                string afterText = match.Groups["AFTER"].Value;
                if (afterText.IsNotNullOrEmpty())
                    AddTextToElement(element, afterText);

                return;
            }

            #endregion

            #region indeks górny []

            // Matches the first bracket pair with at least one character inside. Without
            // Singleline, "." does not cross "\n", so a pair that follows a "\n" in text passed
            // directly here is not matched and stays literal. Example: "x[2] + 1" gives text "x",
            // fragment "2" and text " + 1".
            Regex subscriptRegex = new Regex(@"^(?<BEFORE>.*?)(?<VALUE>\[.+?\])(?<AFTER>.*?)$", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            match = subscriptRegex.Match(text);
            if (match.Success)
            {
                string beforeText = match.Groups["BEFORE"].Value;
                AddTextToElement(element, beforeText);

                string value = match.Groups["VALUE"].Value;
                // All square brackets are removed from the captured value, and the fragment gets
                // "indeks-gorny"="tak". Because CreateElement(name, value) calls back into
                // AddTextToElement, a "{..}" pair inside the brackets becomes a nested fragment.
                XElement superscriptElement = CreateElement("fragment", value.Replace("[", "").Replace("]", ""));
                superscriptElement.SetAttributeValue("indeks-gorny", "tak");
                element.Add(superscriptElement);

                string afterText = match.Groups["AFTER"].Value;
                if (afterText.IsNotNullOrEmpty())
                    AddTextToElement(element, afterText);

                return;
            }

            #endregion

            #region indeks dolny {}

            // Reached only when the text has no \013 and no [..] pair, so by this point all
            // brackets have been handled. Example: "H{2}O" yields text "H", a fragment "2" marked
            // "indeks-dolny"="tak", and text "O".
            Regex subscriptRegex2 = new Regex(@"^(?<BEFORE>.*?)(?<VALUE>\{.+?\})(?<AFTER>.*?)$", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            match = subscriptRegex2.Match(text);
            if (match.Success)
            {
                string beforeText = match.Groups["BEFORE"].Value;
                AddTextToElement(element, beforeText);

                string value = match.Groups["VALUE"].Value;
                XElement superscriptElement = CreateElement("fragment", value.Replace("{", "").Replace("}", ""));
                superscriptElement.SetAttributeValue("indeks-dolny", "tak");
                element.Add(superscriptElement);

                string afterText = match.Groups["AFTER"].Value;
                if (afterText.IsNotNullOrEmpty())
                    AddTextToElement(element, afterText);

                return;
            }

            #endregion

            // Fallback for text with no markers; it is added as a text node with "\n" removed.
            element.Add(GetTextWithoutNewLines(text));
        }

        /// <summary>
        /// Only "\n" is removed; "\r" stays, so "a\r\nb" becomes "a\rb". A null text throws.
        /// </summary>
        public static String GetTextWithoutNewLines(String text)
        {
            text = text.Replace("\n", "");
            return text;
        }

        /// <summary>
        /// Descends through last children to the deepest last node. Returns null when the element
        /// has no nodes. When the last child is an empty element, the recursion yields null and
        /// that element itself is returned.
        /// </summary>
        public static XNode GetLastNode(XElement element)
        {
            XNode lastNode = element.LastNode;

            if (lastNode.IsNotNull())
            {
                if (lastNode.NodeType == XmlNodeType.Element)
                {
                    XElement lastNodeElement = (XElement)lastNode;
                    lastNode = GetLastNode(lastNodeElement) ?? lastNode;
                }
            }

            return lastNode;
        }

        /// <summary>
        /// Ustawianie atrybutu "pelne-oznaczenie", string tworzony na podstawie
        /// oznaczenia aktualnego elementu i wszystkich nadrzędnych elementów 
        /// (gdy przekazany zostanie null jako parentElementMark nadrzędne elementy
        /// będą szukane studząc hierarchii dokumentu pojedynczymi elementami,
        /// gdy przekazany zostanie string z oznaczeniem, to wykorzystana zostanie
        /// wtedy ta wartość)
        /// </summary>
        public static void AddElementsFullMark(XElement resultXml, String parentElementMark = null)
        {
            // Only direct children are processed at this level; deeper levels are reached by the
            // recursive call below.
            IEnumerable<XElement> subElements = resultXml.Elements();

            if (parentElementMark.IsNull())
                parentElementMark = String.Empty;

            // On an attachment root, its own mark (for example the attachment short name plus its
            // number) becomes the prefix handed to every descendant; the attribute is not written
            // on the attachment itself because setFullMark is false.
            if (resultXml.HasName(LegalActXmlUnitType.Attachment.GetXmlElementName()))
            {
                parentElementMark = SetElementFullMark(resultXml, parentElementMark, false);
            }

            foreach (XElement element in subElements)
            {
                // Each child gets its mark computed and, when non-empty, written; the same
                // parentElementMark is passed down unchanged at every depth.
                SetElementFullMark(element, parentElementMark, true);

                // Citation children still receive their own mark, but their subtree is not walked,
                // so units quoted inside a citation get no "pelne-oznaczenie" from here.
                if (!element.HasName(LegalActXmlUnitType.Citation.GetXmlElementName()))
                    AddElementsFullMark(element, parentElementMark);
            }
        }

        /// <summary>
        /// Produces a shallow copy: the name and all attributes including "id" are copied, child
        /// nodes are not, so the clone carries the same id as the original.
        /// </summary>
        public static XElement CloneElementWithAttributes(XElement xmlElement)
        {
            XElement clone = new XElement(xmlElement.Name);
            clone.Add(xmlElement.Attributes());

            return clone;
        }

        /// <summary>
        /// Lists the inline element names. GetNodeOriginalText puts no line break before these,
        /// while any other element that is not first gets a "\n" in front.
        /// </summary>
        public static Boolean IsTextElement(XElement nodeElement)
        {
            if (nodeElement.HasName("fragment") ||
                nodeElement.HasName("link") ||
                nodeElement.HasName("nl") ||
                nodeElement.HasName("nbsp") ||
                nodeElement.HasName("przypis") ||
                nodeElement.HasName("wytluszczenie") ||
                nodeElement.HasName("kursywa") ||
                nodeElement.HasName("wszystkie-wersaliki") ||
                nodeElement.HasName("podkreslenie") ||
                nodeElement.HasName("indeks-gorny") ||
                nodeElement.HasName("indeks-dolny"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The element's own "nr" wins; only when it is missing or empty is the "nr" of the "wyspa"
        /// element returned by FirstOrDefaultElementByName used. With neither present, an empty
        /// string is returned.
        /// </summary>
        public static String GetAttachmentNumber(XElement attachmentElement)
        {
            String nr = String.Empty;

            if (attachmentElement.HasAttribute("nr"))
                nr = attachmentElement.Attribute("nr").Value;

            if (nr.IsNullOrEmpty())
            {
                XElement islandElement = attachmentElement.FirstOrDefaultElementByName("wyspa");
                if (islandElement.IsNotNull())
                {
                    if (islandElement.HasAttribute("nr"))
                        nr = islandElement.GetAttributeValue("nr");
                }

            }

            return nr;
        }

        /// <summary>
        /// Builds the mark by recursing into the parent with setFullMark false, so ancestors are
        /// only read, never rewritten, and then appends this unit's short name and number through
        /// GetUnitMarkForUnitTypeAndNumber. Example: a point 3 in paragraph 2 of article 5 gives
        /// the article short name and 5, then the paragraph short name and 2, then the point short
        /// name and 3, all separated by single spaces. Element names matching no branch return an
        /// empty string, and so contribute nothing to their children's marks.
        /// </summary>
        public static String SetElementFullMark(XElement element, String parentElementMark, Boolean setFullMark = true)
        {
            String fullMark = String.Empty;

            /***** element number *****/
            String number = String.Empty;
            // "nr" takes precedence over "nazwa"; attachments with no number fall back to
            // GetAttachmentNumber.
            if (element.HasAttribute("nr"))
                number = element.Attribute("nr").Value;
            else if (element.HasAttribute("nazwa"))
                number = element.Attribute("nazwa").Value;

            if (number.IsNullOrEmpty() && element.HasName("zalacznik"))
                number = GetAttachmentNumber(element);

            // A superscript number suffix is kept in brackets, e.g. nr "4" with "nr-indeks-gorny"
            // "a" becomes "4[a]".
            if (element.HasAttribute("nr-indeks-gorny"))
                number = (new StringBuilder(number)).Append("[").Append(element.GetAttributeValue("nr-indeks-gorny")).Append("]").ToString();

            /***** structural unit type *****/
            if (element.HasName(LegalActXmlUnitType.Article.GetXmlElementName()))
            {
                // Articles do not climb to their parent; their prefix is only the passed-in mark,
                // such as the one from an enclosing attachment.
                if (parentElementMark.IsNotNullOrEmpty())
                    fullMark = parentElementMark;

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Article, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.Paragraph.GetXmlElementName()))
            {
                // A paragraph climbs only when its parent is an article or attachment; otherwise
                // only the passed-in mark is used as its prefix.
                if (element.Parent.IsNotNull() && (element.Parent.HasName(LegalActXmlUnitType.Article.GetXmlElementName()) || element.Parent.HasName(LegalActXmlUnitType.Attachment.GetXmlElementName())))
                {
                    fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                }
                else if (parentElementMark.IsNotNullOrEmpty())
                    fullMark = parentElementMark;

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Paragraph, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.SubParagraph.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.SubParagraph, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.Letter.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Letter, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.Point.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Point, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.CapitalLetter.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.CapitalLetter, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.Dash.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);

                Int32 tempNumInt;
                // Numeric dash numbers are converted by Utils.GetDashStringValue before being
                // appended; a non-numeric number is used as it is. The same conversion repeats for
                // each dash depth below.
                if (Int32.TryParse(number, out tempNumInt))
                {
                    number = Utils.GetDashStringValue(tempNumInt);
                }

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Dash, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.DoubleDash.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);

                Int32 tempNumInt;
                if (Int32.TryParse(number, out tempNumInt))
                {
                    number = Utils.GetDashStringValue(tempNumInt);
                }

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.DoubleDash, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.TripleDash.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);

                Int32 tempNumInt;
                if (Int32.TryParse(number, out tempNumInt))
                {
                    number = Utils.GetDashStringValue(tempNumInt);
                }

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.TripleDash, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.QuadrupleDash.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);

                Int32 tempNumInt;
                if (Int32.TryParse(number, out tempNumInt))
                {
                    number = Utils.GetDashStringValue(tempNumInt);
                }

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.QuadrupleDash, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.FifthDash.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);

                Int32 tempNumInt;
                if (Int32.TryParse(number, out tempNumInt))
                {
                    number = Utils.GetDashStringValue(tempNumInt);
                }

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.FifthDash, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.SixthDash.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);

                Int32 tempNumInt;
                if (Int32.TryParse(number, out tempNumInt))
                {
                    number = Utils.GetDashStringValue(tempNumInt);
                }

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.SixthDash, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.CommonPart.GetXmlElementName()) || element.HasName(LegalActXmlUnitType.Pauza.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                // Both common-part and pauza elements are labelled with the CommonPart short name
                // and no number.
                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.CommonPart, String.Empty, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.Chapter.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                // Higher units use the parent chain when it yields something; otherwise they fall
                // back to the passed-in mark, so a chapter directly under an attachment root still
                // gets the attachment prefix.
                if (parentElementMark.IsNotNullOrEmpty() && fullMark.IsNullOrEmpty())
                    fullMark = parentElementMark;

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Chapter, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.Book.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                if (parentElementMark.IsNotNullOrEmpty() && fullMark.IsNullOrEmpty())
                    fullMark = parentElementMark;

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Book, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.Part.GetXmlElementName()))
            {
                // Unlike its neighbours, this branch does not recurse into the parent, and
                // fullMark is still empty here, so the prefix is only the passed-in mark.
                if (parentElementMark.IsNotNullOrEmpty() && fullMark.IsNullOrEmpty())
                    fullMark = parentElementMark;

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Part, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.Section.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                if (parentElementMark.IsNotNullOrEmpty() && fullMark.IsNullOrEmpty())
                    fullMark = parentElementMark;

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Section, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.SubChapter.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                if (parentElementMark.IsNotNullOrEmpty() && fullMark.IsNullOrEmpty())
                    fullMark = parentElementMark;

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.SubChapter, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.UnitTitle.GetXmlElementName()))
            {
                // The unit-title short name is appended to the parent's mark; when that mark is
                // empty, the result starts with a space.
                fullMark = String.Format("{0} {1}", SetElementFullMark(element.Parent, parentElementMark, false), LegalActXmlUnitType.UnitTitle.GetShortName());
            }
            else if (element.HasName(LegalActXmlUnitType.Metric.GetXmlElementName()))
            {
                // Metric and legal-basis elements get a fixed mark with no parent prefix and no
                // number.
                fullMark = LegalActXmlUnitType.Metric.GetShortName();
            }
            else if (element.HasName(LegalActXmlUnitType.LegalBasis.GetXmlElementName()))
            {
                fullMark = LegalActXmlUnitType.LegalBasis.GetShortName();
            }
            else if (element.HasName(LegalActXmlUnitType.Title.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                if (parentElementMark.IsNotNullOrEmpty() && fullMark.IsNullOrEmpty())
                    fullMark = parentElementMark;

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Title, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.Table.GetXmlElementName()))
            {
                fullMark = SetElementFullMark(element.Parent, parentElementMark, false);
                if (parentElementMark.IsNotNullOrEmpty() && fullMark.IsNullOrEmpty())
                    fullMark = parentElementMark;

                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Table, number, fullMark);
            }
            else if (element.HasName(LegalActXmlUnitType.Attachment.GetXmlElementName()) || element.HasName("zalacznik_bin"))
            {
                // Attachments, including "zalacznik_bin", start a fresh chain: only their short
                // name and number, with no parent or passed-in prefix.
                fullMark = GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType.Attachment, number, fullMark);
            }

            // The attribute is written only for a non-empty mark and when requested; the mark is
            // returned either way so that child calls can reuse it as a prefix.
            if (fullMark.IsNotNullOrEmpty() & setFullMark)
                element.SetAttributeValue("pelne-oznaczenie", fullMark);

            return fullMark;
        }

        /// <summary>
        /// An empty or null value leaves the fragment without text. The extra attributes are
        /// applied last, so a key such as "pole-typ" or "id" overrides the value already set, and a
        /// null value removes that attribute, as SetAttributeValue does.
        /// </summary>
        public static XElement CreateFieldFragment(String fieldType, String value, Dictionary<String, String> attributes)
        {
            XElement fragmentElement = CreateElement("fragment");
            fragmentElement.SetAttributeValue("pole-typ", fieldType);

            if (value.IsNotNullOrEmpty())
                fragmentElement.Add(value);

            if (attributes.IsNotNull())
            {
                foreach (KeyValuePair<string, string> attribute in attributes)
                {
                    fragmentElement.SetAttributeValue(attribute.Key, attribute.Value);
                }
            }

            return fragmentElement;
        }

        public static void FixDashNumbers(XElement element)
        {
            // Selects every descendant whose local name ends with the dash element name, so any
            // other unit whose name shares that suffix is included too.
            var dashElements = element.Descendants().Where(x => x.Name.LocalName.EndsWith(LegalActXmlUnitType.Dash.GetXmlElementName())).ToList();

            SetCorrectDashNumbers(dashElements);
        }

        private static void SetCorrectDashNumbers(List<XElement> dashElements)
        {
            if (dashElements.Any())
            {
                // Each distinct parent is renumbered once, no matter how many of its dashes were
                // found.
                var elements = dashElements.Select(x => x.Parent).Distinct();
                foreach (var element in elements)
                {
                    // Numbering restarts at 1 for each parent and follows document order among the
                    // matching siblings only; other siblings do not consume a number. Example: a
                    // parent with two matching children among other elements gets "nr" 1 and 2 on
                    // them.
                    int nr = 1;
                    var dashs = element.Elements().Where(x => x.Name.LocalName.EndsWith(LegalActXmlUnitType.Dash.GetXmlElementName()));

                    foreach (var dash in dashs)
                    {
                        dash.SetAttributeValue("nr", nr);
                        nr++;
                    }
                }
            }

        }

        /// <summary>
        /// Turns a raw number into the heading prefix shown in text for that unit. Example:
        /// "artykul" with "5" gives "Art. 5. " and "punkt" with "3" gives "3) ". Tiret numbers are
        /// returned as they are, and any unlisted name gives an empty string, so no prefix is
        /// added.
        /// </summary>
        public static String GetCorrectNumber(XElement element, String number)
        {
            var elementName = element.Name.LocalName;
            if (elementName == "czesc")
            {
                return new StringBuilder("Część ")
                       .Append(number)
                       .Append(". ")
                       .ToString();
            }
            else if (elementName == "ksiega")
            {
                return new StringBuilder("Księga ")
                       .Append(number)
                       .Append(". ")
                       .ToString();
            }
            else if (elementName == "tyt")
            {
                return new StringBuilder("Tytuł ")
                       .Append(number)
                       .Append(". ")
                       .ToString();
            }
            else if (elementName == "dzial")
            {
                return new StringBuilder("Dział ")
                       .Append(number)
                       .Append(". ")
                       .ToString();
            }
            else if (elementName == "rozdzial")
            {
                return new StringBuilder("Rozdział ")
                       .Append(number)
                       .Append(". ")
                       .ToString();
            }
            else if (elementName == "oddzial")
            {
                return new StringBuilder("Oddział ")
                       .Append(number)
                       .Append(". ")
                       .ToString();
            }
            else if (elementName == "artykul")
            {
                return new StringBuilder("Art. ")
                       .Append(number)
                       .Append(". ")
                       .ToString();
            }
            else if (elementName == "paragraf")
            {
                return new StringBuilder("§ ")
                       .Append(number)
                       .Append(". ")
                       .ToString();
            }
            else if (elementName == "wielka-litera" || elementName == "cyfra-rzymska" || elementName == "ustep")
            {
                return new StringBuilder(number)
                       .Append(". ")
                       .ToString();
            }
            else if (elementName == "punkt" || elementName == "litera")
            {
                return new StringBuilder(number)
                       .Append(") ")
                       .ToString();
            }
            else if (elementName == "tiret" || elementName == "podwojne-tiret")
            {
                return number;
            }
            else if (elementName == "srodtytul" || elementName == "tytul" || elementName == "akapit")
            {
                return String.Empty;
            }
            return String.Empty;
        }

        /// <summary>
        /// Rebuilds readable text from an element's nodes; child elements recurse back here through
        /// GetNodeOriginalText, so each nested unit contributes its own number prefix.
        /// </summary>
        public static String GetElementOriginalText(this XElement element)
        {
            StringBuilder resultBuilder = new StringBuilder();

            var nodes = element.Nodes();

            var nr = element.GetAttributeValue("nr", "");
            if (nr.IsNotNullOrEmpty())
            {
                nr = GetCorrectNumber(element, nr);
            }

            // Only the element's first node is flagged as first, which keeps a leading element
            // from getting a line break in front of it.
            foreach (var node in nodes)
                resultBuilder.Append(GetNodeOriginalText(node, node == nodes.First()));

            if (nr.IsNotNullOrEmpty())
            {
                // The number prefix is inserted in front after all node text has been gathered,
                // e.g. "Art. 5. " ahead of the article body.
                resultBuilder.Insert(0, nr);
            }

            return resultBuilder.ToString();
        }

        /// <summary>
        /// Text nodes are copied verbatim; node types other than text or element yield an empty
        /// string.
        /// </summary>
        public static String GetNodeOriginalText(XNode node, Boolean isFirstNode)
        {
            StringBuilder builder = new StringBuilder();

            if (node.NodeType == XmlNodeType.Text)
            {
                XText textNode = (XText)node;
                builder.Append(textNode.Value);
            }
            else if (node.NodeType == XmlNodeType.Element)
            {
                XElement nodeElement = (XElement)node;

                // The "nl", "nbsp" and "przypis" cases return early, so they never get the leading
                // line break; footnotes are dropped entirely.
                if (nodeElement.Name.LocalName == "nl")
                {
                    builder.Append("\n");
                    return builder.ToString();
                }
                else if (nodeElement.Name.LocalName == "nbsp")
                {
                    builder.Append("\u00A0");
                    return builder.ToString();
                }
                else if (nodeElement.Name.LocalName == "przypis")
                {
                    return builder.ToString();
                }

                if (nodeElement.Name.LocalName == "link")
                {
                    // Links whose text begins with either amendment marker are omitted from the
                    // output.
                    if (nodeElement.Value.StartsWith("[Znacznik nowelizacyjny]") || nodeElement.Value.StartsWith("[Zakończenie nowelizacji aktu]"))
                    {
                        return builder.ToString();
                    }
                }

                if (BaseXmlBuilder.IsTextElement(nodeElement) == false && isFirstNode == false)
                    builder.Append("\n");

                // An island not marked as in-content is replaced by a one-line reference built
                // from its "nr"; its content is not included.
                if (nodeElement.Name.LocalName == "wyspa" && nodeElement.HasAttributeWithValue("w-tresci", "tak") == false)
                {
                    var nr = nodeElement.GetAttributeValue("nr");
                    builder.Append("Załącznik nr ").Append(nr);
                    return builder.ToString();
                }

                if (nodeElement.Name.LocalName == "tabela" || nodeElement.Name.LocalName == "tabela-word")
                {
                    // A table is replaced by a marker holding the length of its text, e.g. a table
                    // with 120 characters of text becomes "<TABLE_MARK_120>".
                    var length = nodeElement.Value.Length;
                    builder.Append("<TABLE_MARK_").Append(length.ToString()).Append(">");
                    return builder.ToString();
                }

                if (nodeElement.Name.LocalName == "podpis")
                {
                    String imie = nodeElement.GetAttributeValue("imie", "");
                    String nazwisko = nodeElement.GetAttributeValue("nazwisko", "");

                    // The name line is added only when both attributes are present; the
                    // signature's content then follows through the code below.
                    if (imie.IsNotNullOrEmpty() && nazwisko.IsNotNullOrEmpty())
                    {
                        builder.Append(imie).Append(" ").Append(nazwisko).Append("\n");
                    }
                }

                Boolean isQuote = (nodeElement.Name.LocalName == "cytowanie");
                // Superscript is wrapped in square brackets again, reversing AddTextToElement.
                // Subscript fragments get no braces, so "{..}" markup is not restored.
                Boolean isTopText = (nodeElement.Name.LocalName == "fragment" && nodeElement.HasAttributeWithValue("indeks-gorny", "tak")) || nodeElement.Name.LocalName == "indeks-gorny";
                String elementText = GetElementOriginalText(nodeElement);

                // Brackets or quotes are added only around non-empty text, so an empty superscript
                // or citation leaves nothing behind.
                if (elementText.IsNotNullOrEmpty())
                {
                    if (isTopText)
                        builder.Append("[");
                    else if (isQuote)
                        builder.Append("„");
                }

                builder.Append(elementText);

                if (elementText.IsNotNullOrEmpty())
                {
                    if (isTopText)
                        builder.Append("]");
                    else if (isQuote)
                        builder.Append("”");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Joins the prefix, the unit short name and the number with single spaces, leaving out the
        /// separator when the prefix is empty and the number when it is empty. Example: prefix ""
        /// with an article and "5" gives the article short name followed by " 5".
        /// </summary>
        private static String GetUnitMarkForUnitTypeAndNumber(LegalActXmlUnitType type, String number, String fullMark)
        {
            StringBuilder builder = new StringBuilder(fullMark);
            if (builder.Length > 0)
            {
                builder.Append(" ");
            }

            builder.Append(type.GetShortName());

            if (number.IsNotNullOrEmpty())
                builder.Append(" ").Append(number);

            return builder.ToString();
        }
    }
}
