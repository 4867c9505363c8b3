/*
 * Reads page dimensions from an iTextSharp PdfReader into PageInformation objects, using 1-based
 * page numbers. The all-pages method uses GetPageSize, which ignores page rotation. The
 * single-page method uses GetPageSizeWithRotation. For a portrait 595×842 page rotated 90°, the
 * first gives 595×842 and the second gives 842×595.
 */
using VELVENEX.Export.Redaction.Models;
using VELVENEX.Export.Redaction.XML;
using VELVENEX.Export.Redaction.Abstract;

using iTextSharp.text;
using iTextSharp.text.pdf;

using System.Collections.Generic;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    /// <summary>
    /// Class AttachmentITextPageInfoHelper
    /// </summary>
    /// <seealso cref="VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer.IAttachmentPageInfo" />
    public class AttachmentITextPageInfoHelper : IAttachmentPageInfo
    {
        /// <summary>
        /// Gets all page size information.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>List&lt;PageInformation&gt;.</returns>
        public List<PageInformation> GetAllPageSizeInformation(PdfReader reader)
        {
            var retList = new List<PageInformation>();

            for (int i = 0; i < reader.NumberOfPages; i++)
            {
                // iText numbers pages from 1, so the 0-based loop index is shifted before any
                // reader call.
                int pageNumber = i + 1;


                Rectangle pageSize = reader.GetPageSize(pageNumber);

                var pageInfo = new PageInformation(pageSize.Width, pageSize.Height, pageNumber);
                retList.Add(pageInfo);
            }
            return retList;
        }

        /// <summary>
        /// Gets the first page size information.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>PageInformation.</returns>
        public PageInformation GetFirstPageSizeInformation(PdfReader reader)
        {
            int pageNumber = 1;
            // Goes through the rotation-aware path, so a rotated first page reports its swapped
            // width and height.
            return GetPageSizeInformation(reader, pageNumber);
        }

        /// <summary>
        /// Gets the page size information.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="pageNumber">The page number.</param>
        /// <returns>PageInformation.</returns>
        public PageInformation GetPageSizeInformation(PdfReader reader, int pageNumber)
        {
            // Only checks that the document has pages. A document with no pages yields a 0×0 entry
            // with page number 0.
            if ((reader.NumberOfPages > 0))
            {
                Rectangle pageSize = reader.GetPageSizeWithRotation(pageNumber);

                var pageInfo = new PageInformation(pageSize.Width, pageSize.Height, pageNumber);

                var crop = reader.GetCropBox(pageNumber);
                // Rectangle holds the rotated size, the same values passed to the constructor.
                pageInfo.Rectangle = pageSize;
                return pageInfo;
            }
            else
            {
                return new PageInformation(0, 0, 0);
            }
        }
    }
}
