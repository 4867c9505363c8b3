// Stand-in for Aspose.Words (stubs/Aspose): DOCX written and read with DocumentFormat.OpenXml. Formatting is
// written directly on each paragraph and run (no style part); reading takes paragraphs, runs, tables
// and the page setup, not styles, numbering or pictures.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Aspose.StandIn;
using W = DocumentFormat.OpenXml.Wordprocessing;
using WTables = Aspose.Words.Tables;

namespace Aspose.Words
{
    internal static class WordsDocx
    {
        public static void Save(Document doc, Stream stream)
        {
            var buffer = new MemoryStream();
            using (var package = WordprocessingDocument.Create(buffer, WordprocessingDocumentType.Document))
            {
                var main = package.AddMainDocumentPart();
                var body = new W.Body();
                var labels = new WordsPdf.ListLabels();
                var sections = doc.Children.OfType<Section>().ToList();
                for (int i = 0; i < sections.Count; i++)
                {
                    foreach (var block in sections[i].Body.Children)
                        body.Append(Block(block, labels));
                    var properties = SectionProperties(sections[i], main, labels);
                    if (i == sections.Count - 1)
                        body.Append(properties);
                    else
                        body.Append(new W.Paragraph(new W.ParagraphProperties(properties)));
                }
                main.Document = new W.Document(body);
            }
            buffer.Position = 0;
            buffer.CopyTo(stream);
        }

        private static W.SectionProperties SectionProperties(Section section, MainDocumentPart main, WordsPdf.ListLabels labels)
        {
            var setup = section.PageSetup;
            var properties = new W.SectionProperties();
            // Only the section's first HeaderFooter is written, and always as the default footer
            // whatever its type, while Aspose.Words writes each header and footer under its own
            // type.
            var footer = section.Children.OfType<HeaderFooter>().FirstOrDefault();
            if (footer != null)
            {
                var part = main.AddNewPart<FooterPart>();
                part.Footer = new W.Footer(footer.Children.Select(b => Block(b, labels)));
                properties.Append(new W.FooterReference { Type = W.HeaderFooterValues.Default, Id = main.GetIdOfPart(part) });
            }
            properties.Append(new W.PageSize
            {
                Width = (UInt32Value)(uint)Twips(setup.PageWidth), Height = (UInt32Value)(uint)Twips(setup.PageHeight),
                Orient = setup.Orientation == Orientation.Landscape ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait
            });
            // Header and footer distances are written as a fixed 720 twips (36 pt), not taken from
            // the page setup as Aspose.Words does.
            properties.Append(new W.PageMargin
            {
                Top = Twips(setup.TopMargin), Bottom = Twips(setup.BottomMargin),
                Left = (UInt32Value)(uint)Twips(setup.LeftMargin), Right = (UInt32Value)(uint)Twips(setup.RightMargin),
                Header = 720, Footer = 720, Gutter = 0
            });
            return properties;
        }

