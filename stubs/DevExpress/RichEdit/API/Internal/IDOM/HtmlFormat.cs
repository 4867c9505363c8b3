// Stand-in for DevExpress XtraRichEdit's HTML import and export: paragraphs, line breaks, character formatting by tags
// and inline styles, and links. Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.API.Internal.IDOM
{
    internal static class HtmlFormat
    {
        public static string Write(DocumentModel model)
        {
            var pieceTable = model.MainPieceTable;
            var html = new StringBuilder("<html>\r\n<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head>\r\n<body>\r\n");
            for (int i = 0; i < pieceTable.ParagraphCount; i++)
            {
                pieceTable.GetParagraphBounds(i, out int start, out int length);
                int end = start + length - (length > 0 && pieceTable.text[start + length - 1] == '\r' ? 1 : 0);
                var p = pieceTable.paragraphs[i];
                html.Append("<p style=\"margin:0;text-align:").Append(p.Alignment.ToString().ToLowerInvariant());
                if (p.LeftIndent != 0) html.Append(";margin-left:").Append(Pt(p.LeftIndent));
                if (p.FirstLineIndent != 0) html.Append(";text-indent:").Append(Pt(p.FirstLineIndent));
                html.Append("\">");
                var cuts = StoryWalker.Cuts(pieceTable, start, end);
                for (int c = 0; c + 1 < cuts.Count; c++)
                {
                    var link = pieceTable.Hyperlinks.FirstOrDefault(a => a.StartPosition <= cuts[c] && cuts[c] < a.EndPosition);
                    if (link != null) html.Append("<a href=\"").Append(WebUtility.HtmlEncode(link.NavigateUri ?? "#" + link.Anchor)).Append("\">");
                    foreach (var run in StoryWalker.Runs(pieceTable, cuts[c], cuts[c + 1]))
                        html.Append("<span style=\"").Append(Style(run.Format)).Append("\">")
                            .Append(WebUtility.HtmlEncode(pieceTable.GetText(run.Start, run.Length)).Replace("\v", "<br>").Replace("\t", "&#9;").Replace("\u00A0", "&nbsp;"))
                            .Append("</span>");
                    if (link != null) html.Append("</a>");
                }
                html.Append("</p>\r\n");
            }
            return html.Append("</body>\r\n</html>").ToString();
        }

        private static string Pt(float value) => value.ToString("0.##", CultureInfo.InvariantCulture) + "pt";
        private static string Html(Color c) => $"#{c.R:x2}{c.G:x2}{c.B:x2}";

        private static string Style(CharacterFormatting f)
        {
            var s = new StringBuilder();
            s.Append("font-family:'").Append(f.FontName).Append("';font-size:").Append(Pt(f.FontSize));
            if (f.Bold) s.Append(";font-weight:bold");
            if (f.Italic) s.Append(";font-style:italic");
            if (f.AllCaps) s.Append(";text-transform:uppercase");
            if (f.Hidden) s.Append(";display:none");
            var decoration = (f.Underline != UnderlineType.None ? " underline" : "") + (f.Strikeout != StrikeoutType.None ? " line-through" : "");
            if (decoration.Length > 0) s.Append(";text-decoration:").Append(decoration.Trim());
            if (!f.UnderlineColor.IsEmpty) s.Append(";text-decoration-color:").Append(Html(f.UnderlineColor));
            if (!f.ForeColor.IsEmpty) s.Append(";color:").Append(Html(f.ForeColor));
            if (!f.BackColor.IsEmpty) s.Append(";background-color:").Append(Html(f.BackColor));
            if (f.Superscript) s.Append(";vertical-align:super");
            if (f.Subscript) s.Append(";vertical-align:sub");
            return s.ToString();
        }

        private static readonly Regex Token = new Regex(@"<!--.*?-->|<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>|([^<]+)|<", RegexOptions.Singleline | RegexOptions.Compiled);
        /// <summary>
        /// Table, row and list-item tags only start a new paragraph here, and no tag produces a
        /// picture. DevExpress's HTML import builds real tables, bulleted or numbered lists and
        /// inline images from the same markup.
        /// </summary>
        private static readonly HashSet<string> BlockTags = new HashSet<string> { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "tr", "blockquote", "pre", "table", "ul", "ol" };
        private static readonly HashSet<string> HiddenTags = new HashSet<string> { "head", "style", "script", "title" };

        public static DocumentModel Read(string html)
        {
            var builder = new ModelBuilder();
            var formats = new Stack<(string Tag, CharacterFormatting Format)>();
            var format = CharacterFormatting.Default;
            var paragraph = ParagraphFormatting.Default;
            var links = new Stack<(int Start, string Href)>();
            int hidden = 0;
            bool paragraphHasContent = false, lastWasSpace = true;

            void Break()
            {
                if (paragraphHasContent) builder.EndParagraph(paragraph, format);
                paragraphHasContent = false;
                lastWasSpace = true;
            }

            foreach (Match m in Token.Matches(html))
            {
                if (m.Groups[4].Success)
                {
                    if (hidden > 0) continue;
                    var text = Regex.Replace(m.Groups[4].Value, @"[ \t\r\n\f]+", " ");
                    if (lastWasSpace) text = text.TrimStart(' ');
                    text = WebUtility.HtmlDecode(text);
                    if (text.Length == 0) continue;
                    builder.Append(text, format);
                    paragraphHasContent = true;
                    lastWasSpace = text.EndsWith(" ", StringComparison.Ordinal);
                    continue;
                }
                if (!m.Groups[2].Success) continue;
                string tag = m.Groups[2].Value.ToLowerInvariant();
                bool closing = m.Groups[1].Value == "/";
                string attributes = m.Groups[3].Value;
                if (HiddenTags.Contains(tag)) { hidden += closing ? -1 : 1; hidden = Math.Max(0, hidden); continue; }
                if (tag == "br") { builder.Append("\v", format); paragraphHasContent = true; lastWasSpace = true; continue; }
                if (BlockTags.Contains(tag))
                {
                    Break();
                    if (!closing) paragraph = ParagraphFormatting.Default.Change(p => p.Alignment = Alignment(attributes));
                    else paragraph = ParagraphFormatting.Default;
                }
                if (closing)
                {
                    if (tag == "a" && links.Count > 0)
                    {
                        var link = links.Pop();
                        if (builder.Position > link.Start && link.Href != null)
                        {
                            bool local = link.Href.StartsWith("#", StringComparison.Ordinal);
                            builder.AddAnchor(new HyperlinkAnchor { StartPosition = link.Start, Length = builder.Position - link.Start, NavigateUri = local ? null : link.Href, Anchor = local ? link.Href.Substring(1) : null });
                        }
                    }
                    if (formats.Any(f => f.Tag == tag))
                    {
                        while (formats.Count > 0)
                        {
                            var top = formats.Pop();
                            format = top.Format;
                            if (top.Tag == tag) break;
                        }
                    }
                    continue;
                }
                if (attributes.TrimEnd().EndsWith("/", StringComparison.Ordinal)) continue;
                if (tag == "a") links.Push((builder.Position, Attribute(attributes, "href")));
                var changed = Apply(tag, attributes, format);
                if (!ReferenceEquals(changed, format) || tag == "span" || tag == "font" || tag == "a")
                {
                    formats.Push((tag, format));
                    format = changed;
                }
            }
            if (!paragraphHasContent && builder.ParagraphCount > 0) return builder.Finish(paragraph, true);
            return builder.Finish(paragraph);
        }

        private static string Attribute(string attributes, string name)
        {
            var m = Regex.Match(attributes, name + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
        }

        private static ParagraphAlignment Alignment(string attributes)
        {
            string value = (Attribute(attributes, "align") ?? StyleValue(attributes, "text-align") ?? "left").ToLowerInvariant();
            return value == "center" ? ParagraphAlignment.Center : value == "right" ? ParagraphAlignment.Right : value == "justify" ? ParagraphAlignment.Justify : ParagraphAlignment.Left;
        }

        private static string StyleValue(string attributes, string property)
        {
            var style = Attribute(attributes, "style");
            if (style == null) return null;
            var m = Regex.Match(style, @"(?:^|;)\s*" + Regex.Escape(property) + @"\s*:\s*([^;]+)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value.Trim() : null;
        }

        private static CharacterFormatting Apply(string tag, string attributes, CharacterFormatting format)
        {
            switch (tag)
            {
                case "b": case "strong": format = format.Change(f => f.Bold = true); break;
                case "i": case "em": format = format.Change(f => f.Italic = true); break;
                case "u": case "ins": format = format.Change(f => f.Underline = UnderlineType.Single); break;
                case "s": case "strike": case "del": format = format.Change(f => f.Strikeout = StrikeoutType.Single); break;
                case "sup": format = format.Change(f => f.Superscript = true); break;
                case "sub": format = format.Change(f => f.Subscript = true); break;
                case "font":
                    var face = Attribute(attributes, "face");
                    var color = ParseColor(Attribute(attributes, "color"));
                    if (face != null) format = format.Change(f => f.FontName = face);
                    if (color.HasValue) format = format.Change(f => f.ForeColor = color.Value);
                    break;
            }
            var family = StyleValue(attributes, "font-family");
            if (family != null) format = format.Change(f => f.FontName = family.Split(',')[0].Trim('\'', '"', ' '));
            var size = StyleValue(attributes, "font-size");
            if (size != null && size.EndsWith("pt", StringComparison.OrdinalIgnoreCase) && float.TryParse(size.Substring(0, size.Length - 2), NumberStyles.Float, CultureInfo.InvariantCulture, out float points))
                format = format.Change(f => f.FontSize = points);
            if ((StyleValue(attributes, "font-weight") ?? "") is string weight && (weight == "bold" || weight == "700")) format = format.Change(f => f.Bold = true);
            if (StyleValue(attributes, "font-style") == "italic") format = format.Change(f => f.Italic = true);
            var decoration = StyleValue(attributes, "text-decoration");
            if (decoration != null)
            {
                if (decoration.Contains("underline")) format = format.Change(f => f.Underline = UnderlineType.Single);
                if (decoration.Contains("line-through")) format = format.Change(f => f.Strikeout = StrikeoutType.Single);
            }
            var foreColor = ParseColor(StyleValue(attributes, "color"));
            if (foreColor.HasValue) format = format.Change(f => f.ForeColor = foreColor.Value);
            var decorationColor = ParseColor(StyleValue(attributes, "text-decoration-color"));
            if (decorationColor.HasValue) format = format.Change(f => f.UnderlineColor = decorationColor.Value);
            var backColor = ParseColor(StyleValue(attributes, "background-color"));
            if (backColor.HasValue) format = format.Change(f => f.BackColor = backColor.Value);
            if (StyleValue(attributes, "display") == "none") format = format.Change(f => f.Hidden = true);
            return format;
        }

        private static Color? ParseColor(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return null;
            value = value.Trim();
            var rgb = Regex.Match(value, @"rgb\(\s*(\d+)\s*,\s*(\d+)\s*,\s*(\d+)\s*\)", RegexOptions.IgnoreCase);
            if (rgb.Success) return Color.FromArgb(int.Parse(rgb.Groups[1].Value), int.Parse(rgb.Groups[2].Value), int.Parse(rgb.Groups[3].Value));
            try { return ColorTranslator.FromHtml(value); }
            catch (Exception) { return null; }
        }
    }
}
