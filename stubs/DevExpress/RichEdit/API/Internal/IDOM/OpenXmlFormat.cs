// Stand-in for DevExpress XtraRichEdit's OpenXml (.docx) import and export, done with DocumentFormat.OpenXml:
// paragraphs, runs, line and page breaks, hyperlinks, bookmarks, comments and page settings. Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace DevExpress.XtraRichEdit.API.Internal.IDOM
{
    internal static class OpenXmlFormat
    {
        #region writing

        public static void Write(DocumentModel model, Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                using (var package = WordprocessingDocument.Create(memory, WordprocessingDocumentType.Document))
                {
                    var main = package.AddMainDocumentPart();
                    var body = new W.Body();
                    main.Document = new W.Document(body);
                    var defaults = model.DefaultCharacterFormatting;
                    var styles = main.AddNewPart<StyleDefinitionsPart>();
                    styles.Styles = new W.Styles(new W.DocDefaults(new W.RunPropertiesDefault(new W.RunPropertiesBaseStyle(
                        new W.RunFonts { Ascii = defaults.FontName, HighAnsi = defaults.FontName, ComplexScript = defaults.FontName },
                        new W.FontSize { Val = HalfPoints(defaults.FontSize) }))));
                    var ids = new Dictionary<RangeAnchor, int>();
                    int nextId = 0;
                    var comments = model.MainPieceTable.Comments;
                    if (comments.Count > 0)
                    {
                        var commentsPart = main.AddNewPart<WordprocessingCommentsPart>();
                        commentsPart.Comments = new W.Comments();
                        foreach (var comment in comments)
                        {
                            ids[comment] = nextId++;
                            var element = new W.Comment { Id = ids[comment].ToString(), Author = comment.Author ?? string.Empty, Initials = comment.Name ?? string.Empty, Date = comment.Date };
                            WriteStory(comment.Content.PieceTable, element, ids, ref nextId);
                            commentsPart.Comments.Append(element);
                        }
                    }
                    WriteStory(model.MainPieceTable, body, ids, ref nextId);
                    // Only Sections[0] is written, as the single closing section properties of the
                    // body. DevExpress writes the settings and break of every section in the
                    // document.
                    var section = model.Sections[0];
                    body.Append(new W.SectionProperties(
                        new W.PageSize { Width = (uint)Twips(section.Landscape ? section.PageHeight : section.PageWidth), Height = (uint)Twips(section.Landscape ? section.PageWidth : section.PageHeight), Orient = section.Landscape ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait },
                        new W.PageMargin { Top = Twips(section.MarginTop), Bottom = Twips(section.MarginBottom), Left = (uint)Twips(section.MarginLeft), Right = (uint)Twips(section.MarginRight) }));
                }
                memory.Position = 0;
                memory.CopyTo(stream);
            }
        }

        private static int Twips(float points) => (int)Math.Round(points * 20);
        private static string HalfPoints(float points) => ((int)Math.Round(points * 2)).ToString(CultureInfo.InvariantCulture);

        private static void WriteStory(PieceTable pieceTable, OpenXmlCompositeElement container, Dictionary<RangeAnchor, int> ids, ref int nextId)
        {
            foreach (var anchor in pieceTable.anchors.Where(a => !(a is Model.Comment) && !ids.ContainsKey(a))) ids[anchor] = nextId++;
            for (int i = 0; i < pieceTable.ParagraphCount; i++)
            {
                pieceTable.GetParagraphBounds(i, out int start, out int length);
                bool hasMark = length > 0 && pieceTable.text[start + length - 1] == '\r';
                int end = start + length - (hasMark ? 1 : 0);
                var paragraph = new W.Paragraph(ParagraphProperties(pieceTable.paragraphs[i]));
                var cuts = StoryWalker.Cuts(pieceTable, start, end);
                for (int c = 0; c < cuts.Count; c++)
                {
                    int at = cuts[c];
                    foreach (var anchor in pieceTable.anchors.Where(a => a.EndPosition == at && a.StartPosition < at))
                    {
                        if (anchor is BookmarkAnchor) paragraph.Append(new W.BookmarkEnd { Id = ids[anchor].ToString() });
                        if (anchor is Model.Comment)
                        {
                            paragraph.Append(new W.CommentRangeEnd { Id = ids[anchor].ToString() });
                            paragraph.Append(new W.Run(new W.CommentReference { Id = ids[anchor].ToString() }));
                        }
                    }
                    foreach (var anchor in pieceTable.anchors.Where(a => a.StartPosition == at))
                    {
                        if (anchor is BookmarkAnchor bookmark)
                        {
                            paragraph.Append(new W.BookmarkStart { Id = ids[anchor].ToString(), Name = bookmark.Name });
                            if (anchor.Length == 0) paragraph.Append(new W.BookmarkEnd { Id = ids[anchor].ToString() });
                        }
                        if (anchor is Model.Comment)
                        {
                            paragraph.Append(new W.CommentRangeStart { Id = ids[anchor].ToString() });
                            if (anchor.Length == 0)
                            {
                                paragraph.Append(new W.CommentRangeEnd { Id = ids[anchor].ToString() });
                                paragraph.Append(new W.Run(new W.CommentReference { Id = ids[anchor].ToString() }));
                            }
                        }
                    }
                    if (c == cuts.Count - 1) break;
                    OpenXmlCompositeElement target = paragraph;
                    var link = pieceTable.Hyperlinks.FirstOrDefault(a => a.StartPosition <= at && at < a.EndPosition);
                    if (link != null && !string.IsNullOrEmpty(link.NavigateUri))
                    {
                        // A field keeps the address exactly as it is (a relationship would normalise it).
                        var field = new W.SimpleField { Instruction = "HYPERLINK \"" + link.NavigateUri + "\"" + (string.IsNullOrEmpty(link.Anchor) ? "" : " \\l \"" + link.Anchor + "\"") + (string.IsNullOrEmpty(link.ToolTip) ? "" : " \\o \"" + link.ToolTip + "\"") };
                        paragraph.Append(field);
                        target = field;
                    }
                    else if (link != null)
                    {
                        var hyperlink = new W.Hyperlink { Anchor = link.Anchor };
                        if (!string.IsNullOrEmpty(link.ToolTip)) hyperlink.Tooltip = link.ToolTip;
                        paragraph.Append(hyperlink);
                        target = hyperlink;
                    }
                    foreach (var run in StoryWalker.Runs(pieceTable, at, cuts[c + 1]))
                        target.Append(Run(pieceTable.GetText(run.Start, run.Length), run.Format));
                }
                container.Append(paragraph);
            }
        }

        private static W.ParagraphProperties ParagraphProperties(ParagraphFormatting p)
        {
            var properties = new W.ParagraphProperties();
            if (p.Style != null) properties.Append(new W.ParagraphStyleId { Val = p.Style });
            if (p.SpacingBefore != 0 || p.SpacingAfter != 0)
                properties.Append(new W.SpacingBetweenLines { Before = Twips(p.SpacingBefore).ToString(), After = Twips(p.SpacingAfter).ToString() });
            if (p.LeftIndent != 0 || p.RightIndent != 0 || p.FirstLineIndent != 0)
            {
                var indentation = new W.Indentation { Left = Twips(p.LeftIndent).ToString(), Right = Twips(p.RightIndent).ToString() };
                if (p.FirstLineIndent >= 0) indentation.FirstLine = Twips(p.FirstLineIndent).ToString();
                else indentation.Hanging = Twips(-p.FirstLineIndent).ToString();
                properties.Append(indentation);
            }
            properties.Append(new W.Justification
            {
                Val = p.Alignment == ParagraphAlignment.Center ? W.JustificationValues.Center : p.Alignment == ParagraphAlignment.Right ? W.JustificationValues.Right
                    : p.Alignment == ParagraphAlignment.Justify ? W.JustificationValues.Both : W.JustificationValues.Left
            });
            return properties;
        }

        private static string Hex(Color c) => $"{c.R:X2}{c.G:X2}{c.B:X2}";

        private static W.Run Run(string text, CharacterFormatting f)
        {
            var properties = new W.RunProperties(new W.RunFonts { Ascii = f.FontName, HighAnsi = f.FontName, ComplexScript = f.FontName });
            if (f.Bold) properties.Append(new W.Bold());
            if (f.Italic) properties.Append(new W.Italic());
            if (f.AllCaps) properties.Append(new W.Caps());
            if (f.Strikeout == StrikeoutType.Single) properties.Append(new W.Strike());
            if (f.Strikeout == StrikeoutType.Double) properties.Append(new W.DoubleStrike());
            if (f.Hidden) properties.Append(new W.Vanish());
            if (!f.ForeColor.IsEmpty) properties.Append(new W.Color { Val = Hex(f.ForeColor) });
            properties.Append(new W.FontSize { Val = HalfPoints(f.FontSize) });
            if (!f.BackColor.IsEmpty) properties.Append(new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = Hex(f.BackColor) });
            if (f.Underline != UnderlineType.None)
            {
                var underline = new W.Underline
                {
                    Val = f.Underline == UnderlineType.Double ? W.UnderlineValues.Double : f.Underline == UnderlineType.Dotted ? W.UnderlineValues.Dotted
                        : f.Underline == UnderlineType.Dashed ? W.UnderlineValues.Dash : f.Underline == UnderlineType.Wave ? W.UnderlineValues.Wave : W.UnderlineValues.Single
                };
                if (!f.UnderlineColor.IsEmpty) underline.Color = Hex(f.UnderlineColor);
                properties.Append(underline);
            }
            if (f.Superscript || f.Subscript) properties.Append(new W.VerticalTextAlignment { Val = f.Superscript ? W.VerticalPositionValues.Superscript : W.VerticalPositionValues.Subscript });
            var run = new W.Run(properties);
            var piece = new System.Text.StringBuilder();
            void Flush()
            {
                if (piece.Length == 0) return;
                run.Append(new W.Text(piece.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                piece.Clear();
            }
            foreach (char ch in text)
            {
                if (ch == '\t') { Flush(); run.Append(new W.TabChar()); }
                else if (ch == '\v') { Flush(); run.Append(new W.Break()); }
                else if (ch == '\f') { Flush(); run.Append(new W.Break { Type = W.BreakValues.Page }); }
                else piece.Append(ch);
            }
            Flush();
            return run;
        }

        #endregion

        #region reading

        public static DocumentModel Read(Stream stream)
        {
            using (var package = WordprocessingDocument.Open(stream, false))
            {
                var main = package.MainDocumentPart;
                var builder = new ModelBuilder();
                var model = builder.Model;
                var rPrDefault = main.StyleDefinitionsPart?.Styles?.DocDefaults?.RunPropertiesDefault?.RunPropertiesBaseStyle;
                var defaults = CharacterFormatting.Default;
                if (rPrDefault != null) defaults = ApplyRunProperties(defaults, rPrDefault);
                // Only the default paragraph style's run properties are folded into the defaults.
                // Other styles are kept as nothing more than a style id on the paragraph, and
                // their formatting never reaches the runs. DevExpress loads the whole style sheet
                // and applies each style's formatting.
                var normal = main.StyleDefinitionsPart?.Styles?.Elements<W.Style>().FirstOrDefault(s => s.Type?.Value == W.StyleValues.Paragraph && s.Default?.Value == true);
                if (normal?.StyleRunProperties != null) defaults = ApplyRunProperties(defaults, normal.StyleRunProperties);
                model.DefaultCharacterFormatting = defaults;

                var commentStories = new Dictionary<string, PieceTable>();
                var commentElements = new Dictionary<string, W.Comment>();
                foreach (var comment in main.WordprocessingCommentsPart?.Comments?.Elements<W.Comment>() ?? Enumerable.Empty<W.Comment>())
                {
                    var content = new CommentContentType(model);
                    var commentBuilder = new ModelBuilder(model, content.PieceTable);
                    ReadStory(comment.Elements<OpenXmlElement>(), commentBuilder, main.WordprocessingCommentsPart, defaults, null);
                    commentStories[comment.Id?.Value ?? ""] = content.PieceTable;
                    commentElements[comment.Id?.Value ?? ""] = comment;
                }
                var body = main.Document.Body;
                var commentStarts = new Dictionary<string, int>();
                ReadStory(body.Elements<OpenXmlElement>(), builder, main, defaults, (element, position) =>
                {
                    if (element is W.CommentRangeStart start) commentStarts[start.Id?.Value ?? ""] = position;
                    if (element is W.CommentRangeEnd end && commentStories.TryGetValue(end.Id?.Value ?? "", out PieceTable story))
                    {
                        var xml = commentElements[end.Id.Value];
                        int from = commentStarts.TryGetValue(end.Id.Value, out int s) ? s : position;
                        var comment = model.MainPieceTable.CreateComment(new DocumentLogPosition(from), position - from, xml.Author?.Value, xml.Date?.Value ?? DateTime.Now, new CommentContentType(model));
                        comment.Name = xml.Initials?.Value;
                        comment.Content.PieceTable = story;
                    }
                });
                // Only the body's last section properties are read, and only into Sections[0].
                // Section breaks held in paragraph properties do not become sections here, whereas
                // DevExpress turns each one into its own section.
                var sectionProperties = body.Elements<W.SectionProperties>().LastOrDefault();
                if (sectionProperties != null)
                {
                    var section = model.Sections[0];
                    var size = sectionProperties.GetFirstChild<W.PageSize>();
                    var margin = sectionProperties.GetFirstChild<W.PageMargin>();
                    if (size?.Width != null && size.Height != null)
                    {
                        section.Landscape = size.Orient?.Value == W.PageOrientationValues.Landscape;
                        float width = size.Width.Value / 20f, height = size.Height.Value / 20f;
                        section.PageWidth = section.Landscape ? height : width;
                        section.PageHeight = section.Landscape ? width : height;
                        section.PaperKind = PaperKindOf(section.PageWidth, section.PageHeight);
                    }
                    if (margin != null)
                    {
                        if (margin.Top != null) section.MarginTop = margin.Top.Value / 20f;
                        if (margin.Bottom != null) section.MarginBottom = margin.Bottom.Value / 20f;
                        if (margin.Left != null) section.MarginLeft = margin.Left.Value / 20f;
                        if (margin.Right != null) section.MarginRight = margin.Right.Value / 20f;
                    }
                }
                model.History.Clear();
                return model;
            }
        }

        private static System.Drawing.Printing.PaperKind PaperKindOf(float width, float height)
        {
            foreach (var kind in new[] { System.Drawing.Printing.PaperKind.A4, System.Drawing.Printing.PaperKind.A3, System.Drawing.Printing.PaperKind.A5, System.Drawing.Printing.PaperKind.Letter, System.Drawing.Printing.PaperKind.Legal })
            {
                var size = Office.Utils.PaperSizes.GetSize(kind);
                if (Math.Abs(size.Width - width) < 3 && Math.Abs(size.Height - height) < 3) return kind;
            }
            return System.Drawing.Printing.PaperKind.Custom;
        }

        /// <summary>Reads the paragraphs of a story (tables are read cell by cell, as paragraphs).</summary>
        private static void ReadStory(IEnumerable<OpenXmlElement> elements, ModelBuilder builder, OpenXmlPart part, CharacterFormatting defaults, Action<OpenXmlElement, int> marker)
        {
            var paragraphs = new List<W.Paragraph>();
            void Collect(IEnumerable<OpenXmlElement> items)
            {
                foreach (var item in items)
                {
                    if (item is W.Paragraph p) paragraphs.Add(p);
                    else if (item is W.Table || item is W.TableRow || item is W.TableCell || item is W.SdtBlock || item is W.SdtContentBlock
                        || item is W.SdtRow || item is W.SdtContentRow || item is W.SdtCell || item is W.SdtContentCell || item is W.CustomXmlBlock)
                        Collect(item.Elements<OpenXmlElement>());
                }
            }
            Collect(elements);
            var bookmarks = new Dictionary<string, (int Start, string Name)>();
            var field = new FieldState();
            ParagraphFormatting last = ParagraphFormatting.Default;
            for (int i = 0; i < paragraphs.Count; i++)
            {
                var format = ParagraphFormattingOf(paragraphs[i].ParagraphProperties);
                ReadInline(paragraphs[i].Elements<OpenXmlElement>(), builder, part, defaults, bookmarks, field, marker);
                if (i < paragraphs.Count - 1) builder.EndParagraph(format, defaults);
                else last = format;
            }
            builder.Finish(last);
        }

        private class FieldState
        {
            public bool InCode;
            public string Code = string.Empty;
            public Stack<(int Start, string Code)> Results = new Stack<(int, string)>();
        }

        private static void ReadInline(IEnumerable<OpenXmlElement> elements, ModelBuilder builder, OpenXmlPart part, CharacterFormatting defaults,
            Dictionary<string, (int Start, string Name)> bookmarks, FieldState field, Action<OpenXmlElement, int> marker)
        {
            foreach (var element in elements)
            {
                switch (element)
                {
                    case W.Run run:
                        var format = run.RunProperties != null ? ApplyRunProperties(defaults, run.RunProperties) : defaults;
                        // Child elements with no case below, such as drawings and embedded
                        // objects, are dropped. DevExpress loads inline pictures and other drawing
                        // objects from runs.
                        foreach (var child in run.Elements<OpenXmlElement>())
                        {
                            switch (child)
                            {
                                case W.FieldChar fieldChar:
                                    var type = fieldChar.FieldCharType?.Value;
                                    if (type == W.FieldCharValues.Begin) { field.InCode = true; field.Code = string.Empty; }
                                    else if (type == W.FieldCharValues.Separate) { field.InCode = false; field.Results.Push((builder.Position, field.Code)); }
                                    else if (type == W.FieldCharValues.End && field.Results.Count > 0) AddLink(builder, field.Results.Pop(), part);
                                    else if (type == W.FieldCharValues.End) field.InCode = false;
                                    break;
                                case W.FieldCode code: field.Code += code.Text; break;
                                case W.Text text: if (!field.InCode) builder.Append(text.Text, format); break;
                                case W.TabChar _: if (!field.InCode) builder.Append("\t", format); break;
                                case W.Break page when page.Type?.Value == W.BreakValues.Page: if (!field.InCode) builder.Append("\f", format); break;
                                case W.Break _: case W.CarriageReturn _: if (!field.InCode) builder.Append("\v", format); break;
                                case W.NoBreakHyphen _: builder.Append("\u2011", format); break;
                                case W.SymbolChar symbol:
                                    if (int.TryParse(symbol.Char?.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int symbolCode)) builder.Append(((char)symbolCode).ToString(), format);
                                    break;
                            }
                        }
                        break;
                    case W.Hyperlink hyperlink:
                        int start = builder.Position;
                        ReadInline(hyperlink.Elements<OpenXmlElement>(), builder, part, defaults, bookmarks, field, marker);
                        string uri = null;
                        if (hyperlink.Id?.Value != null)
                            uri = part.HyperlinkRelationships.FirstOrDefault(r => r.Id == hyperlink.Id.Value)?.Uri.OriginalString;
                        if (builder.Position > start && (uri != null || hyperlink.Anchor?.Value != null))
                            builder.AddAnchor(new HyperlinkAnchor { StartPosition = start, Length = builder.Position - start, NavigateUri = uri, Anchor = hyperlink.Anchor?.Value, ToolTip = hyperlink.Tooltip?.Value });
                        break;
                    case W.SimpleField simple:
                        int fieldStart = builder.Position;
                        ReadInline(simple.Elements<OpenXmlElement>(), builder, part, defaults, bookmarks, field, marker);
                        AddLink(builder, (fieldStart, simple.Instruction?.Value), part);
                        break;
                    case W.BookmarkStart bookmarkStart:
                        bookmarks[bookmarkStart.Id?.Value ?? ""] = (builder.Position, bookmarkStart.Name?.Value);
                        break;
                    case W.BookmarkEnd bookmarkEnd:
                        if (bookmarks.TryGetValue(bookmarkEnd.Id?.Value ?? "", out var opened) && opened.Name != null && opened.Name != "_GoBack")
                            builder.AddAnchor(new BookmarkAnchor { StartPosition = opened.Start, Length = builder.Position - opened.Start, Name = opened.Name });
                        break;
                    case W.CommentRangeStart _:
                    case W.CommentRangeEnd _:
                        marker?.Invoke(element, builder.Position);
                        break;
                    case W.DeletedRun _:
                        break;
                    case W.InsertedRun _:
                    case W.SdtRun _:
                    case W.SdtContentRun _:
                    case W.CustomXmlRun _:
                        ReadInline(element.Elements<OpenXmlElement>(), builder, part, defaults, bookmarks, field, marker);
                        break;
                }
            }
        }

        /// <summary>
        /// An anchor is added only when RtfFormat.HyperlinkTarget yields a target. Any other field
        /// leaves just its result text in the story. DevExpress keeps fields in the model with
        /// their codes and results.
        /// </summary>
        private static void AddLink(ModelBuilder builder, (int Start, string Code) field, OpenXmlPart part)
        {
            string uri = RtfFormat.HyperlinkTarget(field.Code, out string anchor);
            if (builder.Position > field.Start && (uri != null || anchor != null))
                builder.AddAnchor(new HyperlinkAnchor { StartPosition = field.Start, Length = builder.Position - field.Start, NavigateUri = uri, Anchor = anchor });
        }

        private static ParagraphFormatting ParagraphFormattingOf(W.ParagraphProperties properties)
        {
            var format = ParagraphFormatting.Default;
            if (properties == null) return format;
            var justification = properties.Justification?.Val?.Value;
            var indentation = properties.Indentation;
            var spacing = properties.SpacingBetweenLines;
            return format.Change(p =>
            {
                p.Style = properties.ParagraphStyleId?.Val?.Value;
                if (justification == W.JustificationValues.Center) p.Alignment = ParagraphAlignment.Center;
                else if (justification == W.JustificationValues.Right || justification == W.JustificationValues.End) p.Alignment = ParagraphAlignment.Right;
                else if (justification == W.JustificationValues.Both || justification == W.JustificationValues.Distribute) p.Alignment = ParagraphAlignment.Justify;
                if (indentation != null)
                {
                    p.LeftIndent = Points(indentation.Left?.Value ?? indentation.Start?.Value);
                    p.RightIndent = Points(indentation.Right?.Value ?? indentation.End?.Value);
                    p.FirstLineIndent = indentation.Hanging != null ? -Points(indentation.Hanging.Value) : Points(indentation.FirstLine?.Value);
                }
                if (spacing != null)
                {
                    p.SpacingBefore = Points(spacing.Before?.Value);
                    p.SpacingAfter = Points(spacing.After?.Value);
                }
            });
        }

        private static float Points(string twips) => float.TryParse(twips, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value / 20f : 0f;

        private static bool On(W.OnOffType element) => element != null && (element.Val == null || element.Val.Value);

        private static CharacterFormatting ApplyRunProperties(CharacterFormatting format, OpenXmlElement properties)
        {
            return format.Change(f =>
            {
                foreach (var element in properties.Elements<OpenXmlElement>())
                {
                    switch (element)
                    {
                        case W.RunFonts fonts: f.FontName = fonts.Ascii?.Value ?? fonts.HighAnsi?.Value ?? f.FontName; break;
                        case W.FontSize size: if (int.TryParse(size.Val?.Value, out int half)) f.FontSize = half / 2f; break;
                        case W.Bold bold: f.Bold = On(bold); break;
                        case W.Italic italic: f.Italic = On(italic); break;
                        case W.Caps caps: f.AllCaps = On(caps); break;
                        case W.Vanish vanish: f.Hidden = On(vanish); break;
                        case W.Strike strike: f.Strikeout = On(strike) ? StrikeoutType.Single : StrikeoutType.None; break;
                        case W.DoubleStrike strike: if (On(strike)) f.Strikeout = StrikeoutType.Double; break;
                        case W.Color color: f.ForeColor = ColorOf(color.Val?.Value); break;
                        case W.Shading shading: f.BackColor = ColorOf(shading.Fill?.Value); break;
                        case W.Highlight highlight: f.BackColor = highlight.Val?.Value == null ? Color.Empty : Color.FromName(highlight.Val.Value.ToString()); break;
                        case W.VerticalTextAlignment vertical:
                            f.Superscript = vertical.Val?.Value == W.VerticalPositionValues.Superscript;
                            f.Subscript = vertical.Val?.Value == W.VerticalPositionValues.Subscript;
                            break;
                        case W.Underline underline:
                            var value = underline.Val?.Value;
                            f.Underline = value == null || value == W.UnderlineValues.None ? UnderlineType.None
                                : value == W.UnderlineValues.Double ? UnderlineType.Double : value == W.UnderlineValues.Dotted ? UnderlineType.Dotted
                                : value == W.UnderlineValues.Dash ? UnderlineType.Dashed : value == W.UnderlineValues.Wave ? UnderlineType.Wave : UnderlineType.Single;
                            f.UnderlineColor = ColorOf(underline.Color?.Value);
                            break;
                    }
                }
            });
        }

        private static Color ColorOf(string hex)
        {
            if (string.IsNullOrEmpty(hex) || hex == "auto" || hex.Length != 6) return Color.Empty;
            return int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int rgb) ? Color.FromArgb(255, (rgb >> 16) & 255, (rgb >> 8) & 255, rgb & 255) : Color.Empty;
        }

        #endregion
    }
}
