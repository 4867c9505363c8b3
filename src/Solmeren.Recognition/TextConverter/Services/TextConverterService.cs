/*
 * Converts HtmlAgilityPack node trees into plain text by editing a deep clone, leaving the
 * caller's nodes unchanged. The public conversions chain private passes: strip unwanted blocks,
 * turn br into vertical tabs, replace tables and images with marker strings, turn section and
 * page-break spans into form feeds, then append newlines to block elements before reading
 * InnerText. Tables are measured before replacement, and GetTableMarkLength and GetImgMarkLength
 * rebuild the same marker text to return its length. Two string-only methods work on extracted
 * text: one removes journal header patterns, the other joins hyphen-broken lines.
 */
using Solmeren.Recognition.TextConverter.Interfaces.Services;
using Solmeren.Recognition.TextConverter.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using HtmlAgilityPack;

namespace Solmeren.Recognition.TextConverter.Services
{
    public class TextConverterService : ITextConverterService
    {
        public string GetText(XElement element)
        {
            return String.Empty;
        }

        /// <summary>
        /// Method for converting XML to TEXT using HtmlNode.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public string GetText(HtmlNode element)
        {
            // All passes mutate this clone. ReplaceNewLineInParagraphs runs before ReplaceTables,
            // so each table's recorded length counts the \v characters left by br elements, and
            // paragraph newlines are added only after tables are gone.
            HtmlNode cloneElement = element.CloneNode(true);

            RemoveHeadersAndFooters(cloneElement);
            ReplaceNewLineInParagraphs(cloneElement);
            ReplaceTables(cloneElement);
            ReplaceImages(cloneElement);
            ReplaceSectionAndPageBrakElements(cloneElement);
            AddNewLineSymborForEachParagraph(cloneElement);

            // Char 160 is the non-breaking space; it is turned into an ordinary space in the final
            // text.
            return cloneElement.InnerText.Replace((char)160, ' ');
        }

        public string GetTextWithReplaceOnlyMultiCellsTables(HtmlNode element)
        {
            HtmlNode cloneElement = element.CloneNode(true);

            RemoveHeadersAndFooters(cloneElement);
            ReplaceNewLineInParagraphs(cloneElement);
            // Same chain as GetText, except that tables with one cell per row, or with no row
            // holding two non-blank cells, stay as text; see ReplaceTables.
            ReplaceTables(cloneElement, true);
            ReplaceImages(cloneElement);
            ReplaceSectionAndPageBrakElements(cloneElement);
            AddNewLineSymborForEachParagraph(cloneElement);

            return cloneElement.InnerText.Replace((char)160, ' ');
        }

        public string GetTextWithoutReplaceTables(HtmlNode element)
        {
            HtmlNode cloneElement = element.CloneNode(true);

            RemoveHeadersAndFooters(cloneElement);
            ReplaceNewLineInParagraphs(cloneElement);
            // Without ReplaceTables, tables stay in the output as their flattened cell text.
            ReplaceImages(cloneElement);
            ReplaceSectionAndPageBrakElements(cloneElement);
            AddNewLineSymborForEachParagraph(cloneElement);

            return cloneElement.InnerText.Replace((char)160, ' ');
        }

        public TextFromMeltazaModel GetTextModelFromMeltaza(HtmlNode element)
        {
            TextFromMeltazaModel result = new TextFromMeltazaModel();

            HtmlNode cloneElement = element.CloneNode(true);

            // The whole class attribute must equal footnote-content, so an element carrying extra
            // classes is not collected.
            var footnotes = cloneElement.Descendants().Where(x => x.GetAttributeValue("class", "") == "footnote-content").ToList();

            if (footnotes.Any())
            {
                // Footnotes is assigned only when something was found and stays null otherwise;
                // the nodes are detached from the clone but remain usable in the list.
                result.Footnotes = footnotes;
                foreach (var f in footnotes)
                {
                    f.Remove();
                }
            }
            

            // Only the first descendant whose class is exactly doc is processed; without one, Text
            // and ClearElement stay null and only Footnotes may be set.
            var cloneDoc = cloneElement.Descendants().Where(x => x.GetAttributeValue("class", "") == "doc").FirstOrDefault();

            if (cloneDoc.IsNotNull())
            {
                cloneElement = cloneDoc;
                // From here on cloneElement is the doc subtree, still attached to the cloned tree;
                // content outside it is ignored.
                RemoveExportSkipAndGuideElements(cloneElement);

                ReplaceNewLineInParagraphs(cloneElement);
                RemoveFootnotesAndReplaceSubAndSupElements(cloneElement);

                // Newlines follow the inline-aware rules of AddNewLineSymborForEachElement rather
                // than the paragraph-class rules used by GetText.
                AddNewLineSymborForEachElement(cloneElement);

                // Deep snapshot taken after cleanup and newline insertion but before tables and
                // images become markers, so ClearElement still holds the real tables and images.
                result.ClearElement = cloneElement.CloneNode(true);

                ReplaceTables(cloneElement);
                ReplaceImages(cloneElement);

                // Unlike GetText, there is no header or footer removal, no section or page-break
                // handling and no non-breaking space replacement here.
                result.Text = cloneElement.InnerText;
            }

            return result;
        }

