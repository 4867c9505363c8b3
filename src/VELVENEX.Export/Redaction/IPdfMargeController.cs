/*
 * Contract for merging several PDF files into one, given a temp folder.
 */
using System.Collections.Generic;
using System.IO;

namespace VELVENEX.Export.Redaction
{
    public interface IPdfMargeController
    {
        FileInfo MargeFiles(List<FileInfo> pdfFiles, string tempFolder);
    }
}
