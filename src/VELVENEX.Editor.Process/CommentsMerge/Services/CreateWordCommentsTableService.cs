/*
 * Merges the unit annotations of several comment files into one set keyed by unit id, then renders
 * them with Aspose.Words as a .docx report in the temp folder and returns its path.
 * CreateWordCommentsTable first clears the output path and merges, and builds a document only when
 * at least one annotation results. It then runs four steps in order on one shared DocumentBuilder:
 * GetBuilder sets up the page and styles, CreateHeader writes the title and subject,
 * CreateUserList writes per-author change counts and the consultation dates, and CreateUnitList
 * writes one bordered table per unit. The builder's current font and paragraph formatting carry
 * over from one write to the next, so steps reset or override them before they write. Installed
 * font names are read once and cached for later font checks.
 */
namespace VELVENEX.Editor.Process.CommentsMerge.Services
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Text;
    using System.IO;
    using System.Linq;
    using System.Text;

    using Solmeren.Common.Extensions;
    using Solmeren.Zipx.Package.Properties;
    using Solmeren.Zipx.Package.Properties.NotesElements;

    using Aspose.Words;
    using Aspose.Words.Loading;
    using Aspose.Words.Tables;

    using CommonShared;
    using CommonShared.Extensions;

    using VELVENEX.Editor.Process.CommentsMerge.Model;
    using VELVENEX.Export;

    public class CreateWordCommentsTableService : ICreateWordCommentsTableService, IDisposable
    {
        /// <summary>
        /// Created lazily by FontInstalled; while it is null the fonts list has not been filled
        /// yet, so it doubles as the cache guard.
        /// </summary>
        private InstalledFontCollection fontsCollection;

        /// <summary>
        /// Lista fonntów zainstalowanych w systemie
        /// </summary>
        private List<string> fonts;

        /// <summary>
        /// Lewy indent dla wierszy z tekstem w tabeli
        /// </summary>
        private double leftIndent = 4.0;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateWordCommentsTableService"/> class.
        /// </summary>
        public CreateWordCommentsTableService()
        {
        }

        /// <summary>
        /// Tworzy tabelę z propozycjami zmian
        /// </summary>
        /// <param name="files">Zbiór plików do uwzględnienia</param>
        /// <param name="zipxConf">Konfiguracja pliku źródłowego - do nazwy pliku</param>
        /// <returns>Zwraca ściżkę do pliku wynikowego</returns>
        public string CreateWordCommentsTable(IEnumerable<IZipxCommentsMergeFileInfo> files, IZipxConfiguration zipxConf)
        {
            // The path depends only on the source mark, so repeated calls for the same mark target
            // the same file under the temp folder's Legislator subfolder.
            string path = Path.Combine(Path.GetTempPath(), @"Legislator\" + zipxConf.Mark.GetPredefinedZipxFileName(false) + ".docx");
            // The path is cleared before any early return, so a call that returns null is meant to
            // leave no report from an earlier run at this path.
            path.FileDelete();

            // A null or empty set of files skips everything and the method returns null.
            if (files.IsNotNull() && files.Count() > 0)
            {
                // Accumulates one annotation per UnitId across all files, in the order units are
                // first met.
                UnitAnnotations unitAnnotationsResult = new UnitAnnotations();

                foreach (IZipxCommentsMergeFileInfo fileInfo in files)
                {
                    if (fileInfo.ZipxConf.UnitAnnotations.IsNotNull() && fileInfo.ZipxConf.UnitAnnotations.Count > 0)
                    {
                        foreach (UnitAnnotation unitAnnotation in fileInfo.ZipxConf.UnitAnnotations)
                        {
                            // Units are matched by UnitId only. Example: if file A has unit 5 with
                            // comment c1 and file B has unit 5 with c2, the result holds one unit
                            // 5 whose comments are c1 then c2, in file order.
                            UnitAnnotation unitAnnotationResult = unitAnnotationsResult.Where(x => x.UnitId == unitAnnotation.UnitId).FirstOrDefault();
                            if (unitAnnotationResult.IsNull())
                            {
                                // The first occurrence of a unit is cloned into the result, and
                                // later occurrences only append their comments to that clone.
                                // Fields other than Comments therefore come from the first file
                                // that contains the unit.
                                unitAnnotationResult = ZipxXmlBaseExtensions.Clone(unitAnnotation);
                                unitAnnotationsResult.Add(unitAnnotationResult);
                            }
                            else
                            {
                                unitAnnotationResult.Comments.AddRange(unitAnnotation.Comments);
                            }
                        }
                    }
                }

                // If no file carried any annotation, no document is built and null is returned.
                if (unitAnnotationsResult.Count > 0)
                {
                    // The order matters: the header must come first, and the user list must be
                    // written before the unit tables because each step starts from the formatting
                    // the previous one left on the builder.
                    DocumentBuilder builder = this.GetBuilder();
                    this.CreateHeader(builder, zipxConf);
                    this.CreateUserList(builder, unitAnnotationsResult);
                    this.CreateUnitList(builder, unitAnnotationsResult);

                    // Ends the document with an empty paragraph that has default formatting, after
                    // the last unit table.
                    builder.Writeln();
                    builder.CurrentParagraph.ParagraphFormat.ClearFormatting();

                    builder.Document.Save(path);

                    return path;
                }
            }

            return null;
        }

        /// <summary>
        /// Tworzy listę jednostek z tekstami propozycji
        /// </summary>
        /// <param name="builder">Obiekt budujący dokument</param>
        /// <param name="unitsAnnotations">Pliki z uzasadnieniami</param>
        private void CreateUnitList(DocumentBuilder builder, UnitAnnotations unitsAnnotations)
        {
            // Writes the section heading in Normal style, bold and underlined.
            builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Normal;
            builder.Bold = true;
            builder.Underline = Underline.Single;

            builder.Writeln("Propozycje zmian treści wg jednostek redakcyjnych:");
            builder.Writeln();

            // Clears the heading's bold and underline so they do not leak into the first table.
            builder.Font.ClearFormatting();
            builder.CurrentParagraph.ParagraphFormat.ClearFormatting();

            foreach (UnitAnnotation unitAnnotation in unitsAnnotations)
            {
                // Each unit gets its own table. Every row has a label cell (20% width,
                // right-aligned, bold) and a value cell (auto width, justified). The label's right
                // border and the value's left border are None, so no vertical line separates them,
                // while the outer edges are single 0.5 pt lines.
                builder.StartTable().SetBorders(LineStyle.Single, 0.5, Color.Black);
                Cell cell = builder.InsertCell();
                cell.CellFormat.PreferredWidth = PreferredWidth.FromPercent(20);
                BorderCollection borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Top.LineStyle = LineStyle.Single;
                // Dashed bottom borders separate rows inside the table; only the last row of each
                // comment block gets a solid bottom.
                borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                borders.Right.LineStyle = LineStyle.None;
                builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                builder.Bold = true;

                builder.Writeln("Jednostka:");

                cell = builder.InsertCell();
                cell.CellFormat.PreferredWidth = PreferredWidth.Auto;
                borders = cell.CellFormat.Borders;
                borders.LineWidth = 0.5;
                borders.Left.LineStyle = LineStyle.None;
                borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                borders.Right.LineStyle = LineStyle.Single;
                builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                builder.Bold = true;

                // The value cell for the unit number stays bold, unlike the comment value cells
                // below, which switch bold off.
                builder.Writeln(unitAnnotation.UnitFullNumber);

                builder.EndRow();

                // Each comment adds its rows in a fixed order: Rodzaj, Autor, optional
                // Uzasadnienie, Data and Treść. A comment therefore yields five or six rows.
                foreach (UnitComment unitComment in unitAnnotation.Comments)
                {
                    borders = builder.InsertCell().CellFormat.Borders;
                    borders.LineWidth = 0.5;
                    borders.Top.LineStyle = LineStyle.DashLargeGap;
                    borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                    borders.Right.LineStyle = LineStyle.None;
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                    builder.Bold = true;

                    builder.Writeln("Rodzaj:");

                    borders = builder.InsertCell().CellFormat.Borders;
                    borders.LineWidth = 0.5;
                    borders.Left.LineStyle = LineStyle.None;
                    borders.Top.LineStyle = LineStyle.DashLargeGap;
                    borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                    borders.Right.LineStyle = LineStyle.Single;
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                    builder.Bold = false;

                    // Writes the descriptive text of the comment type rather than its raw value.
                    builder.Writeln(unitComment.Type.GetDescription());

                    builder.EndRow();

                    borders = builder.InsertCell().CellFormat.Borders;
                    borders.LineWidth = 0.5;
                    borders.Top.LineStyle = LineStyle.DashLargeGap;
                    borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                    borders.Right.LineStyle = LineStyle.None;
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                    builder.Bold = true;

                    builder.Writeln("Autor:");

                    borders = builder.InsertCell().CellFormat.Borders;
                    borders.LineWidth = 0.5;
                    borders.Left.LineStyle = LineStyle.None;
                    borders.Top.LineStyle = LineStyle.DashLargeGap;
                    borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                    borders.Right.LineStyle = LineStyle.Single;
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                    builder.Bold = false;

                    builder.Writeln(unitComment.Author);

                    builder.EndRow();

                    // The justification row is written only when the description has text, so a
                    // comment with an empty description takes five rows.
                    if (unitComment.Description.IsNotNullOrEmpty())
                    {
                        borders = builder.InsertCell().CellFormat.Borders;
                        borders.LineWidth = 0.5;
                        borders.Top.LineStyle = LineStyle.DashLargeGap;
                        borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                        borders.Right.LineStyle = LineStyle.None;
                        builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                        builder.Bold = true;

                        builder.Writeln("Uzasadnienie:");

                        borders = builder.InsertCell().CellFormat.Borders;
                        borders.LineWidth = 0.5;
                        borders.Left.LineStyle = LineStyle.None;
                        borders.Top.LineStyle = LineStyle.DashLargeGap;
                        borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                        borders.Right.LineStyle = LineStyle.Single;
                        builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                        builder.Bold = false;

                        builder.Writeln(unitComment.Description);

                        builder.EndRow();
                    }

                    borders = builder.InsertCell().CellFormat.Borders;
                    borders.LineWidth = 0.5;
                    borders.Top.LineStyle = LineStyle.DashLargeGap;
                    borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                    borders.Right.LineStyle = LineStyle.None;
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                    builder.Bold = true;

                    builder.Writeln("Data:");

                    borders = builder.InsertCell().CellFormat.Borders;
                    borders.LineWidth = 0.5;
                    borders.Left.LineStyle = LineStyle.None;
                    borders.Top.LineStyle = LineStyle.DashLargeGap;
                    borders.Bottom.LineStyle = LineStyle.DashLargeGap;
                    borders.Right.LineStyle = LineStyle.Single;
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                    builder.Bold = false;

                    // Formats the comment date with the project's Polish short date-time
                    // extension.
                    builder.Writeln(unitComment.Date.ToShortDateTimeStringPL());

                    builder.EndRow();

                    // The Treść row is the last row of a comment block, so its bottom border is
                    // solid, closing the block.
                    borders = builder.InsertCell().CellFormat.Borders;
                    borders.LineWidth = 0.5;
                    borders.Top.LineStyle = LineStyle.DashLargeGap;
                    borders.Bottom.LineStyle = LineStyle.Single;
                    borders.Right.LineStyle = LineStyle.None;
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                    builder.Bold = true;

                    builder.Writeln("Treść:");

                    borders = builder.InsertCell().CellFormat.Borders;
                    borders.LineWidth = 0.5;
                    borders.Left.LineStyle = LineStyle.None;
                    borders.Top.LineStyle = LineStyle.DashLargeGap;
                    borders.Bottom.LineStyle = LineStyle.Single;
                    borders.Right.LineStyle = LineStyle.Single;
                    builder.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                    builder.Bold = false;

                    // RtfText holds Base64. The decoded string is turned back into bytes with
                    // Encoding.ASCII, which replaces any character above 127 with '?', so the
                    // content must be RTF that escapes non-ASCII characters.
                    using (MemoryStream memoryStream = new MemoryStream(Encoding.ASCII.GetBytes(unitComment.RtfText.FromBase64String())))
                    {
                        Aspose.Words.Document document = new Aspose.Words.Document(memoryStream, new LoadOptions { LoadFormat = LoadFormat.Rtf });
                        // Inserts the loaded RTF at the builder's cursor, inside the Treść value
                        // cell, keeping the source formatting instead of adopting the report's
                        // styles.
                        builder.InsertDocument(document, ImportFormatMode.KeepSourceFormatting);
                    }

                    builder.EndRow();
                }

                // Closes this unit's table. The empty paragraph written next keeps consecutive
                // unit tables apart, and clearing formatting lets the next table start from
                // defaults.
                builder.EndTable();

                builder.Writeln();
                builder.Font.ClearFormatting();
                builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
            }
        }

        /// <summary>
        /// Tworzy listę osób z liczbą zmian oraz czas trwania konsultacji
        /// </summary>
        /// <param name="builder">Obiekt budujący dokument</param>
        /// <param name="unitAnnotations">Pliki z uzasadnieniami</param>
        private void CreateUserList(DocumentBuilder builder, UnitAnnotations unitAnnotations)
        {
            // userList keeps distinct authors in first-seen order; commentList gathers every
            // comment so each author's total can be counted.
            List<string> userList = new List<string>();
            List<UnitComment> commentList = new List<UnitComment>();

            foreach (UnitAnnotation unitAnnotation in unitAnnotations)
            {
                foreach (UnitComment unitComment in unitAnnotation.Comments)
                {
                    // List.Contains uses string equality, which is case-sensitive, so author names
                    // that differ only in case are listed and counted separately.
                    if (!userList.Contains(unitComment.Author))
                    {
                        userList.Add(unitComment.Author);
                    }

                    commentList.Add(unitComment);
                }
            }

            // Resets the left indent that CreateHeader left on the builder, so this heading starts
            // at the margin.
            builder.ParagraphFormat.LeftIndent = 0.0;
            builder.Bold = true;
            builder.Underline = Underline.Single;

            builder.Writeln("Osoby biorące udział w procesie procedowania dokumentu: ");
            builder.Writeln();
            builder.CurrentParagraph.ParagraphFormat.ClearFormatting();

            // A borderless table is used only to line up author names with their counts.
            builder.StartTable().SetBorders(LineStyle.None, 0.0, Color.Transparent);

            foreach (string user in userList)
            {
                int count = 0;
                builder.Font.ClearFormatting();
                builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
                // Counts that author's comments across all units. Example: an author with two
                // comments in one unit and one in another gets 3.
                count = commentList.Where(x => x.Author == user).Count();

                if (count != 0)
                {
                    Cell cell = builder.InsertCell();
                    cell.CellFormat.TopPadding = 0.0;
                    cell.CellFormat.Borders.LineStyle = LineStyle.None;
                    // The indent applies to the name cell only; the count cell below clears
                    // paragraph formatting so the indent is not inherited.
                    builder.ParagraphFormat.LeftIndent = this.leftIndent;
                    builder.Write(user + ":");
                    cell = builder.InsertCell();
                    cell.CellFormat.TopPadding = 0.0;
                    cell.CellFormat.Borders.LineStyle = LineStyle.None;
                    builder.Font.ClearFormatting();
                    builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
                    // Appends the count with the Polish noun form chosen by CountChanges.
                    builder.Write(this.CountChanges(count));

                    builder.EndRow();
                }
            }

            builder.EndTable();

            builder.Writeln();
            builder.Font.ClearFormatting();
            builder.CurrentParagraph.ParagraphFormat.ClearFormatting();

            // The second heading repeats the bold and underline setup, because the formatting was
            // cleared after the author table.
            builder.ParagraphFormat.LeftIndent = 0.0;
            builder.Bold = true;
            builder.Underline = Underline.Single;

            builder.Writeln("Czas trwania konsultacji: ");
            builder.Writeln();
            builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
            builder.Font.ClearFormatting();

            builder.StartTable().SetBorders(LineStyle.None, 0.0, Color.Transparent);

            Cell cell2 = builder.InsertCell();
            cell2.CellFormat.TopPadding = 0.0;
            cell2.CellFormat.Borders.LineStyle = LineStyle.None;
            builder.ParagraphFormat.LeftIndent = this.leftIndent;
            builder.Write("Data rozpoczęcia konsultacji:");
            cell2 = builder.InsertCell();
            cell2.CellFormat.TopPadding = 0.0;
            cell2.CellFormat.Borders.LineStyle = LineStyle.None;
            builder.Font.ClearFormatting();
            builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
            // Earliest comment date across all units. GetCommentDate calls Min on each unit's
            // comments, and Enumerable.Min throws on an empty sequence, so every unit must have at
            // least one comment.
            builder.Write(this.GetCommentDate(unitAnnotations, true).ToShortDateTimeStringPL());

            builder.EndRow();

            cell2 = builder.InsertCell();
            cell2.CellFormat.TopPadding = 0.0;
            cell2.CellFormat.Borders.LineStyle = LineStyle.None;

            builder.ParagraphFormat.LeftIndent = this.leftIndent;
            builder.Write("Data zakończenia konsultacji:");
            cell2 = builder.InsertCell();
            cell2.CellFormat.TopPadding = 0.0;
            cell2.CellFormat.Borders.LineStyle = LineStyle.None;
            builder.Font.ClearFormatting();
            builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
            // Latest comment date across all units, under the same non-empty rule, using Max.
            builder.Write(this.GetCommentDate(unitAnnotations, false).ToShortDateTimeStringPL());

            builder.EndRow();

            builder.EndTable();

            builder.Writeln();
            builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
            builder.Font.ClearFormatting();
        }

        /// <summary>
        /// Tworzy nagłówek tabeli
        /// </summary>
        /// <param name="builder">Obiekt budujący dokument</param>
        /// <param name="zipxConf">Plik źródłowy</param>
        private void CreateHeader(DocumentBuilder builder, IZipxConfiguration zipxConf)
        {
            // The Title style carries the Calibri Light settings when GetBuilder found that font.
            // Later lines switch back to Normal for the subject.
            builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Title;
            builder.Writeln("Tabela propozycji zmian");
            builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Normal;
            builder.Bold = true;
            builder.Underline = Underline.Single;
            builder.Writeln("Dotyczy: ");
            builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Normal;
            // The indent set here remains on the builder after this method returns; CreateUserList
            // resets it to zero first.
            builder.ParagraphFormat.LeftIndent = this.leftIndent;
            // Clears the bold and underline of the "Dotyczy:" line so the title text is plain.
            builder.Font.ClearFormatting();
            builder.Writeln(zipxConf.Mark.FullTitle.GetFullTitleText());

            builder.Writeln();
        }

        /// <summary>
        /// Ustawia konfigurację dokumentu wynikowego
        /// </summary>
        /// <returns>Zwraca obiekt budujący zawartość</returns>
        private DocumentBuilder GetBuilder()
        {
            // Runs before the document is created.
            ControllerLegislator.GetLicense();
            var builder = new DocumentBuilder(new Aspose.Words.Document());
            // A4 portrait with a 25 mm top margin and 15 mm on the other sides, converted to
            // points as PageSetup expects.
            builder.Document.FirstSection.PageSetup.PaperSize = PaperSize.A4;
            builder.Document.FirstSection.PageSetup.Orientation = Orientation.Portrait;
            builder.Document.FirstSection.PageSetup.TopMargin = ConvertUtil.MillimeterToPoint(25);
            builder.Document.FirstSection.PageSetup.LeftMargin = ConvertUtil.MillimeterToPoint(15);
            builder.Document.FirstSection.PageSetup.BottomMargin = ConvertUtil.MillimeterToPoint(15);
            builder.Document.FirstSection.PageSetup.RightMargin = ConvertUtil.MillimeterToPoint(15);

            // Calibri is applied to the Normal style only if installed; otherwise the style keeps
            // the library's default font and size.
            if (this.FontInstalled("Calibri"))
            {
                builder.Document.Styles[StyleIdentifier.Normal].Font.Name = "Calibri";
                builder.Document.Styles[StyleIdentifier.Normal].Font.Size = 11.0;
            }

            // Same check for the Title style. The font list is loaded on the first check, so this
            // second check reuses the cache.
            if (this.FontInstalled("Calibri Light"))
            {
                builder.Document.Styles[StyleIdentifier.Title].Font.Name = "Calibri Light";
                builder.Document.Styles[StyleIdentifier.Title].Font.Size = 28.0;
                builder.Document.Styles[StyleIdentifier.Title].Font.Spacing = 0.5;
            }

            return builder;
        }

        /// <summary>
        /// Finalizacja obiektu
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns the earliest comment date when min is true and the latest when it is false. It
        /// starts from the opposite extreme so the first unit always replaces it. Example: units
        /// with comments on days 3 and 10, and on day 1, give day 1 for min and day 10 for max.
        /// </summary>
        private DateTime GetCommentDate(UnitAnnotations unitAnnotations, bool min)
        {
            DateTime date = min ? DateTime.MaxValue : DateTime.MinValue;

            // ToList is needed to use List.ForEach. The lambda updates the captured date variable
            // once per unit, from each unit's own minimum or maximum.
            unitAnnotations.
                Select(x => x.Comments).
                ToList().
                ForEach(
                    x =>
                        {
                            if (min)
                            {
                                DateTime minDate = x.Min(y => y.Date);
                                if (minDate < date)
                                {
                                    date = minDate;
                                }
                            }
                            else
                            {
                                DateTime maxDate = x.Max(y => y.Date);
                                if (maxDate > date)
                                {
                                    date = maxDate;
                                }
                            }
                        });

            return date;
        }

        /// <summary>
        /// Builds a count with a Polish noun form: 1 gives "1 zmiana", 2 to 4 give "zmiany" (e.g.
        /// "3 zmiany"), and 0 or anything from 5 up gives "zmian" (e.g. "12 zmian").
        /// </summary>
        private string CountChanges(int num)
        {
            if (num == 1)
            {
                return num.ToString() + " zmiana";
            }
            else if (num > 1 && num < 5)
            {
                return num.ToString() + " zmiany";
            }
            else
            {
                return num.ToString() + " zmian";
            }
        }

        /// <summary>
        /// Metoda sprawdza czy dana czcionka jest zainstalowana w systemie
        /// </summary>
        /// <param name="fontName">Nazwa czcionki</param>
        /// <returns>Zwraca prawda/fałsz czy jest taka czcionka</returns>
        private bool FontInstalled(string fontName)
        {
            // On the first call, reads the family names of all installed fonts into the fonts
            // list. Later calls reuse that list and do not see fonts installed afterwards.
            if (this.fontsCollection == null)
            {
                this.fontsCollection = new InstalledFontCollection();
                System.Drawing.FontFamily[] families = this.fontsCollection.Families;
                this.fonts = new List<string>();
                foreach (System.Drawing.FontFamily f in families)
                {
                    this.fonts.Add(f.Name);
                }
            }

            // Matching ignores case and surrounding spaces on both sides, so " calibri " matches
            // an installed "Calibri".
            return this.fonts.Where(x => x.ToLower().Trim() == fontName.ToLower().Trim()).Count() > 0;
        }
    }
}
