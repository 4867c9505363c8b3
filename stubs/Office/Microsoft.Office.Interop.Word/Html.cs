// Stand-in for Word's reading of an HTML or RTF file (Range.InsertFile, Documents.Open): HTML is read with the served
// HtmlAgilityPack, RTF is first turned into HTML by the served RtfPipe. Read plainly: paragraphs, headings, list items
// and line breaks; tables as tables (a cell spanning columns followed by empty cells); bold, italic, underline, upper
// and lower index; links over their text (a report's footnote markers are links on the upper index).
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace Microsoft.Office.Interop.Word
{
    internal static class Html
    {
        /// <summary>What the file holds by its first characters: RTF, HTML (or XHTML), else a .docx.</summary>
        internal static string Kind(string file)
        {
            var head = new char[256];
            int n;
            using (var reader = new StreamReader(file, Encoding.UTF8, true)) n = reader.Read(head, 0, head.Length);
            var start = new string(head, 0, n).TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
            return start.StartsWith("{\\rtf") ? "rtf" : start.StartsWith("<") ? "html" : "docx";
        }

        internal static void LoadFile(Document doc, string file, bool rtf)
        {
            var html = new HtmlDocument();
            if (rtf) html.LoadHtml(RtfPipe.Rtf.ToHtml(File.ReadAllText(file, Encoding.Default)));
            else html.Load(file, Encoding.UTF8, true);
            var root = html.DocumentNode.SelectSingleNode("//body") ?? html.DocumentNode;
            new Reader(doc.Main).Children(root, new CharFmt(), false);
            // the story begins with one empty paragraph; the read text took its place before it
            if (doc.Main.Length > 1) doc.Main.DropLast();
        }

        sealed class Reader
        {
            static readonly string[] Blocks = { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "ul", "ol", "blockquote", "pre", "center", "caption", "dl", "dt", "dd" };
            readonly Story st;
            internal Reader(Story st) { this.st = st; }

            int End => st.Length - 1;

            /// <summary>Whether the paragraph being written holds anything yet.</summary>
            bool Open => End > 0 && !Story.IsMark(st.Text[End - 1]);

            void Mark(CharFmt c) { if (Open) st.Append("\r", c); }

            internal void Children(HtmlNode node, CharFmt c, bool inTable)
            {
                foreach (var n in node.ChildNodes)
                    if (n.NodeType == HtmlNodeType.Text) Text(HtmlEntity.DeEntitize(n.InnerText), c);
                    else if (n.NodeType == HtmlNodeType.Element) Element(n, c, inTable);
            }

            void Text(string text, CharFmt c)
            {
                text = Regex.Replace(text, @"[ \t\r\n\f]+", " ");
                if (!Open) text = text.TrimStart(' ');
                if (text.Length > 0) st.Append(text, c);
            }

            void Element(HtmlNode e, CharFmt c, bool inTable)
            {
                string style = (e.GetAttributeValue("style", "") ?? "").Replace(" ", "").ToLowerInvariant();
                switch (e.Name)
                {
                    case "head": case "script": case "style": case "title": return;
                    case "br": st.Append("\v", c); return;
                    case "table": if (inTable) Rows(e, c); else Table(e, c); return;
                    case "b": case "strong": case "th": c = With(c, f => f.Bold = 1); break;
                    case "i": case "em": c = With(c, f => f.Italic = 1); break;
                    case "u": c = With(c, f => f.Underline = WdUnderline.wdUnderlineSingle); break;
                    case "sup": c = With(c, f => f.Superscript = 1); break;
                    case "sub": c = With(c, f => f.Subscript = 1); break;
                }
                if (style.Contains("font-weight:bold") || style.Contains("font-weight:700")) c = With(c, f => f.Bold = 1);
                if (style.Contains("font-style:italic")) c = With(c, f => f.Italic = 1);
                if (style.Contains("vertical-align:super")) c = With(c, f => f.Superscript = 1);
                bool block = Blocks.Contains(e.Name);
                if (block) Mark(c);
                int s = End;
                Children(e, c, inTable);
                if (e.Name == "a" && e.GetAttributeValue("href", null) is string href && End > s)
                    st.Add(new Hyperlink { Address = HtmlEntity.DeEntitize(href), Start = s, End = End });
                if (block) Mark(c);
            }

            static CharFmt With(CharFmt c, Action<CharFmt> set) { c = c.Clone(); set(c); return c; }

            static HtmlNode[] RowsOf(HtmlNode table) =>
                table.ChildNodes.Where(n => n.Name == "tr")
                    .Concat(table.ChildNodes.Where(n => n.Name == "thead" || n.Name == "tbody" || n.Name == "tfoot").SelectMany(g => g.ChildNodes.Where(n => n.Name == "tr")))
                    .ToArray();

            static HtmlNode[] CellsOf(HtmlNode row) => row.ChildNodes.Where(n => n.Name == "td" || n.Name == "th").ToArray();

            static int Span(HtmlNode cell) => Math.Max(1, cell.GetAttributeValue("colspan", 1));

            /// <summary>A table: each cell's paragraphs, its last mark a cell mark ('\a'), row after row.</summary>
            void Table(HtmlNode table, CharFmt c)
            {
                var rows = RowsOf(table);
                if (rows.Length == 0) return;
                Mark(c);
                int s = End;
                int columns = rows.Max(r => CellsOf(r).Sum(Span));
                foreach (var row in rows)
                {
                    int n = 0;
                    foreach (var cell in CellsOf(row))
                    {
                        int at = End;
                        Children(cell, c, true);
                        if (End > at && st.Text[End - 1] == '\r') st.Text[End - 1] = '\a';
                        else st.Append("\a", c);
                        for (int i = 1; i < Span(cell); i++) st.Append("\a", c);
                        n += Span(cell);
                    }
                    for (; n < columns; n++) st.Append("\a", c);
                }
                st.Add(new Table { rows = rows.Length, columns = columns, Start = s, End = End });
            }

            /// <summary>A table inside a cell: its rows as paragraphs, the cells apart by tabs.</summary>
            void Rows(HtmlNode table, CharFmt c)
            {
                foreach (var row in RowsOf(table))
                {
                    Mark(c);
                    foreach (var cell in CellsOf(row))
                    {
                        if (cell != CellsOf(row)[0]) st.Append("\t", c);
                        Children(cell, c, true);
                    }
                    Mark(c);
                }
            }
        }
    }
}
