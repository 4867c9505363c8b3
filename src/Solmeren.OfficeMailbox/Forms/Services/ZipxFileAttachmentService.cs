/*
 * Decides whether selected files are package attachments by their extension.
 */
using System;
using System.Windows.Forms;

namespace Solmeren.OfficeMailbox.Forms.Services
{
    public class ZipxFileAttachmentService
    {
        /// <summary>
        /// Returns true if any name has a zipx, zip or lapx extension, compared after ToLower, so
        /// "Act.ZIPX" matches. An empty array gives false.
        /// </summary>
        public bool IsZipxFileSelected(string[] fileNames)
        {
            bool isZipx = false;

            foreach (var fileName in fileNames)
            {
                var fileExt = fileName.FileGetExt(true);

                switch (fileExt.ToLower())
                {
                    case "zipx":
                    case "zip":
                    case "lapx":
                        isZipx = true;
                        break;
                }
            }

            return isZipx;
        }

        /// <summary>
        /// Same extension test as the array overload, applied to a single name.
        /// </summary>
        public bool IsZipxFileSelected(string fileNames)
        {
            bool isZipx = false;

            var fileExt = fileNames.FileGetExt(true);

            switch (fileExt.ToLower())
            {
                case "zipx":
                case "zip":
                case "lapx":
                    isZipx = true;
                    break;
            }

            return isZipx;
        }
    }
}