        public int GetTableMarkLength(HtmlNode table)
        {
            HtmlNode cloneElement = table.CloneNode(true);
            ReplaceNewLineInParagraphs(cloneElement);

            // br handling is repeated first, as in GetText, where br elements are also replaced
            // before tables are measured.
            int oldTableLength = cloneElement.InnerText.Length;

            // Example: a table whose text is 123 characters gives <TABLE_MARK_123>, 16 characters;
            // the newline ReplaceTables adds after the marker is not counted.
            return $"<TABLE_MARK_{oldTableLength}>".Length;
        }

        public int GetImgMarkLength(HtmlNode img)
        {
            // Always 10; the newline ReplaceImages appends is not included, and the img argument
            // is not read.
            return "<IMG_MARK>".Length;
        }

        /// <summary>
        /// Method for adding new line for each element (div or p) without end new line symbols.
        /// </summary>
        /// <param name="cloneElement"></param>
        public void AddNewLineSymborForEachElement(HtmlNode cloneElement)
        {
            HtmlDocument htmlDoc = new HtmlDocument();

            foreach (var titles in cloneElement.Descendants("h1").ToList())
            {
                titles.AppendChild(htmlDoc.CreateTextNode("\n"));
            }

            // Divs are visited in document order from a materialized list, so text nodes inserted
            // below are never visited themselves.
            foreach (var div in cloneElement.Descendants("div").ToList())
            {
                // Only divs with a direct inline child (see IsTextElement) get a trailing newline,
                // and only when the next sibling is absent or a block, or when the div also wraps
                // a nested div and the next sibling's text does not already end in a newline.
                if (div.ChildNodes.Any(x => IsTextElement(x)))
                {
                    if (div.NextSibling.IsNull())
                    {
                        div.AppendChild(htmlDoc.CreateTextNode("\n"));
                    }
                    else if (!IsTextElement(div.NextSibling))
                    {
                        div.AppendChild(htmlDoc.CreateTextNode("\n"));
                    }
                    else if (div.ChildNodes.Any(x => x.NodeType == HtmlNodeType.Element && x.Name == "div") && !div.NextSibling.InnerText.EndsWith("\n"))
                    {
                        div.AppendChild(htmlDoc.CreateTextNode("\n"));
                    }
                }

                // Example: for abc<div>def</div>ghi the div gets no trailing newline because ghi
                // is inline and no nested div exists, but a newline goes before the div, giving
                // abc, newline, defghi.
                if (div.PreviousSibling.IsNotNull() && div.PreviousSibling.InnerText.IsNotNullOrWhiteSpace() && div.PreviousSibling.NodeType == HtmlNodeType.Text && !div.PreviousSibling.InnerText.EndsWith("\n"))
                {
                    div.ParentNode.InsertBefore(htmlDoc.CreateTextNode("\n"), div);
                }
            }

            foreach (var p in cloneElement.Descendants("p").ToList())
            {
                if (p.InnerHtml.IsNotNullOrEmpty())
                {
                    p.AppendChild(htmlDoc.CreateTextNode("\n"));
                }

                // Unlike the div case, any non-empty previous text node triggers this, even
                // whitespace or text already ending in a newline.
                if (p.PreviousSibling.IsNotNull() && p.PreviousSibling.NodeType == HtmlNodeType.Text && p.PreviousSibling.InnerHtml.IsNotNullOrEmpty())
                {
                    p.ParentNode.InsertBefore(htmlDoc.CreateTextNode("\n"), p);
                }
            }
        }

