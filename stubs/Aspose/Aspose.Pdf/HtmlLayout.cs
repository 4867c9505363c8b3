// Stand-in for Aspose.Pdf (stubs/Aspose): HTML laid out plainly into PDF pages. HtmlAgilityPack parses the
// page; block elements become paragraphs, tables become rows of cells, b/i/u, headings, font sizes,
// colours and text alignment (from tags, align and style attributes) are kept. Pictures, CSS style
// sheets, floats and positioning are left out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.StandIn;
using HtmlAgilityPack;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Aspose.Pdf
{
    /// <summary>
    /// Parses the HTML with HtmlAgilityPack, turns the node tree into a list of blocks (paragraphs
    /// and tables) through Flow, and then passes those blocks to PlainLayout, which draws them into
    /// the given PdfDocument.
    /// </summary>
    internal static class HtmlLayout
    {
        /// <summary>
        /// Holds the formatting a node inherits. Apply always changes a Copy, never the parent's
        /// instance, so a child's settings never leak back to its parent or its siblings. The copy
        /// is shallow (MemberwiseClone).
        /// </summary>
        private sealed class Style
        {
            public string Family = "Times New Roman";
            public double Size = 12;
            public bool Bold, Italic, Underline, Pre;
            public XColor Color = XColors.Black;
            public Align Align;
            public Style Copy() => (Style)MemberwiseClone();
        }

        /// <summary>
        /// A node with one of these names is dropped together with its whole subtree, so none of
        /// its text reaches the output. HtmlAgilityPack names comment nodes "#comment".
        /// </summary>
        private static readonly HashSet<string> Skipped = new HashSet<string> { "head", "style", "script", "title", "meta", "link", "img", "object", "#comment" };

        /// <summary>
        /// These elements close any open paragraph both before and after their content, so their
        /// text always starts a block of its own. Tables are handled apart from these in Walk.
        /// </summary>
        private static readonly HashSet<string> BlockTags = new HashSet<string>
        {
            "html", "body", "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "ul", "ol", "li", "center", "blockquote", "pre", "section",
            "article", "header", "footer", "form", "fieldset", "address", "dl", "dt", "dd", "hr", "caption", "nav", "main"
        };

        public static void Lay(string html, PageInfo page, PdfDocument pdf)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html);
            // The frame takes the page size and margins from the options. The PDF pages themselves
            // come from PlainLayout.
            var frame = new Frame
            {
                Width = page.Width, Height = page.Height,
                Top = page.Margin.Top, Bottom = page.Margin.Bottom, Left = page.Margin.Left, Right = page.Margin.Right
            };
            // The text width is the page width minus the side margins. For example, the default A4
            // width of 595 with margins of 36 gives 523 points.
            var blocks = new Flow(frame.Width - frame.Left - frame.Right).Blocks(document.DocumentNode, new Style());
            using (var layout = new PlainLayout(pdf))
            {
                // The frame is set with Section before any blocks are passed to Flow.
                layout.Section(frame);
                layout.Flow(blocks);
            }
        }

        /// <summary>
        /// Collects blocks while walking a node tree. current is the paragraph being filled; it is
        /// null between blocks. width is the basis for cell widths and percentages in tables.
        /// </summary>
        private sealed class Flow
        {
            private readonly double width;
            private readonly List<object> blocks = new List<object>();
            private Para current;

            public Flow(double width)
            {
                this.width = width;
            }

            public List<object> Blocks(HtmlNode node, Style style)
            {
                // The End after Walk keeps a paragraph that is still open when the tree runs out.
                Walk(node, style);
                End();
                return blocks;
            }

            private void Walk(HtmlNode node, Style style)
            {
                // Text nodes have their whitespace collapsed unless they sit inside pre. For
                // example, "a \n  b" becomes "a b".
                string name = node.Name.ToLowerInvariant();
                if (Skipped.Contains(name))
                    return;
                if (node.NodeType == HtmlNodeType.Text)
                {
                    string text = HtmlEntity.DeEntitize(node.InnerText);
                    if (!style.Pre)
                        text = Regex.Replace(text, @"\s+", " ");
                    Add(text, style);
                    return;
                }
                // A br adds a "\n" span to the current paragraph rather than ending it.
                if (name == "br")
                {
                    Add("\n", style);
                    return;
                }
                // Apply runs before the table check so that the table's own style and attributes
                // reach its cells.
                var inner = Apply(node, style);
                if (name == "table")
                {
                    End();
                    blocks.Add(Table(node, inner));
                    return;
                }
                bool block = BlockTags.Contains(name);
                if (block)
                {
                    End();
                    // A list item under ol gets its 1-based place among the parent's li elements,
                    // such as "3. " for the third one. Any other li gets a bullet.
                    if (name == "li")
                        Add(node.ParentNode?.Name == "ol" ? (node.ParentNode.Elements("li").ToList().IndexOf(node) + 1) + ". " : "\u2022 ", inner);
                }
                foreach (var child in node.ChildNodes)
                    Walk(child, inner);
                if (block)
                {
                    // After p or h1–h6, the paragraph gets space after it equal to half its font
                    // size (an h2 at 18 gives 9). This happens only if that paragraph is still
                    // open; a nested block that already closed it leaves no spacing.
                    if (current != null && (name == "p" || name.Length == 2 && name[0] == 'h' && char.IsDigit(name[1])))
                        current.SpaceAfter = inner.Size / 2;
                    End();
                }
            }

            private void Add(string text, Style style)
            {
                // The first span of a paragraph fixes the paragraph's alignment and EmptyFont.
                // Whitespace-only text that is not a line break is dropped, so blank text between
                // blocks opens no paragraph. Leading spaces are trimmed.
                if (current == null)
                {
                    if (text.Trim().Length == 0 && text != "\n")
                        return;
                    current = new Para { Align = style.Align, EmptyFont = StandInFonts.Font(style.Family, style.Size) };
                    text = text.TrimStart(' ');
                }
                current.Spans.Add(new Span
                {
                    Text = text, Font = StandInFonts.Font(style.Family, style.Size, style.Bold, style.Italic),
                    Color = style.Color, Underline = style.Underline
                });
            }

            private void End()
            {
                // A paragraph is kept only if some span has visible text or is a line break.
                // Trailing spaces are trimmed from its last span only. current is cleared in
                // either case.
                if (current != null && current.Spans.Any(s => s.Text.Trim().Length > 0 || s.Text == "\n"))
                {
                    var last = current.Spans[current.Spans.Count - 1];
                    last.Text = last.Text.TrimEnd(' ');
                    blocks.Add(current);
                }
                current = null;
            }

            private Table Table(HtmlNode node, Style style)
            {
                var table = new Table();
                // Borders are on when the border attribute is anything but "0", or when the
                // table's style attribute contains "border" anywhere.
                bool border = (node.GetAttributeValue("border", "0") != "0") || (node.GetAttributeValue("style", "").Contains("border"));
                foreach (var row in Rows(node))
                {
                    var cells = new List<Cell>();
                    // td and th cells are merged back into document order by StreamPosition.
                    var sources = row.Elements("td").Concat(row.Elements("th")).OrderBy(c => c.StreamPosition).ToList();
                    foreach (var source in sources)
                    {
                        var cellStyle = Apply(source, style);
                        if (source.Name == "th")
                            cellStyle.Bold = true;
                        var cell = new Cell
                        {
                            Width = Length(source.GetAttributeValue("width", null) ?? Css(source, "width"), width),
                            BorderLeft = border || Css(source, "border") != null, PaddingLeft = 2, PaddingRight = 2, PaddingTop = 1, PaddingBottom = 1
                        };
                        cell.BorderTop = cell.BorderRight = cell.BorderBottom = cell.BorderLeft;
                        // A cell without a width lays out its content in an equal share of the
                        // flow width; four cells in 523 points get 130.75 each.
                        cell.Blocks.AddRange(new Flow(cell.Width > 0 ? cell.Width : width / Math.Max(sources.Count, 1)).Blocks(source, cellStyle));
                        cells.Add(cell);
                    }
                    // Rows that yield no td or th cells are left out.
                    if (cells.Count > 0)
                        table.Rows.Add(cells);
                }
                return table;
            }

            /// <summary>
            /// Yields the direct tr children and the tr children of thead, tbody and tfoot, in
            /// child order. Rows of nested tables are never reached.
            /// </summary>
            private static IEnumerable<HtmlNode> Rows(HtmlNode table)
            {
                foreach (var child in table.ChildNodes)
                {
                    if (child.Name == "tr")
                        yield return child;
                    else if (child.Name == "thead" || child.Name == "tbody" || child.Name == "tfoot")
                        foreach (var row in child.Elements("tr"))
                            yield return row;
                }
            }

            /// <summary>
            /// Tag defaults are set first and attributes or CSS then override them. For example, h1
            /// with style font-weight:normal comes out not bold. Heading sizes are indexed by the
            /// digit, so h3 gives index 2 and 14 points.
            /// </summary>
            private Style Apply(HtmlNode node, Style style)
            {
                var result = style.Copy();
                switch (node.Name.ToLowerInvariant())
                {
                    case "b":
                    case "strong":
                        result.Bold = true;
                        break;
                    case "i":
                    case "em":
                        result.Italic = true;
                        break;
                    case "u":
                        result.Underline = true;
                        break;
                    case "pre":
                        result.Pre = true;
                        result.Family = "Courier New";
                        break;
                    case "center":
                        result.Align = Align.Center;
                        break;
                    case "h1":
                    case "h2":
                    case "h3":
                    case "h4":
                    case "h5":
                    case "h6":
                        result.Bold = true;
                        result.Size = new[] { 24, 18, 14, 12, 10, 8 }[node.Name[1] - '1'];
                        break;
                }
                // The align attribute wins over text-align. Values are matched by prefix, and
                // anything unrecognised gives Left.
                string align = node.GetAttributeValue("align", null) ?? Css(node, "text-align");
                if (align != null)
                    result.Align = align.StartsWith("center") ? Align.Center : align.StartsWith("right") ? Align.Right : align.StartsWith("justify") ? Align.Justify : Align.Left;
                string weight = Css(node, "font-weight");
                // "bold", "bolder" or a number of 600 or more sets bold. Any other value, such as
                // "normal" or "500", clears it.
                if (weight != null)
                    result.Bold = weight.StartsWith("bold") || (int.TryParse(weight, out int w) && w >= 600);
                string fontStyle = Css(node, "font-style");
                if (fontStyle != null)
                    result.Italic = fontStyle.StartsWith("italic") || fontStyle.StartsWith("oblique");
                string decoration = Css(node, "text-decoration");
                if (decoration != null)
                    result.Underline = decoration.Contains("underline");
                string size = Css(node, "font-size");
                if (size != null)
                {
                    // The size is relative to the parent's size: 1.5em or 150% under 12 gives 18,
                    // and 16px gives 12. A result of 0 (unparsed) keeps the inherited size.
                    double points = Length(size, style.Size);
                    if (points > 0)
                        result.Size = points;
                }
                string family = Css(node, "font-family") ?? (node.Name == "font" ? node.GetAttributeValue("face", null) : null);
                // Only the first family of a list is used, with quotes stripped, so "'Arial',
                // sans-serif" gives "arial" (Css lowercases values).
                if (family != null)
                    result.Family = family.Split(',')[0].Trim().Trim('\'', '"');
                string color = Css(node, "color") ?? (node.Name == "font" ? node.GetAttributeValue("color", null) : null);
                if (color != null)
                {
                    try
                    {
                        // ColorTranslator.FromHtml accepts hex forms and colour names; a value it
                        // cannot read throws and is caught below.
                        var c = System.Drawing.ColorTranslator.FromHtml(color.Trim());
                        result.Color = XColor.FromArgb(c.ToArgb());
                    }
                    catch (Exception)
                    {
                        // A colour that is not understood leaves the text as it was.
                    }
                }
                return result;
            }

            /// <summary>
            /// Splits the style attribute on semicolons and compares property names
            /// case-insensitively. The last matching declaration wins, and its value is trimmed and
            /// lowercased. Returns null when the property is absent.
            /// </summary>
            private static string Css(HtmlNode node, string property)
            {
                string value = null;
                foreach (var declaration in node.GetAttributeValue("style", "").Split(';'))
                {
                    int colon = declaration.IndexOf(':');
                    if (colon > 0 && declaration.Substring(0, colon).Trim().Equals(property, StringComparison.OrdinalIgnoreCase))
                        value = declaration.Substring(colon + 1).Trim().ToLowerInvariant();
                }
                return value;
            }

            /// <summary>A CSS or attribute length in points: pt, px, cm, mm, in, em, or % of whole.</summary>
            private static double Length(string value, double whole)
            {
                if (string.IsNullOrEmpty(value))
                    return 0;
                // Only an unsigned number at the start is matched, so a negative length or a
                // leading word gives no match and returns 0.
                var match = Regex.Match(value.Trim(), @"^([0-9.]+)\s*(pt|px|cm|mm|in|em|%)?", RegexOptions.IgnoreCase);
                if (!match.Success || !double.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                    return 0;
                switch (match.Groups[2].Value.ToLowerInvariant())
                {
                    case "pt":
                        return number;
                    case "cm":
                        return number * 72 / 2.54;
                    case "mm":
                        return number * 72 / 25.4;
                    case "in":
                        return number * 72;
                    case "em":
                        return number * whole;
                    case "%":
                        return number * whole / 100;
                    default:
                        // No unit, or px, is converted at 96 pixels per inch into 72 points: 16px
                        // gives 12 points. For comparison, 2cm gives about 56.7.
                        return number * 0.75;
                }
            }
        }
    }
}
