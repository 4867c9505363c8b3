/*
 * Builds an Excel workbook that lists, for each legislative unit, the comments collected from
 * several annotated packages, and returns the path of the saved .xlsx file.
 * CreateSpreadsheetCommentsTable first stores its arguments in the properties, then merges the
 * annotations of all files by unit id. It then writes one block of rows per unit: the unit text
 * rendered to HTML in the first column, and each comment in the column for its type. A footer
 * follows with the subject title, the distinct authors and the earliest and latest comment dates.
 * GetUnitHtml reads ZipxFile and ZipxConf, so these must be set before any unit is rendered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common.Extensions;
using Solmeren.Zipx;
using VELVENEX.Editor.Process.CommentsMerge.Model;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;

namespace VELVENEX.Editor.Process.CommentsMerge.Services
{
	public class CreateSpreadsheetCommentsTableService : ICreateSpreadsheetCommentsTableService, IDisposable
	{
		public IZipxFileController ZipxFile { get; private set; }

		public IZipxConfiguration ZipxConf { get; private set; }

        public IEnumerable<IZipxCommentsMergeFileInfo> Files { get; private set; }

        /// <summary>
        /// Folder under the system temp path, named after the mark id of the current configuration;
        /// each read rebuilds the path and calls DirectoryCreate on it, so it depends on ZipxConf
        /// being set.
        /// </summary>
        private string ZipxTemporaryDirectory
        {
            get
            {
                var path = System.IO.Path.Combine(
                    System.IO.Path.GetTempPath(),
                    @"Legislator\" + ZipxConf.Mark.Id);

                path.DirectoryCreate();

                return path;
            }
        }

        /// <summary>
        /// Both license calls run before any workbook or Word document is built, so each instance
        /// is licensed before it is first used.
        /// </summary>
        public CreateSpreadsheetCommentsTableService()
        {
            VELVENEX.Export.Controller.SetCellsLicense();
            VELVENEX.Export.ControllerLegislator.GetLicense();
        }

		public string CreateSpreadsheetCommentsTable(IEnumerable<IZipxCommentsMergeFileInfo> files, IZipxFileController zipx, IZipxConfiguration zipxConf)
		{
            // These assignments must come first: GetUnitHtml and ZipxTemporaryDirectory read
            // ZipxFile and ZipxConf, and the output file name comes from ZipxConf.
            ZipxFile = zipx;
            ZipxConf = zipxConf;
            Files = files;

            // A null or empty file list skips everything and falls through to return null.
            if (Files.IsNotNull() && Files.Count() > 0)
            {
                var unitAnnotations = new UnitAnnotations();

                foreach (var file in Files)
                {
                    if (file.ZipxConf.UnitAnnotations.IsNotNull() && file.ZipxConf.UnitAnnotations.Count > 0)
                    {
                        foreach (var unitAnnotation in file.ZipxConf.UnitAnnotations)
                        {
                            // Annotations are merged by UnitId. The first file that has a unit
                            // adds a clone of it. Later files with the same id only append their
                            // comments to that stored unit, so its other data comes from the first
                            // file.
                            var unit = unitAnnotations.Where(x => x.UnitId == unitAnnotation.UnitId).FirstOrDefault();

                            if (unit.IsNull())
                            {
                                unit = ZipxXmlBaseExtensions.Clone(unitAnnotation);
                                unitAnnotations.Add(unit);
                            }
                            else
                            {
                                unit.Comments.AddRange(unitAnnotation.Comments);
                            }
                        }
                    }
                }

                // When no file has any unit annotation, no workbook is made and the method returns
                // null.
                if (unitAnnotations.Count > 0)
                {
                    #region Инициализация Xlsx файла

                    var workbook = new Aspose.Cells.Workbook();
                    // Guard so that index 0 below always exists, even if a new workbook came with
                    // no sheets.
                    if (workbook.Worksheets.Count == 0)
                    {
                        workbook.Worksheets.Add();
                    }
                    var sheet = workbook.Worksheets[0];
                    sheet.Name = "Tabela propozycji zmian";

                    sheet.Cells.SetColumnWidth(0, 50);
                    sheet.Cells.SetColumnWidth(1, 50);
                    sheet.Cells.SetColumnWidth(2, 50);
                    sheet.Cells.SetColumnWidth(3, 50);
                    sheet.Cells.SetColumnWidth(4, 50);
                    sheet.Cells.SetColumnWidth(5, 50);

                    var headerStyle = workbook.CreateBuiltinStyle(Aspose.Cells.BuiltinStyleType.Header3);

                    // Row 0 is the header. Columns 1 to 4 match the comment types handled in the
                    // switch below, and column 5 collects descriptions.
                    sheet.Cells[0, 0].SetStyle(headerStyle);
                    sheet.Cells[0, 0].HtmlString = "<b>Treść jednostki</b>";

                    sheet.Cells[0, 1].SetStyle(headerStyle);
                    sheet.Cells[0, 1].HtmlString = "<b>Propozycja nowego brzmienia</b>";

                    sheet.Cells[0, 2].SetStyle(headerStyle);
                    sheet.Cells[0, 2].HtmlString = "<b>Propozycja uchylenia</b>";

                    sheet.Cells[0, 3].SetStyle(headerStyle);
                    sheet.Cells[0, 3].HtmlString = "<b>Propozycja dodania</b>";

                    sheet.Cells[0, 4].SetStyle(headerStyle);
                    sheet.Cells[0, 4].HtmlString = "<b>Komentarz</b>";

                    sheet.Cells[0, 5].SetStyle(headerStyle);
                    sheet.Cells[0, 5].HtmlString = "<b>Uzasadnienie</b>";
                    #endregion

                    // The row index only grows. Each unit starts on the row after the last row
                    // used by the previous unit.
                    var row = 1;

                    foreach (var unit in unitAnnotations)
                    {
                        // A null or empty result (unit without XML) leaves the unit cell blank,
                        // but the unit's comments are still written.
                        var html = GetUnitHtml(unit);
                        if (html.IsNotNullOrEmpty())
                        {
                            var unitStyle = workbook.CreateBuiltinStyle(Aspose.Cells.BuiltinStyleType.Note);
                            unitStyle.IsTextWrapped = true;
                            sheet.Cells[row, 0].SetStyle(unitStyle);
                            sheet.Cells[row, 0].HtmlString = html;
                        }

                        if (unit.Comments.IsNotNull() && unit.Comments.Count > 0)
                        {
                            foreach (var comment in unit.Comments)
                            {
                                // InsertCommentHtml returns the row it actually wrote to, and that
                                // becomes the current row. Example: a unit at row 1 with two
                                // NewContentProposion comments puts the first at (1,1) and the
                                // second at (2,1), since (1,1) is taken. A following Default
                                // comment then goes to (2,4). A type not listed here writes
                                // nothing and keeps the row.
                                switch (comment.Type)
                                {
                                    //Inna
                                    case CommentType.Default:
                                        row = InsertCommentHtml(sheet, row, 4, comment, workbook.CreateBuiltinStyle(Aspose.Cells.BuiltinStyleType.Neutral));
                                        break;
                                    //Dodania
                                    case CommentType.AppendProposion:
                                        row = InsertCommentHtml(sheet, row, 3, comment, workbook.CreateBuiltinStyle(Aspose.Cells.BuiltinStyleType.TwentyPercentAccent6));
                                        break;
                                    //Uchylenie
                                    case CommentType.RepealProposion:
                                        row = InsertCommentHtml(sheet, row, 2, comment, workbook.CreateBuiltinStyle(Aspose.Cells.BuiltinStyleType.WarningText));
                                        break;
                                    //Zmiany
                                    case CommentType.NewContentProposion:
                                        row = InsertCommentHtml(sheet, row, 1, comment, workbook.CreateBuiltinStyle(Aspose.Cells.BuiltinStyleType.TwentyPercentAccent4));
                                        break;
                                }

                                // The description is appended to column 5 of whatever row the
                                // comment landed on, so several descriptions can pile up in one
                                // cell, each followed by its author and date.
                                if (comment.Description.IsNotNullOrEmpty())
                                {
                                    var descriptionStyle = sheet.Cells[row, 5].GetStyle();
                                    descriptionStyle.IsTextWrapped = true;
                                    sheet.Cells[row, 5].SetStyle(descriptionStyle);
                                    sheet.Cells[row, 5].HtmlString += "<br><i>" + comment.Description + "</i><br>Autor: " + comment.Author + " " + comment.Date.GetDateName("z dnia");
                                }
                            }
                        }
                        // Only the current row, the last one used by this unit, is auto-fitted
                        // over columns 0 to 5. The increment then opens a fresh row for the next
                        // unit.
                        sheet.AutoFitRow(row, 0, 5);
                        row += 1;
                    }

                    #region Дотичет
                    // Footer block below the table: the subject title from the passed
                    // configuration, the list of authors, then the start and end dates of the
                    // consultation.
                    sheet.Cells[row, 0].Value = "Dotyczy: ";
                    var style = sheet.Cells[row, 0].GetStyle();
                    style.Font.IsBold = true;
                    sheet.Cells[row, 0].SetStyle(style);
                    sheet.Cells[row, 1].Value = zipxConf.Mark.FullTitle.GetFullTitleText();
                    row += 1;
                    sheet.Cells[row, 0].Value = "Osoby biorące udział w procesie procedowania dokumentu: ";
                    style = sheet.Cells[row, 0].GetStyle();
                    style.Font.IsBold = true;
                    sheet.Cells[row, 0].SetStyle(style);
                    row += 1;
                    // One row per distinct author. The lambda advances the shared row counter.
                    GetUsers(unitAnnotations).ForEach(x => { sheet.Cells[row, 0].Value = " " + x; row += 1; });

                    sheet.Cells[row, 0].Value = "Czas trwania konsultacji: ";
                    style = sheet.Cells[row, 0].GetStyle();
                    style.Font.IsBold = true;
                    sheet.Cells[row, 0].SetStyle(style);
                    row += 1;
                    sheet.Cells[row, 0].Value = "Data rozpoczęcia konsultacji:";
                    // If no unit has a comment, these dates are DateTime.MaxValue and
                    // DateTime.MinValue.
                    sheet.Cells[row, 1].Value = GetCommentDate(unitAnnotations, true).ToShortDateTimeStringPL();
                    row += 1;
                    sheet.Cells[row, 0].Value = "Data zakończenia konsultacji:";
                    sheet.Cells[row, 1].Value = GetCommentDate(unitAnnotations, false).ToShortDateTimeStringPL();
                    row += 1;
                    #endregion

                    // The file is saved directly in the shared temp folder, not in the per-mark
                    // subfolder, under the package's predefined name. A second run for the same
                    // mark overwrites it.
                    var tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), @"Legislator\" + ZipxConf.Mark.GetPredefinedZipxFileName(false) + ".xlsx");
                    workbook.Save(tempFilePath);
                    return tempFilePath;
                }
            }
            return null;
        }

        /// <summary>
        /// Renders one unit's XML into an empty Word document through the builder and returns it as
        /// UTF-8 HTML. The builder gets the full document XML from ZipxFile and the temp folder for
        /// its working files. Returns null if the unit, its UnitXml or the Xml value is missing.
        /// </summary>
        private string GetUnitHtml(UnitAnnotation unit)
        {
            if (unit.IsNotNull() && unit.UnitXml.IsNotNull() && unit.UnitXml.Xml.IsNotNull())
            {
                var element = ZipxFile.GetXml();
                using (var build = new Aspose.Words.LegalActBuilder(ZipxConf, new Aspose.Words.Document(), element, ZipxTemporaryDirectory, false))
                {
                    // RepairXmlValue runs before Xml is read, so the builder gets the adjusted
                    // value.
                    unit.UnitXml.RepairXmlValue();
                    var xml = unit.UnitXml.Xml;
                    // If no element can be created for this XML, the empty document is still saved
                    // and returned as HTML.
                    var docElement = build.Activator.CreateDocumentElement(xml);
                    if (docElement.IsNotNull())
                    {
                        docElement.Execute();
                        build.Writeln();
                    }
                    using(var memory = new System.IO.MemoryStream())
                    {
                        build.Document.Save(memory, new Aspose.Words.Saving.HtmlSaveOptions(Aspose.Words.SaveFormat.Html) { Encoding = System.Text.Encoding.UTF8 });
                        return System.Text.Encoding.UTF8.GetString(memory.ToArray());
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the first empty cell in column colIndex, starting at rowIndex and moving down one
        /// row per recursion, and writes the comment there. The return value is that row, which the
        /// caller then uses as its current row.
        /// </summary>
        private int InsertCommentHtml(Aspose.Cells.Worksheet sheet, int rowIndex, int colIndex, UnitComment comment, Aspose.Cells.Style style)
        {
            // The caller passes a new style per comment, so setting wrap here changes no shared
            // style.
            style.IsTextWrapped = true;

            if(sheet.Cells[rowIndex, colIndex].StringValue.IsNotNullOrEmpty())
            {
                return InsertCommentHtml(sheet, rowIndex + 1, colIndex, comment, style);
            }

            sheet.Cells[rowIndex, colIndex].SetStyle(style);
            // If GetCommentHtml returns null, C# string concatenation treats it as empty, and the
            // cell holds only the author and date line.
            sheet.Cells[rowIndex, colIndex].HtmlString = GetCommentHtml(comment.RtfText.FromBase64String()) + "<br>Autor: " + comment.Author + " " + comment.Date.GetDateName("z dnia");

            return rowIndex;
        }

        /// <summary>
        /// Loads the text as an RTF document and saves it as UTF-8 HTML. Returns null for null or
        /// empty input. The caller decodes the text from Base64 first.
        /// </summary>
        string GetCommentHtml(string rtfText)
        {
            string html;

            if (rtfText.IsNotNullOrEmpty())
            {
                Aspose.Words.Document doc = null;
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(rtfText.ToByteArray()))
                {
                    doc = new Aspose.Words.Document(
                        stream,
                        new Aspose.Words.Loading.LoadOptions()
                        {
                            LoadFormat = Aspose.Words.LoadFormat.Rtf
                        });
                }

                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    doc.Save(stream, new Aspose.Words.Saving.HtmlSaveOptions(Aspose.Words.SaveFormat.Html) { Encoding = System.Text.Encoding.UTF8 });
                    html = System.Text.Encoding.UTF8.GetString(stream.ToArray());
                }
            }
            else
            {
                return null;
            }
            return html;
        }

        /// <summary>
        /// Scans every unit's comments for the earliest date when min is true, or the latest when
        /// false. The seed is the opposite extreme, so any real date replaces it. Units with no
        /// comments are skipped. Example: dates {3 May, 1 May} and {7 May} give 1 May for min and 7
        /// May for max.
        /// </summary>
        private DateTime GetCommentDate(UnitAnnotations unitAnnotations, bool min)
        {
            var minDate = min ? DateTime.MaxValue : DateTime.MinValue;

            unitAnnotations.Select(x => x.Comments).ToList().ForEach(
                x =>
                {
                    if (x.IsNull() || x.Count == 0)
                    {
                        return;
                    }

                    if (min)
                    {
                        var xMinDate = x.Select(y => y.Date).Min();
                        if (xMinDate < minDate)
                        {
                            minDate = xMinDate;
                        }
                    }
                    else
                    {
                        var xMaxDate = x.Select(y => y.Date).Max();
                        if (xMaxDate > minDate)
                        {
                            minDate = xMaxDate;
                        }
                    }
                });

            return minDate;
        }

        /// <summary>
        /// Collects comment authors in the order they first appear across units, with no
        /// duplicates. Contains uses the default string comparison, so names that differ only in
        /// case are listed separately.
        /// </summary>
        private List<string> GetUsers(UnitAnnotations unitAnnotations)
        {
            List<string> list = new List<string>();

            foreach (var unit in unitAnnotations)
            {
                foreach (var comment in unit.Comments)
                {
                    if (!list.Contains(comment.Author))
                    {
                        list.Add(comment.Author);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The class owns no disposable fields, so this has nothing to release.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
