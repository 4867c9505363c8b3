/*
 * Describes one attachment: the constructor cuts the path down to its last segment, picks an icon
 * class from that segment's extension, and records whether it is the main document. DisplayName
 * then prefers the custom name over the file name. All values are set only in the constructors.
 * The custom-name constructor chains to the basic one, so FileName and the icon are computed
 * before CustomName is assigned.
 */
using System;
using System.IO;
using Solmeren.Common.Enumerations;
using CommonShared.Extensions;

namespace DALDADOR.Common.LegalActs.Model
{
    /// <summary>
    /// An attachment file, with a flag for the main document, a display name and an icon class from
    /// its extension.
    /// </summary>
    public class LegalActSectionAttachment
    {
        public bool IsMain { get; private set; }
        public string FileName { get; private set; }
        public string CustomName { get; private set; }

        /// <summary>
        /// An empty custom name counts as unset, so "" falls back to FileName just as null does.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(CustomName))
                    return FileName;
                else
                    return CustomName;
            }
        }

        public string ImageCssClassName { get; private set; }

        /// <summary>
        /// Keeps the text after the last '/', so "x/y.docx" gives "y.docx". A null fileName throws.
        /// </summary>
        public LegalActSectionAttachment(string fileName, bool isMain)
        {
            var fileParts = fileName.Split('/');
            // Split always yields at least one part, and a trailing slash leaves an empty last
            // part, so "docs/" gives an empty FileName and the default icon.
            if (fileParts.Length > 0)
                FileName = fileParts[fileParts.Length - 1];
            else
                FileName = fileName;
            // The icon is chosen once, from the trimmed name. Since FileName has a private setter,
            // the two cannot drift apart later.
            ImageCssClassName = GetImageCssClass(FileName);
            IsMain = isMain;
        }
        public LegalActSectionAttachment(string fileName, string customName, bool isMain) : this(fileName, isMain)
        {
            CustomName = customName;
        }

        /// <summary>
        /// The extension is lower-cased before comparing; unmatched extensions give "default-icon".
        /// </summary>
        private string GetImageCssClass(string fileName)
        {
            // Path.GetExtension keeps the leading dot, so "y.DOCX" becomes ".docx" and a name with
            // no dot becomes "". The format descriptions must therefore include the dot to match.
            var extension = Path.GetExtension(fileName).ToLower();
            // The checks run in order and the first match returns.
            if (FileFormats.Doc.GetDescription() == extension ||
                FileFormats.Docm.GetDescription() == extension ||
                FileFormats.Docx.GetDescription() == extension ||
                FileFormats.Dot.GetDescription() == extension ||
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