        private static OpenXmlElement Block(Node node, WordsPdf.ListLabels labels)
        {
            if (node is WTables.Table table)
                return Table(table, labels);
            var paragraph = (Paragraph)node;
            var format = paragraph.ParagraphFormat;
            var properties = new W.ParagraphProperties(
                new W.SpacingBetweenLines
                {
                    Before = Twips(format.SpaceBefore).ToString(CultureInfo.InvariantCulture), After = Twips(format.SpaceAfter).ToString(CultureInfo.InvariantCulture),
                    Line = ((int)Math.Round(format.LineSpacing * 20)).ToString(CultureInfo.InvariantCulture), LineRule = W.LineSpacingRuleValues.Auto
                },
                new W.Indentation
                {
                    Left = Twips(format.LeftIndent + (paragraph.List != null ? 18 * (paragraph.ListLevel + 1) : 0)).ToString(CultureInfo.InvariantCulture),
                    FirstLine = format.FirstLineIndent >= 0 ? (StringValue)Twips(format.FirstLineIndent).ToString(CultureInfo.InvariantCulture) : null,
                    Hanging = format.FirstLineIndent < 0 ? (StringValue)Twips(-format.FirstLineIndent).ToString(CultureInfo.InvariantCulture) : null
                },
                new W.Justification { Val = format.Alignment == ParagraphAlignment.Center ? W.JustificationValues.Center
                    : format.Alignment == ParagraphAlignment.Right ? W.JustificationValues.Right
                    : format.Alignment == ParagraphAlignment.Justify ? W.JustificationValues.Both : W.JustificationValues.Left });
            var result = new W.Paragraph(properties);
            var runs = paragraph.Children.OfType<Run>().ToList();
            // A list item gets its computed label plus a tab as literal text, and an extra left
            // indent of 18 pt per level (ListLevel 1 gives 36 pt). Aspose.Words writes numbering
            // definitions instead.
            string label = labels.Next(paragraph);
            if (label != null)
                result.Append(RunOf(label + "\t", runs.Count > 0 ? runs[0].Font : paragraph.Document.Styles[StyleIdentifier.Normal].Font));
            foreach (var run in runs)
                result.Append(RunOf(run.Text, run.Font));
            return result;
        }

