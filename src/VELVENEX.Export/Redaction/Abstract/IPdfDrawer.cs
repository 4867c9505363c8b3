/*
 * Defines a PDF drawer contract that stamps a header and page numbers onto a file, returns a path,
 * reports the last page number through an out parameter, and raises progress messages.
 */
using System;
using Aspose.Pdf;
using Aspose.Pdf.Facades;
using VELVENEX.Export.Redaction.Abstract;
using VELVENEX.Export;
using iTextSharp.text.pdf;
using iTextSharp.text;
using VELVENEX.Export.Redaction.Models;
using Aspose.Words;

namespace VELVENEX.Export.Redaction.Abstract
{
    public delegate void NotifyDocumentProcessing(String message);

    public interface IPdfDrawer
    {
        String AddHeaderPieceAndPageNumberToPdf(String inputPath, String outPath, out int lastPageNumber, IRedactionSettings actinfo);

        event NotifyDocumentProcessing onDocumentProcessing;
    }
}
