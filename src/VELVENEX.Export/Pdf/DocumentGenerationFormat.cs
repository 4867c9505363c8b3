using System;

namespace VELVENEX.Export.Pdf
{
    /// <summary>
    /// The kind of a binary attachment, which decides how it is turned into PDF.
    /// </summary>
    public enum DocumentGenerationFormat
    {
        Unknown,
        PDF,
        Word,
        Excel,
        Image,
        ZipxFile
    }

    /// <summary>
    /// Maps a file's extension (lower case, without the dot) to the kind of document it holds.
    /// </summary>
    public class ExtensionFormatMapperFactory
    {
        public DocumentGenerationFormat GetDocumnetGenerationFormat(string extension)
        {
            switch ((extension ?? string.Empty).Trim().TrimStart('.').ToLowerInvariant())
            {
                case "pdf":
                    return DocumentGenerationFormat.PDF;
                case "doc":
                case "docx":
                case "rtf":
                case "odt":
                    return DocumentGenerationFormat.Word;
                case "xls":
                case "xlsx":
                case "ods":
                    return DocumentGenerationFormat.Excel;
                case "jpg":
                case "jpeg":
                case "png":
                case "bmp":
                case "gif":
                case "tif":
                case "tiff":
                    return DocumentGenerationFormat.Image;
                case "zipx":
                    return DocumentGenerationFormat.ZipxFile;
                default:
                    return DocumentGenerationFormat.Unknown;
            }
        }
    }
}
