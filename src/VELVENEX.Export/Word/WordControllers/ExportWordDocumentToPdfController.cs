/*
 * Converts a Word document to PDF by automating Word through COM. It first checks the registry for
 * Office, then starts a hidden Word instance, opens the file, exports it, and always quits Word
 * afterwards. Any failure is logged and reported as false rather than thrown.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.IO;

namespace VELVENEX.Export.Word.WordControllers
{
    public class ExportWordDocumentToPdfController : IExportWordDocumentToPdf
    {
        public void Dispose()
        {
        }

        public bool ExportWordDocumentToPdf(string fileName, string pdfFileName)
        {
            bool isWordInstalled = false;
            using (IsWordInstalledController isWordInstalledController = new IsWordInstalledController())
            {
                isWordInstalled = isWordInstalledController.IsWordInstalled();
            }
            // Without the Office registry key, Word is never started and the method returns false.
            if (isWordInstalled)
            {
                try
                {
                    Application wordApplication = null;
                    using (GetWordApplicationController getWordApplicationController = new GetWordApplicationController())
                    {
                        wordApplication = getWordApplicationController.GetWordApplication();
                    }
                    // A null application means creation failed or the version was too old, so
                    // control falls through to return false.
                    if (wordApplication != null)
                    {
                        Document wordDocument = null;
                        try
                        {
                            wordDocument = wordApplication.Documents.Open(fileName, Visible: false);
                            // The arguments do not open the PDF after export, optimise for print
                            // and export the whole document, so the 1 to 1 page range is unused.
                            // They also omit document properties and bookmarks, keep rights
                            // management and structure tags, bitmap missing fonts, and skip PDF/A.
                            wordDocument.ExportAsFixedFormat(pdfFileName,
                                WdExportFormat.wdExportFormatPDF,
                                false,
                                WdExportOptimizeFor.wdExportOptimizeForPrint,
                                WdExportRange.wdExportAllDocument,
                                1,
                                1,
                                WdExportItem.wdExportDocumentContent,
                                false,
                                true,
                                WdExportCreateBookmarks.wdExportCreateNoBookmarks,
                                true,
                                true,
                                false);
                        }
                        finally
                        {
                            // Quitting runs even when Open or the export throws, so no hidden Word
                            // process is left running. If Open failed, wordDocument is still null
                            // and only the application is quit.
                            using (QuitWordApplicationController quitWordApplicationController = new QuitWordApplicationController())
                            {
                                _ = quitWordApplicationController.QuitWordApplication(wordApplication, wordDocument);
                            }
                        }
                        // Success is judged by the PDF path existing once Word has quit, not by a
                        // result from the export call.
                        return File.Exists(pdfFileName);
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions from creation, export or quitting end here, and the method then
                    // returns false.
                    WriteException(exception);
                }
            }
            return false;
        }

        private void WriteException(Exception ex)
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator", "Legislator.log");
            // The log is only appended to if it already exists, and otherwise the exception is
            // dropped. Each entry holds a blank line, a timestamp, the message, the inner
            // exception and the stack trace.
            if (File.Exists(file))
            {
                using (StreamWriter w = File.AppendText(file))
                {
                    w.WriteLine();
                    w.WriteLine($"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToShortTimeString()}");
                    w.WriteLine(ex.Message);
                    w.WriteLine(ex.InnerException);
                    w.WriteLine(ex.StackTrace);
                    w.Close();
                }
            }
        }
    }
}