        /// <summary>
        /// Usuwanie dziennika ustaw z początku i końcka ustawy.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string GetTextWithoutJournalInfo(string text)
        {
            // The variable-length lookbehind, which .NET supports, skips headers preceded by nr
            // and a number; the dashes in the pattern are en dashes, so a hyphen-minus in the text
            // does not match. With IgnorePatternWhitespace, literal spaces in these patterns are
            // ignored, so whitespace must be written as \s.
            Regex regex = new Regex(@"(?<!nr\s+[0-9]+\s+)(monitor\s+polski|dziennik\s+(ustaw|urzędowy)\s+((województwa|ministra).+?)?)\s*–\s*[0-9]+\s*–\s*poz\.\s*[0-9]+", RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);

            text = regex.Replace(text, "");

            // Both longer patterns use Singleline so .+? can cross line breaks, and neither
            // matches right after an opening parenthesis.
            regex = new Regex(@"(?<!\()(monitor\s+polski\s+)?dziennik\s+(ustaw|urzędowy)\s+(województwa|rzeczypospolitej|ministra).+?dnia.+?poz\.\s+[0-9]+", RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);

            Regex regex2 = new Regex(@"(?<!\()(monitor\s+polski\s+)?dziennik\s+(ustaw|urzędowy)\s+(województwa|rzeczypospolitej|ministra).+?poz\.\s+[0-9]+.+?dnia.+?r(\.)?", RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);

            Match firstMatch = regex.Match(text);
            Match secondMatch = regex2.Match(text);

            // When both first matches start at the same index and the dnia-before-poz pattern runs
            // longer, the other pattern does all the replacing; in every other case, including
            // neither matching, the first pattern is applied.
            if (firstMatch.Success && secondMatch.Success && firstMatch.Index == secondMatch.Index && firstMatch.Length > secondMatch.Length)
            {
                text = regex2.Replace(text, "");
            }
            else
            {
                text = regex.Replace(text, "");
            }
           
            return text;
        }




        public string MergeLines(string text)
        {
            // Removes each hyphen directly followed by \n, joining the halves: exam-\nple becomes
            // example. A hyphen before \r\n is left alone, since \n must follow it directly.
            Regex regex2 = new Regex(@"-\n", RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);

            text = regex2.Replace(text, "");

            return text;
        }