        private static W.Run RunOf(string text, Font font)
        {
            var properties = new W.RunProperties(new W.RunFonts { Ascii = font.Name, HighAnsi = font.Name, ComplexScript = font.Name });
            if (font.Bold)
                properties.Append(new W.Bold());
            if (font.Italic)
                properties.Append(new W.Italic());
            if (!font.Color.IsEmpty)
                properties.Append(new W.Color { Val = Hex(font.Color) });
            properties.Append(new W.FontSize { Val = ((int)Math.Round(font.Size * 2)).ToString(CultureInfo.InvariantCulture) });
            // Every underline kind other than None is written as single, while Aspose.Words keeps
            // the kind (double, dotted and so on).
            if (font.Underline != Underline.None)
                properties.Append(new W.Underline { Val = W.UnderlineValues.Single });
            if (!font.HighlightColor.IsEmpty)
                properties.Append(new W.Shading { Val = W.ShadingPatternValues.Clear, Fill = Hex(font.HighlightColor) });
            var run = new W.Run(properties);
            var part = new System.Text.StringBuilder();
            void Flush()
            {
                if (part.Length > 0)
                    run.Append(new W.Text(part.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                part.Clear();
            }
            foreach (char c in text ?? "")
            {
                if (c == '\v' || c == '\n' || c == '\r')
                {
                    Flush();
                    run.Append(new W.Break());
                }
                else if (c == '\t')
                {
                    Flush();
                    run.Append(new W.TabChar());
                }
                else
                    part.Append(c);
            }
            Flush();
            return run;
        }

        private static W.Table Table(WTables.Table table, WordsPdf.ListLabels labels)
        {
            var result = new W.Table(new W.TableProperties(new W.TableLayout { Type = W.TableLayoutValues.Autofit }));
            foreach (var row in table.Children.OfType<WTables.Row>())
            {
                var tableRow = new W.TableRow();
                foreach (var cell in row.Children.OfType<WTables.Cell>())
                {
                    var format = cell.CellFormat;
                    var preferred = format.PreferredWidth;
                    var width = preferred.IsPercent ? new W.TableCellWidth { Type = W.TableWidthUnitValues.Pct, Width = ((int)(preferred.Value * 50)).ToString(CultureInfo.InvariantCulture) }
                        : new W.TableCellWidth { Type = W.TableWidthUnitValues.Dxa, Width = Twips(preferred.Value > 0 ? preferred.Value : format.Width).ToString(CultureInfo.InvariantCulture) };
                    // Border colours are not written, including the table's BorderColor, while
                    // Aspose.Words writes them.
                    var borders = new W.TableCellBorders(
                        Side(new W.TopBorder(), format.Borders.Top, table.Borders.Top, format.Borders, table),
                        Side(new W.LeftBorder(), format.Borders.Left, table.Borders.Left, format.Borders, table),
                        Side(new W.BottomBorder(), format.Borders.Bottom, table.Borders.Bottom, format.Borders, table),
                        Side(new W.RightBorder(), format.Borders.Right, table.Borders.Right, format.Borders, table));
                    var tableCell = new W.TableCell(new W.TableCellProperties(width, borders,
                        new W.TableCellVerticalAlignment { Val = format.VerticalAlignment == WTables.CellVerticalAlignment.Center ? W.TableVerticalAlignmentValues.Center
                            : format.VerticalAlignment == WTables.CellVerticalAlignment.Bottom ? W.TableVerticalAlignmentValues.Bottom : W.TableVerticalAlignmentValues.Top }));
                    foreach (var block in cell.Children)
                        tableCell.Append(Block(block, labels));
                    if (!(tableCell.LastChild is W.Paragraph))
                        tableCell.Append(new W.Paragraph());
                    tableRow.Append(tableCell);
                }
                result.Append(tableRow);
            }
            return result;
        }

        private static T Side<T>(T border, Border own, Border ofTable, BorderCollection borders, WTables.Table table) where T : W.BorderType
        {
            var style = own.Style ?? ofTable.Style ?? LineStyle.Single;
            border.Val = style == LineStyle.None ? W.BorderValues.Nil : style == LineStyle.DashLargeGap ? W.BorderValues.Dashed : W.BorderValues.Single;
            border.Size = (UInt32Value)(uint)Math.Max(2, Math.Round((borders.Width ?? table.Borders.Width ?? 0.5) * 8));
            return border;
        }

        private static int Twips(double points) => (int)Math.Round(points * 20);

        private static string Hex(System.Drawing.Color color) => (color.ToArgb() & 0xFFFFFF).ToString("X6");

        public static void Load(Document doc, Stream stream)
        {
            using (var package = WordprocessingDocument.Open(stream, false))
            {
                var section = NewSection(doc);
                // Only the main body part is read; header and footer parts are ignored, unlike
                // Aspose.Words, which loads them into HeaderFooter nodes.
                foreach (var element in package.MainDocumentPart.Document.Body.ChildElements)
                {
                    if (element is W.Paragraph paragraph)
                    {
                        section.Body.Add(ReadParagraph(doc, paragraph));
                        var inner = paragraph.ParagraphProperties?.GetFirstChild<W.SectionProperties>();
                        if (inner != null)
                        {
                            ReadPageSetup(section, inner);
                            section = NewSection(doc);
                        }
                    }
                    else if (element is W.Table table)
                        section.Body.Add(ReadTable(doc, table));
                    else if (element is W.SectionProperties properties)
                        ReadPageSetup(section, properties);
                }
                foreach (var s in doc.Children.OfType<Section>().Where(s => !s.Body.Children.Any()).ToList())
                    s.Body.Add(new Paragraph(doc));
            }
        }

        private static Section NewSection(Document doc)
        {
            var section = (Section)doc.Add(new Section(doc));
            section.Add(new Body(doc));
            return section;
        }

        private static void ReadPageSetup(Section section, W.SectionProperties properties)
        {
            var size = properties.GetFirstChild<W.PageSize>();
            var margin = properties.GetFirstChild<W.PageMargin>();
            var setup = section.PageSetup;
            if (size?.Width != null && size.Height != null)
            {
                setup.ExplicitWidth = size.Width.Value / 20.0;
                setup.ExplicitHeight = size.Height.Value / 20.0;
            }
            if (margin != null)
            {
                setup.TopMargin = Math.Abs(margin.Top?.Value ?? 1440) / 20.0;
                setup.BottomMargin = Math.Abs(margin.Bottom?.Value ?? 1440) / 20.0;
                setup.LeftMargin = (margin.Left?.Value ?? 1800) / 20.0;
                setup.RightMargin = (margin.Right?.Value ?? 1800) / 20.0;
            }
        }

        private static Paragraph ReadParagraph(Document doc, W.Paragraph source)
        {
            var paragraph = new Paragraph(doc);
            var format = paragraph.ParagraphFormat;
            var properties = source.ParagraphProperties;
            var jc = properties?.Justification?.Val;
            if (jc != null)
                format.Alignment = jc.Value == W.JustificationValues.Center ? ParagraphAlignment.Center : jc.Value == W.JustificationValues.Right ? ParagraphAlignment.Right
                    : jc.Value == W.JustificationValues.Both ? ParagraphAlignment.Justify : ParagraphAlignment.Left;
            var indentation = properties?.Indentation;
            if (indentation != null)
            {
                format.LeftIndent = Points(indentation.Left?.Value ?? indentation.Start?.Value);
                format.FirstLineIndent = indentation.Hanging != null ? -Points(indentation.Hanging.Value) : Points(indentation.FirstLine?.Value);
            }
            // Line spacing is not read back, though Save writes it.
            var spacing = properties?.SpacingBetweenLines;
            if (spacing != null)
            {
                format.SpaceBefore = Points(spacing.Before?.Value);
                format.SpaceAfter = Points(spacing.After?.Value);
            }
            foreach (var sourceRun in source.Descendants<W.Run>())
            {
                var run = new Run(doc);
                var text = new System.Text.StringBuilder();
                foreach (var child in sourceRun.ChildElements)
                {
                    if (child is W.Text t)
                        text.Append(t.Text);
                    else if (child is W.TabChar)
                        text.Append('\t');
                    else if (child is W.Break || child is W.CarriageReturn)
                        text.Append('\v');
                }
                run.Text = text.ToString();
                var rp = sourceRun.RunProperties;
                if (rp != null)
                {
                    if (rp.Bold != null)
                        run.Font.Bold = rp.Bold.Val == null || rp.Bold.Val.Value;
                    if (rp.Italic != null)
                        run.Font.Italic = rp.Italic.Val == null || rp.Italic.Val.Value;
                    if (rp.Underline?.Val != null)
                        run.Font.Underline = rp.Underline.Val.Value == W.UnderlineValues.None ? Underline.None : Underline.Single;
                    if (rp.FontSize?.Val != null && double.TryParse(rp.FontSize.Val.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double halfPoints))
                        run.Font.Size = halfPoints / 2;
                    if (rp.RunFonts?.Ascii?.Value != null)
                        run.Font.Name = rp.RunFonts.Ascii.Value;
                    if (rp.Color?.Val?.Value != null && int.TryParse(rp.Color.Val.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int rgb))
                        run.Font.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(rgb));
                }
                if (run.Text.Length > 0)
                    paragraph.Add(run);
            }
            return paragraph;
        }

        private static WTables.Table ReadTable(Document doc, W.Table source)
        {
            var table = new WTables.Table(doc);
            foreach (var sourceRow in source.Elements<W.TableRow>())
            {
                var row = (WTables.Row)table.Add(new WTables.Row(doc));
                foreach (var sourceCell in sourceRow.Elements<W.TableCell>())
                {
                    var cell = (WTables.Cell)row.Add(new WTables.Cell(doc));
                    var width = sourceCell.TableCellProperties?.TableCellWidth;
                    if (width?.Width?.Value != null && double.TryParse(width.Width.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double w))
                        cell.CellFormat.PreferredWidth = width.Type?.Value == W.TableWidthUnitValues.Pct ? WTables.PreferredWidth.FromPercent(w / 50)
                            : width.Type?.Value == W.TableWidthUnitValues.Dxa ? WTables.PreferredWidth.FromPoints(w / 20) : WTables.PreferredWidth.Auto;
                    foreach (var element in sourceCell.ChildElements)
                    {
                        if (element is W.Paragraph paragraph)
                            cell.Add(ReadParagraph(doc, paragraph));
                        else if (element is W.Table nested)
                            cell.Add(ReadTable(doc, nested));
                    }
                }
            }
            return table;
        }

        private static double Points(string twips) =>
            double.TryParse(twips, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value / 20 : 0;

        private static double Points(uint? twips) => (twips ?? 0) / 20.0;
    }
}
