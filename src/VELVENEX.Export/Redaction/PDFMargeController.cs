/*
 * Joins several PDF files into conected.pdf in the temp folder with Aspose's PdfFileEditor and
 * returns it. Metadata from the first input is read first and copied onto the result only when
 * concatenation by file names succeeds. If that fails, the inputs are opened as streams and
 * concatenated again, with one more attempt if the output is empty. Errors are logged and
 * rethrown.
 */
using Solmeren.Domain.Services.Loggers;
using VELVENEX.Export.Redaction.PDF;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Aspose.Pdf.Facades;

namespace VELVENEX.Export.Redaction
{
    public class PdfMargeController : IPdfMargeController
    {

        ILoggerService logger = new NLogService();
        public FileInfo  MargeFiles(List<FileInfo> pdfFiles, string tempFolder)
        {
            return new FileInfo(Marge(pdfFiles, tempFolder));
        }
        private string Marge(List<FileInfo> pdfFiles, string tempFolder)
        {
            string pathToConvetedFile = string.Empty;
            try
            {
                logger.Info("rozpoczęto scalanie plików pdf aktu");
                // Fixed name, so each merge overwrites the previous result in that folder.
                pathToConvetedFile = Path.Combine(tempFolder,"conected.pdf");
                var updater = new  DocumentMetadataUpdater();
                    // An empty list makes First throw, which is logged and rethrown below.
                    var metadata = updater.ReadDocumentProperties(pdfFiles.First().FullName);
                string[] filarray = pdfFiles.Select(x => x.FullName).ToArray();
                PdfFileEditor fileEditor = new PdfFileEditor();
                if(fileEditor.Concatenate(filarray, pathToConvetedFile))
                {
                    updater.UpdateMetadata(pathToConvetedFile, metadata);
                    return pathToConvetedFile;
                }
               

                List<Stream> streams = new List<Stream>();
                foreach (FileInfo finfo in pdfFiles)
                {
                    // Inputs missing from disk are skipped silently on the stream path.
                    if (File.Exists(finfo.FullName))
                    {
                        streams.Add(new FileStream(finfo.FullName, FileMode.Open));
                    }
                }
                using (FileStream stream = new FileStream(pathToConvetedFile, FileMode.Create))
                {
                    fileEditor.Concatenate(streams.ToArray(), stream);
                }

                FileInfo resultFileInfo = new FileInfo(pathToConvetedFile);
                if(resultFileInfo.Exists && resultFileInfo.Length == 0)
                {
                    using (FileStream stream = new FileStream(resultFileInfo.FullName, FileMode.OpenOrCreate))
                    {
                        fileEditor.Concatenate(streams.ToArray(), stream);
                    }
                }

                // Streams are closed only on this path, and errors while closing are ignored.
                for (int i = 0; i < streams.Count; i++)
                {
                    if (streams[i].IsNotNull())
                    {
                        try
                        {
                            streams[i].Close();
                        }
                        catch { }

                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("scalanie dokumentów spowodowało wyjątek", ex);
                throw;
            }
            return pathToConvetedFile;
        }
      

      

    }
}