        private bool IsTextElement(HtmlNode element)
        {
            // Text nodes and a, i, u, strong and span elements count as inline; any other element,
            // such as b or em, counts as a block for the newline rules.
            if (element.NodeType == HtmlNodeType.Text)
            {
                return true;
            }

            if (element.Name == "a" || element.Name == "i" || element.Name == "u" || element.Name == "strong")
            {
                return true;
            }

            if (element.Name == "span")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method for removing export_skip, export_only, guidecontainer elements from parents node.
        /// </summary>
        /// <param name="cloneElement"></param>
        private void RemoveExportSkipAndGuideElements(HtmlNode cloneElement)
        {
            // Matching is a substring test on the whole class attribute, so any class value
            // containing the string is removed with its subtree.
            foreach (var element in cloneElement.Descendants().Where(x => x.GetAttributeValue("class", "").Contains("export_skip")).ToList())
            {
                element.Remove();
            }

            foreach (var element in cloneElement.Descendants().Where(x => x.GetAttributeValue("class", "").Contains("export_only")).ToList())
            {
                element.Remove();
            }

            foreach (var element in cloneElement.Descendants().Where(x => x.GetAttributeValue("class", "").Contains("guidecontainer")).ToList())
            {
                element.Remove();
            }

            // Links whose text is empty or whitespace only are dropped.
            foreach (var link in cloneElement.Descendants().Where(x => x.Name == "a" && x.InnerText.IsNullOrWhiteSpace()).ToList())
            {
                link.Remove();
            }

            // Only the first element whose class contains actcont is checked, and it is removed
            // only when its text matches the note pattern.
            var notka = cloneElement.Descendants().Where(x => x.GetAttributeValue("class", "").Contains("actcont")).FirstOrDefault();

            if (notka.IsNotNull() && Regex.IsMatch(notka.InnerText, @"notka\s+wydawnictwa\sc\.h\.\s*beck", RegexOptions.IgnoreCase))
            {
                notka.Remove();
            }
        }

        private void RemoveFootnotesAndReplaceSubAndSupElements(HtmlNode cloneElement)
        {
            HtmlDocument htmlDoc = new HtmlDocument();

            //SUB
            List<HtmlNode> sups = cloneElement.Descendants().Where(x => x.Name == "sub").ToList();

            // Going backwards handles nested elements inner-first: in <sub>a<sub>b</sub></sub> the
            // inner one becomes {b} before the outer one becomes {a{b}}.
            for (int i = sups.Count() - 1; i >= 0; i--)
            {
                sups[i].ParentNode.InsertAfter(htmlDoc.CreateTextNode("{" + sups[i].InnerText + "}"), sups[i]);
                sups[i].Remove();
            }

            //SUP
            List<HtmlNode> supsx = cloneElement.Descendants().Where(x => x.Name == "sup").ToList();

            for (int i = supsx.Count() - 1; i >= 0; i--)
            {
                // sup elements that IsFootnote accepts keep their markup; others become their text
                // in square brackets, e.g. <sup>2</sup> becomes [2].
                if (IsFootnote(supsx[i]) == false)
                {
                    supsx[i].ParentNode.InsertAfter(htmlDoc.CreateTextNode("[" + supsx[i].InnerText + "]"), supsx[i]);
                    supsx[i].Remove();
                }
            }
        }

        private bool IsFootnote(HtmlNode node)
        {
            if (node.GetAttributeValue("class", "") == "footnote")
            {
                return true;
            }
            // The climb checks the node itself, then its ancestors while the parent is not a div,
            // with class equal to exactly footnote. A sup whose direct parent is a div is never
            // tested against that div, even when the div has class footnote.
            if (node.ParentNode.IsNotNull() && node.ParentNode.Name != "div")
            {
                return IsFootnote(node.ParentNode);
            }
            return false;

        }

        private void RemoveHeadersAndFooters(HtmlNode cloneElement)
        {
            // HasClass matches a single token of the class list, so a div with class page header
            // counts too; its whole subtree is removed.
            List<HtmlNode> headers = cloneElement.Descendants("div").Where(x => x.HasClass("header")).ToList();

            for (int i = headers.Count() - 1; i >= 0; i--)
            {
                headers[i].Remove();
            }

            List<HtmlNode> footers = cloneElement.Descendants("div").Where(x => x.HasClass("footer")).ToList();

            for (int i = footers.Count() - 1; i >= 0; i--)
            {
                footers[i].Remove();
            }
        }

        private void ReplaceTables(HtmlNode cloneElement, bool onlyMultiCellsTables = false)
        {
            HtmlDocument htmlDoc = new HtmlDocument();

            List<HtmlNode> tables = cloneElement.Descendants("table").ToList();

            // Document order puts a nested table after its enclosing one, so going backwards
            // replaces inner tables first, and the outer table's length then counts the inner
            // marker instead of the inner text.
            for (int i = tables.Count() - 1; i >= 0; i--)
            {
                var table = tables[i];
                // Length is taken before anything is inserted, from the table text as earlier
                // passes left it.
                int oldTableLength = table.InnerText.Length;

                var rows = table.Descendants("tr");

                if (onlyMultiCellsTables)
                {
                   
                    // Equal td and tr counts, e.g. 4 rows and 4 cells (cells of nested tables
                    // included), leave the table in place as plain text.
                    if(table.Descendants("td").Count() == rows.Count())
                    {
                        continue;
                    }
                    else if(rows.Any(x => x.ChildNodes.Count == 1))
                    {
                        var multiRows = true;

                        foreach (var tr in rows)
                        {
                            if(tr.Descendants("td").Where(x => x.InnerText.IsNotNullOrWhiteSpace()).Count() > 1)
                            {
                                multiRows = false;
                                break;
                            }
                        }

                        if (multiRows)
                        {
                            continue;
                        }
                    }

                   
                }

                // A table whose text begins, after leading whitespace, with załącznik (any case)
                // followed by at least one character gets an attachment tag before its marker.
                var attachmentRegex = new Regex(@"^\s*załącznik.+", RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);
                var attachmentNumberMatch = attachmentRegex.Match(table.InnerText);

                if (attachmentNumberMatch.Success)
                {
                    string attachmentNumber = string.Empty;
                    foreach (var tr in rows)
                    {
                        var match = attachmentRegex.Match(tr.InnerText);

                        if (match.Success)
                        {
                            // The whole text of the first matching row is used; if no row matches
                            // on its own, the tag is emitted with empty content.
                            attachmentNumber = tr.InnerText;
                            break;
                        }
                    }
                    table.ParentNode.InsertBefore(htmlDoc.CreateTextNode($"\n<ATTACHMENT>{attachmentNumber}</ATTACHMENT>" ), table);
                }

                // Example: a table of 57 characters becomes <TABLE_MARK_57> plus a newline, with
                // any attachment tag just before it.
                table.ParentNode.InsertAfter(htmlDoc.CreateTextNode("<TABLE_MARK_" + oldTableLength.ToString() + ">" + "\n"), table);
                table.Remove();
            }
        }

        private void ReplaceImages(HtmlNode cloneElement)
        {
            HtmlDocument htmlDoc = new HtmlDocument();

            List<HtmlNode> images = cloneElement.Descendants("img").ToList();

            // Iterates backwards over a materialized list, so removals do not disturb iteration;
            // each img becomes <IMG_MARK> plus a newline.
            for (int i = images.Count() - 1; i >= 0; i--)
            {
                var image = images[i];

                image.ParentNode.InsertAfter(htmlDoc.CreateTextNode("<IMG_MARK>" + "\n"), image);
                image.Remove();
            }
        }

        private void ReplaceSectionAndPageBrakElements(HtmlNode cloneElement)
        {
            HtmlDocument htmlDoc = new HtmlDocument();

            List<HtmlNode> sections = cloneElement.Descendants("span").Where(x => x.HasClass("section")).ToList();

            for (int i = sections.Count() - 1; i >= 0; i--)
            {
                var section = sections[i];

                // The span and all its content collapse to a single form feed; page-break spans
                // below get the same treatment.
                section.ParentNode.InsertAfter(htmlDoc.CreateTextNode("\f"), section);
                section.Remove();
            }


            List<HtmlNode> pageBreaks = cloneElement.Descendants("span").Where(x => x.HasClass("page-break")).ToList();

            for (int i = pageBreaks.Count() - 1; i >= 0; i--)
            {
                var pageBreak = pageBreaks[i];

                pageBreak.ParentNode.InsertAfter(htmlDoc.CreateTextNode("\f"), pageBreak);
                pageBreak.Remove();
            }
        }

        private void ReplaceNewLineInParagraphs(HtmlNode cloneElement)
        {
            HtmlDocument htmlDoc = new HtmlDocument();

            List<HtmlNode> brs = cloneElement.Descendants("br").ToList();

            for (int i = brs.Count() - 1; i >= 0; i--)
            {
                var br = brs[i];

                // A br with at least one sibling becomes a vertical tab, e.g. a<br/>b gives a\vb;
                // a br that is its parent's only child is dropped with no replacement.
                if (br.NextSibling.IsNotNull() || br.PreviousSibling.IsNotNull())
                {
                    br.ParentNode.InsertAfter(htmlDoc.CreateTextNode("\v"), br);
                }

                br.Remove();
            }
        }

        /// <summary>
        /// Method for adding new line for each element (div or p) with end new line symbols.
        /// </summary>
        /// <param name="cloneElement"></param>
        private void AddNewLineSymborForEachParagraph(HtmlNode cloneElement)
        {
            HtmlDocument htmlDoc = new HtmlDocument();

            foreach (var titles in cloneElement.Descendants("h1").ToList())
            {
                titles.AppendChild(htmlDoc.CreateTextNode("\n"));
            }

            //first type
            List<HtmlNode> paragraphs = cloneElement.Descendants("div").Where(x => x.HasClass("paragraph")).ToList();

            // Only one set of elements gets newlines: divs with class paragraph, else p elements
            // with class paragraph, else every p. Once a paragraph-class div exists, plain p
            // elements get nothing.
            if (paragraphs.Any() == false)
            {
                //second type
                paragraphs = cloneElement.Descendants("p").Where(x => x.HasClass("paragraph")).ToList();
            }

            if (paragraphs.Any() == false)
            {
                paragraphs = cloneElement.Descendants("p").ToList();
            }

            foreach (var paragraph in paragraphs)
            {
                paragraph.AppendChild(htmlDoc.CreateTextNode("\n"));
            }
        }

      
    }
}
