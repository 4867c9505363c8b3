/*
 * Describes one additional document by its file name. The constructor keeps only the part after
 * the last '/' and picks a CSS icon class from the file's lower-cased extension. DisplayName
 * prefers the custom name when it is non-empty and otherwise shows the file name. Description is
 * the only member that can be changed after construction.
 */
using System;
using System.IO;
using Solmeren.Common.Enumerations;
using CommonShared.Extensions;

namespace DALDADOR.Common.LegalActs.Model
{
    public class LegalActSectionAdditionalDocuments
    {
        public string FileName { get; private set; }
        public string CustomName { get; private set; }

        public string DisplayName { get
        {
            if (string.IsNullOrEmpty(CustomName))
                return FileName;
            else
                return CustomName;
        } }

        public string Description { get; set; }

        public string ImageCssClassName { get; private set; }


        public LegalActSectionAdditionalDocuments(string fileName)
        {
            // Keeps the last path segment, e.g. "docs/acts/act.pdf" gives "act.pdf", while a name
            // without a '/' stays whole. A null fileName throws here.
            var fileParts = fileName.Split('/');
            if (fileParts.Length > 0)
                FileName = fileParts[fileParts.Length - 1];
            else
                FileName = fileName;
            ImageCssClassName = GetImageCssClass(FileName);
        }
        public LegalActSectionAdditionalDocuments(string fileName, string customName) : this(fileName)
        {
            CustomName = customName;
        }

        /// <summary>
        /// Compares the lower-cased extension, dot included as Path.GetExtension returns it, with
        /// each format's description; the first matching group wins. Anything else, including a
        /// name with no extension, gives default-icon. For example "Report.DOCX" is compared as
        /// ".docx".
        /// </summary>
        private string GetImageCssClass(string fileName)
        {
            var extension = Path.GetExtension(fileName).ToLower();
            if (FileFormats.Doc.GetDescription() == extension ||
                FileFormats.Docm.GetDescription() == extension ||
                FileFormats.Docx.GetDescription() == extension ||
                FileFormats.Dot.GetDescription() == extension||
                FileFormats.Dotx.GetDescription() == extension)
            {
                return "doc-icon";
            }
            if (FileFormats.Xlsx.GetDescription() == extension ||
                FileFormats.Xls.GetDescription() == extension)
            {
                return "xls-icon";
            }
            if (FileFormats.Odt.GetDescription() == extension)
            {
                return "odt-icon";
            }
            if (FileFormats.Rtf.GetDescription() == extension)
            {
                return "rtf-icon";
            }
            if (FileFormats.Pdf.GetDescription() == extension)
            {
                return "pdf-icon";
            }
            if (FileFormats.Zipx.GetDescription() == extension)
            {
                return "zipx-icon";
            }
            if (FileFormats.Lapx.GetDescription() == extension)
            {
                return "lapx-icon";
            }
            if (FileFormats.Jpeg.GetDescription() == extension ||
                FileFormats.Png.GetDescription() == extension ||
                FileFormats.Jpg.GetDescription() == extension ||
                FileFormats.Gif.GetDescription() == extension)
            {
                return "image-icon";
            }
            return "default-icon";
        }

    }
}
