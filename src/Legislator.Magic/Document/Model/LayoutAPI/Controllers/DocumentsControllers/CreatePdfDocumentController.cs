using Legislator.Extensions;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers;
using Legislator.Zipx.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;


namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    /// <summary>
    /// Klasa umożliwia utworzenie pliku PDF.
    /// </summary>
    public class CreatePdfDocumentController : IDisposable
    {
        //ścieżka dostępu edytowanego wcześniej Wordowskiego dokumentu
        private Word.Document Document;
        //Ścieżka dostępu, gdzie zainstalowany jest Legislator
        private string LegislatorPath { get; set; }

        public void Dispose()
        {
        }

        //Akcja utworzenia pliku PDF
        /// <summary>
        /// Funkcja umożliwia zapisanie pliku pdf. Dokument Word musi zostać wcześniej zapisany.
        /// Jeżeli pliku pdf nie można utworzyć, wyświetli się okno interfejsu podający informacje o niemożliwości utworzenia pliku pdf.
        /// </summary>
        /// <param name="tempDir">Ścieżka dostępu do tymczasowego katalogu dokumentu.</param>
        /// <param name="document">Edytowany dokument programu Word.</param>
        /// <param name="zipxFilePath">Ścieżka dostępu </param>
        /// <param name="legislatorPath">Ścieżka dostępu, w ktorej zainstalowany jest Legislator.</param>
        /// <param name="addMetric">Flaga, czy dodać stopki z podpisującymi (program VELVENEX.ZipxSigner.UI.exe, który zapisuje PDF w ZIPX); bez niej PDF trafia do ZIPX bez stopek.</param>
        /// <param name="askForBlockingDocument">Pytanie o zablokowanie dokumentu zadaje dodatek; tu parametr nic nie zmienia.</param>
        public string CreatePdfDocumentAndSaveInZipx(string tempDir, Word.Document document, string zipxFilePath, string legislatorPath, bool addMetric = false, bool askForBlockingDocument = true)
        {
            // Stored in fields because the helper methods below read Document and LegislatorPath
            // instead of taking them as parameters.
            Document = document;
            LegislatorPath = legislatorPath;
            // The PDF is named after the Word file and placed in the temp folder; the same path is
            // returned and, with attachments, it is the merge target.
            string legacyPdfFilePath = Path.Combine(tempDir, Document.FullName.FileGetShortName() + ".pdf");

            // When attachments exist this produces several part files that are merged into this
            // path, so the file may be missing if the merge tool fails; the check below covers
            // that.
            ExportWordDocumentToPdf(legacyPdfFilePath);

            // Without addMetric the plain PDF goes into the Zipx as "akt.pdf" without running the
            // signer tool.
            if (legacyPdfFilePath.FileExists())
                if (addMetric)
                    AppendFootersToPdfUsingVelvenexZipxSignerApplication(zipxFilePath, legacyPdfFilePath, addMetric);
                else
                    using (ZipxFileOpenController zipxFileOpenController = new ZipxFileOpenController())
                        zipxFileOpenController.Execute(zipxFilePath).AppendFile("akt.pdf", File.ReadAllBytes(legacyPdfFilePath), string.Empty);

            return legacyPdfFilePath;
        }

        /// <summary>
        /// Funkcja eksportuje dokument w formacie Word do pliku PDF.
        /// </summary>
        /// <param name="pdfFilePath">Ścieżka dostępu, gdzie należy zapisać plik PDF.</param>
        private void ExportWordDocumentToPdf(string pdfFilePath)
        {
            // The final PDF path is kept as the first entry; the merge tool receives this whole
            // list, parts included.
            List<string> pdfFiles = new List<string> { pdfFilePath };

            //pobranie zalaczników
            if (HasDocumentAttachments(out IEnumerable<Word.Bookmark> bookmarks))
            {
                // Part files are numbered from 1 and shared between text segments and attachments,
                // so their order matches the document order.
                int fileNumber = 1;
                // Offset in the document where the next text segment starts; it moves past each
                // attachment bookmark.
                int rangeStart = 0;

                String zipxFilePath = string.Empty;
                String dir = pdfFilePath.GetDirectory();

                using (GetLegislatorInfoController legislatorController = new GetLegislatorInfoController())
                {
                    // Attachments are extracted from the Zipx recorded in the document's info; if
                    // there is none, zipxFilePath stays empty.
                    XmlInfoFiles.LegislatorInfo xmlInfoFiles = legislatorController.Execute(Document);
                    if (xmlInfoFiles.IsNotNull())
                        zipxFilePath = xmlInfoFiles.ZipxFilePath;
                }


                // Bookmarks come sorted by start position, so the text segments and attachments
                // are produced in reading order.
                foreach (Word.Bookmark bookmark in bookmarks)
                {
                    //utworzenie pliku pdf z dokumentu Word dla obszaru od rozpoczęcia dokumentu lub od poprzedniego załacznika
                    //do początku załącznika/uzasadnienia/oświadczenia
                    var path = bookmark.Name.Replace("_", ".");

                    // The text before each bookmark is exported first, whatever kind of attachment
                    // follows, so the order of pages is kept.
                    rangeStart = CreatePdfWithContentOccurringBeforeAttachment(pdfFiles, ref fileNumber, rangeStart, dir, bookmark);

                    // Bookmarks with any other extension only split the text; nothing is inserted
                    // for them.
                    if (path.ToLower().EndsWith(".docx") || path.ToLower().EndsWith(".doc") || path.ToLower().EndsWith(".dot") || path.ToLower().EndsWith(".docm") || path.ToLower().EndsWith(".dotm") || path.ToLower().EndsWith(".dotx"))
                        CreatePdfFromIslandAttachment(pdfFiles, ref fileNumber, zipxFilePath, dir, path);
                    else if (path.ToLower().EndsWith(".lws"))
                        AppendSpreadsheetAttachment(dir, zipxFilePath, pdfFiles, ref fileNumber, path);
                    else if (path.ToLower().EndsWith(".pdf"))
                        AppendPdfAttachment(dir, zipxFilePath, pdfFiles, ref fileNumber, path);
                }
                

                
                //utworzenie pliku pdf z dokumentu Word dla obszaru od rozpoczęcia dokumentu lub od poprzedniego załacznika
                //do końca dokumentu
                CreatePdfFromRestOfDocument(pdfFiles, fileNumber, rangeStart, dir);

                //zapisanie wszytskich plików pdf w jeden
                string legislatorPath=null;
                // The install folder is looked up again here instead of using the LegislatorPath
                // field.
                using (GetLegislatorDirectoryController legislatorDirectoryController=new GetLegislatorDirectoryController())
                {
                    legislatorPath = legislatorDirectoryController.Execute();
                }

                // The merge runs synchronously; the external tool waits until the parts are
                // joined.
                using (MergePdfFilesToOneController mergePdfFilesToOne = new MergePdfFilesToOneController())
                    mergePdfFilesToOne.Execute(legislatorPath, pdfFiles);

                //ustawienie kursora na początek dokumentu
                Document.Range(0, 0).Select();
            }
            else
            {
                //zapisanie do pliku pdf bez zalaczników
                Document.ExportAsFixedFormat(pdfFilePath, Word.WdExportFormat.wdExportFormatPDF);
            }
        }

        
        /// <summary>
        /// Funkcja umozliwia pobranie fragmentu dokumentu do pliku pdf od poczatku wczesniej dodanego zalacznika lub od poczatku dokumentu
        /// do ostatniej wstawionej tabelki wskazujacej poczatek zalacznika
        /// </summary>
        /// <param name="pdfFiles"></param>
        /// <param name="fileNumber"></param>
        /// <param name="rangeStart"></param>
        /// <param name="dir"></param>
        /// <param name="bookmark"></param>
        /// <returns></returns>
        private int CreatePdfWithContentOccurringBeforeAttachment(List<string> pdfFiles, ref int fileNumber, int rangeStart, string dir, Word.Bookmark bookmark)
        {
            // Leading whitespace is skipped, so a segment with only blank characters is not
            // exported as an empty page.
            rangeStart = GetNotEmptyRangeStart(rangeStart);

            // The segment ends one character before the bookmark, so the anchor of the bookmark
            // itself is left out.
            int rangeEnd = bookmark.Range.Start - 1;
            if (rangeEnd > rangeStart)
            {
                Word.Range range = Document.Range(rangeStart, rangeEnd);

                if (range.IsNotNullOrMissing())
                {
                    string rangeText = range.Text;
                    bool contentIsAvailable = (range.InlineShapes.IsNotNullOrMissing() && range.InlineShapes.Count > 0) ||
                                              (range.ShapeRange.IsNotNullOrMissing() && range.ShapeRange.Count > 0);

                    // Export only if the segment has visible text or contains inline or floating
                    // shapes; whitespace alone gives no PDF.
                    if ((rangeText.IsNotNullOrEmpty() && rangeText.Trim().IsNotNullOrEmpty()) || contentIsAvailable)
                    {
                        // Export uses wdExportSelection, so the range has to be selected first.
                        range.Select();

                        String subFilePath = Path.Combine(dir, "part" + fileNumber + ".pdf");

                        Document.ExportAsFixedFormat(subFilePath, Word.WdExportFormat.wdExportFormatPDF, Range: Word.WdExportRange.wdExportSelection);
                        pdfFiles.Add(subFilePath);
                        // The number goes up only when a file was written, so part numbers have no
                        // gaps.
                        fileNumber++;
                    }
                }
            }
            // The next segment starts after the bookmark even when nothing was exported before it.
            rangeStart = bookmark.Range.End + 1;

            rangeStart = MoveRangeStartAfterPageBreak(rangeStart);
            return rangeStart;
        }

        /// <summary>
        /// Funkcja umożliwia sprawdzenie, czy nie użyto znaków spoza standardowej tabulacji, spacji lub znaków nowej linii
        /// </summary>
        /// <param name="rangeStart"></param>
        /// <returns></returns>
        private int GetNotEmptyRangeStart(int rangeStart)
        {
            // Recursion stops at the document end or at the first character that is not
            // whitespace; each whitespace character adds one call.
            if (rangeStart < Document.Content.End)
            {
                int end = rangeStart + 1;
                Word.Range range = Document.Range(rangeStart, end);
                // A one-character range whose trimmed text is empty counts as whitespace, for
                // example a paragraph mark or a tab.
                if (range.IsNotNullOrMissing() && range.Text.IsNotNull() && range.Text.Trim().IsNullOrEmpty())
                {
                    rangeStart = GetNotEmptyRangeStart(rangeStart + 1);
                }
            }
            return rangeStart;
        }


        /// <summary>
        /// Funkcja umożliwia sprawdzenie, czy na samym poczatku zakresu znajduje sie znak \f – podział stron
        /// </summary>
        /// <param name="rangeStart"></param>
        /// <returns></returns>
        private int MoveRangeStartAfterPageBreak(int rangeStart)
        {
            // At the document end there is no paragraph to read.
            if (rangeStart != Document.Content.End)
            {
                // A page break at the start of a segment would make it begin with an empty page,
                // so one character is skipped.
                if (Document.Range(rangeStart).Paragraphs.First.Range.Text.StartsWith("\f"))
                    rangeStart++;
            }

            return rangeStart;
        }

        /// <summary>
        /// Funkcja umożliwia utworzenie pliku Pdf wystawanego z zalacznika – dokumentu
        /// </summary>
        /// <param name="pdfFiles"></param>
        /// <param name="fileNumber"></param>
        /// <param name="zipxFilePath"></param>
        /// <param name="dir"></param>
        /// <param name="internalPath"></param>
        private void CreatePdfFromIslandAttachment(List<string> pdfFiles, ref int fileNumber, string zipxFilePath, string dir, string internalPath)
        {
            var tagFileExtension = Path.GetExtension(internalPath);
            // The extracted file keeps its own extension so Word opens it in the right format; the
            // PDF uses the same part number.
            String subFilePath = Path.Combine(dir, "part" + fileNumber + tagFileExtension);
            String subFilePathdDocument = Path.Combine(dir, "part" + fileNumber + ".pdf");

            using (ZipxFileOpenController zipxFileOpenController = new ZipxFileOpenController())
            {
                zipxFileOpenController.Execute(zipxFilePath).ExtractFileTo(internalPath, subFilePath);

                // Opened hidden in the same Word instance and closed without saving once exported.
                Word.Document docTag = Document.Application.Application.Documents.Open(subFilePath, Visible: false);
                docTag.ExportAsFixedFormat(subFilePathdDocument, Word.WdExportFormat.wdExportFormatPDF);
                docTag.Close(false);

                pdfFiles.Add(subFilePathdDocument);

                fileNumber++;
            }
        }

        /// <summary>
        /// Funkcja umożliwia utworzenie pliku Pdf wystawnionego z zalacznika – arkusza kalkulacyjnego
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="pdfFiles"></param>
        /// <param name="fileNumber"></param>
        /// <param name="zipxFilePath"></param>
        private void AppendSpreadsheetAttachment(string dir, string zipxFilePath, List<string> pdfFiles, ref int fileNumber, string internalPath)
        {
            // The attachment is always saved with an .xlsx extension, whatever the ".lws" entry
            // holds.
            var xlsFilePath = Path.Combine(dir, "part" + fileNumber + ".xlsx");
            var pdfFilePath = Path.Combine(dir, "part" + fileNumber + ".pdf");

            using (ZipxFileOpenController zipxFileOpenController = new ZipxFileOpenController())
            {
                using (Legislator.Zipx.Package.IZipxFile zipxFile = zipxFileOpenController.Execute(zipxFilePath))
                    zipxFile.ExtractFileTo(internalPath, xlsFilePath);

                // Excel is started by its COM class id; a new instance is made for each
                // spreadsheet attachment.
                Type appType = Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));
                Excel.Application excelApp = (Excel.Application)Activator.CreateInstance(appType);

                try
                {
                    Excel._Workbook workBook = (Excel._Workbook)excelApp.Workbooks.Open(xlsFilePath, Type.Missing, Type.Missing, Type.Missing,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                    workBook.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, pdfFilePath, OpenAfterPublish: false);
                    workBook.Close(false, Type.Missing, Type.Missing);
                }
                finally
                {
                    // Quit runs even when opening or exporting fails, so no hidden Excel stays
                    // running.
                    excelApp.Quit();
                }
                // The header is added after Excel has written the PDF, because the signer tool
                // changes that file.
                AppendBinaryAttachmentHeader(zipxFilePath, pdfFilePath, internalPath);
                pdfFiles.Add(pdfFilePath);

                fileNumber++;
            }
        }


        private void AppendPdfAttachment(string dir, string zipxFilePath, List<string> pdfFiles, ref int fileNumber, string internalPath)
        {
            var pdfFilePath = Path.Combine(dir, "part" + fileNumber + ".pdf");

            using (ZipxFileOpenController zipxFileOpenController = new ZipxFileOpenController())
            {
                // The archive is disposed before the signer tool opens the Zipx for the header.
                using (Legislator.Zipx.Package.IZipxFile zipxFile = zipxFileOpenController.Execute(zipxFilePath))
                    zipxFile.ExtractFileTo(internalPath, pdfFilePath);
                AppendBinaryAttachmentHeader(zipxFilePath, pdfFilePath, internalPath);
                pdfFiles.Add(pdfFilePath);

                fileNumber++;
            }

        }
        /// <summary>
        /// Funkcja umożliwia pobranie fragmentu dokumentu do pliku pdf
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="pdfFiles"></param>
        /// <param name="fileNumber"></param>
        /// <param name="rangeStart"></param>
        /// <returns></returns>
        private int CreatePdfFromRestOfDocument(List<string> pdfFiles, int fileNumber, int rangeStart, string dir)
        {
            // The index is passed by value here, since no more parts follow the rest of the
            // document.
            rangeStart = GetNotEmptyRangeStart(rangeStart);

            // Nothing is left after the last attachment when only whitespace follows it.
            if (rangeStart < Document.Content.End)
            {
                rangeStart = MoveRangeStartAfterPageBreak(rangeStart);
                Word.Range range = Document.Range(rangeStart, Document.Content.End);

                if (range.IsNotNullOrMissing())
                {
                    string rangeText = range.Text;
                    bool contentIsAvailable = (range.InlineShapes.IsNotNullOrMissing() && range.InlineShapes.Count > 0) ||
                                              (range.ShapeRange.IsNotNullOrMissing() && range.ShapeRange.Count > 0);

                    if ((rangeText.IsNotNullOrEmpty() && rangeText.Trim().IsNotNullOrEmpty()) || contentIsAvailable)
                    {
                        range.Select();

                        String subFilePath = Path.Combine(dir, "part" + fileNumber + ".pdf");
                        Document.ExportAsFixedFormat(subFilePath, Word.WdExportFormat.wdExportFormatPDF, Range: Word.WdExportRange.wdExportSelection);
                        pdfFiles.Add(subFilePath);
                    }
                }
            }
            return rangeStart;
        }

        /// <summary>
        /// Funkcja umożliwia pobranie informacji o załącznikach w dokumencie Word
        /// </summary>
        /// <param name="bookmarks">Kolekcja zakładek oznaczających w dokumencie załączniki, uzasadnienia, oświadczenia.</param>
        /// <returns>Prawda, jeżeli dokument zawiera załączniki.</returns>
        private bool HasDocumentAttachments(out IEnumerable<Word.Bookmark> bookmarks)
        {
            // A case-insensitive substring match, so any bookmark name containing "zalacznik",
            // "uzasadnienie" or "osr" counts as an attachment.
            bookmarks = Document.Bookmarks.Cast<Word.Bookmark>().Where(x => x.Name.IsNotNullOrEmpty() && 
            (x.Name.ToLower().Contains("zalacznik") ||
            x.Name.ToLower().Contains("uzasadnienie")||
            x.Name.ToLower().Contains("osr")
            )).OrderBy(x => x.Start);
            // The query is lazy: Count runs it here and the caller's foreach runs it again on the
            // live Bookmarks collection.
            return bookmarks.Count() > 0;
        }

        /// <summary>
        /// Funkcja umożliwia pobranie wewnętrznej informacji o załączniku z archiwum Zipx.
        /// </summary>
        /// <param name="internalPath">Ścieżka </param>
        /// <returns></returns>
        private Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelation GetInternalRelation(string internalPath)
        {
            string zipxFilePath = null;
            using (GetLegislatorInfoController legislatorController = new GetLegislatorInfoController())
            {
                XmlInfoFiles.LegislatorInfo xmlInfoFiles = legislatorController.Execute(Document);
                if (xmlInfoFiles.IsNotNull())
                    zipxFilePath = xmlInfoFiles.ZipxFilePath;
            }

            // Without an existing Zipx there is no relation, and the caller skips the header.
            if (zipxFilePath.FileExists())
                using (ZipxFileOpenController zipxFileOpenController = new ZipxFileOpenController())
                using (Legislator.Zipx.Package.IZipxFile zipxFile = zipxFileOpenController.Execute(zipxFilePath))
                    return new Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelations(zipxFile.GetFile(Zipx.Package.ZipxFiles.INTERNAL).ToXElement()).Where(x => x.FileName == internalPath).FirstOrDefault();

            return null;
        }

        /// <summary>
        /// Funkcja umożliwia dodanie do Pdf'a informację o załączniku.
        /// </summary>
        /// <param name="zipxFilePath">Ścieżka dostępu do zipx'a</param>
        /// <param name="pdfFilePath">Ścieżka dostępu do pliku PDF.</param>
        /// <param name="internalPath">Wewnętrzna informacja</param>
        private void AppendBinaryAttachmentHeader(string zipxFilePath, string pdfFilePath, string internalPath)
        {
            Solmeren.Zipx.Package.Properties.RelationsElements.InternalRelation internalRelation = GetInternalRelation(internalPath);

            // A header is drawn only when the relation asks for one.
            if (internalRelation.IsNotNull() && internalRelation.DrawBinaryHeader)
            {
                string path = System.IO.Path.Combine(LegislatorPath, "VELVENEX.ZipxSigner.UI.exe");

                if (path.FileExists())
                {
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo = new System.Diagnostics.ProcessStartInfo()
                    {
                        FileName = path,
                        Arguments = "-ah \"" + pdfFilePath + "\" \"" + internalRelation.Id + "\" \"" + zipxFilePath + "\""
                    };
                    process.Start();
                    // The call blocks until the signer tool exits; its exit code is not checked.
                    process.WaitForExit();
                }
                else
                {
                    // A missing tool is an error here, while a missing relation just means no
                    // header.
                    throw new FileNotFoundException("Nie odnaleziono programu VELVENEX.ZipxSigner.UI.exe", path);
                }
            }
        }

        /// <summary>
        /// Procedura umożliwia dodanie stóp do utworzonego pliku PDF. Stopa informuje o tym, jakim podmiotem został podpisany dokument.
        /// </summary>
        /// <param name="zipxFilePath">Ścieżka dostępu do pliku Zipx.</param>
        /// <param name="pdfFilePath">Ścieżka dostępu do pliku PDF.</param>
        /// <param name="saveToZipx">Flaga, czy wynik przetwarzania ma być zapisany w Zipxie.</param>
        private void AppendFootersToPdfUsingVelvenexZipxSignerApplication(string zipxFilePath, string pdfFilePath, bool saveToZipx)
        {
            string path = System.IO.Path.Combine(LegislatorPath, "VELVENEX.ZipxSigner.UI.exe");

            if (path.FileExists())
            {
                System.Diagnostics.Process processSign = new System.Diagnostics.Process();
                processSign.StartInfo = new System.Diagnostics.ProcessStartInfo()
                {
                    FileName = path,
                    Arguments = "-pdffooter" + " \"" + zipxFilePath + "\" " + "\"" + pdfFilePath + "\" " + "\"" + saveToZipx.ToString() + "\""
                };
                processSign.Start();
                processSign.WaitForExit();
            }
            else
            {
                throw new FileNotFoundException("Nie odnaleziono programu VELVENEX.ZipxSigner.UI.exe", path);
            }
        }
    }
}
