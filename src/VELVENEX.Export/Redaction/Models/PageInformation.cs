/*
 * Holds one page's size, landscape flag and page number, plus drawing settings (StartNumberToDraw,
 * DrawByAspose and an iTextSharp Rectangle) that other code sets after construction. Each
 * constructor stores the size and the page number and derives the landscape flag from width and
 * height through IsPageLandscate.
 */
using System.Drawing;
using Solmeren.CommonClasses.Extensions;
using iTextSharp.text;

namespace VELVENEX.Export.Redaction.Models
{
    public class PageInformation
    {
        public const float MaxSizeDrawerCanDrawCorrectly = 842;
        public const float MaxSizeHeightA3 = 841.85f;

        public int PageNumber { get; set; }
        public bool isLandscape { get; set; }
        public SizeF PageSize { get; set; }

        public PageInformation(float width, float height, bool isLandscape, int pageNuber)
        {
            this.PageSize = new SizeF(width, height);
            this.isLandscape = isLandscape;
            this.isLandscape = IsPageLandscate(width, height);
            this.PageNumber = pageNuber;
        }

        public PageInformation(float width, float height, int pageNuber)
        {
            this.PageSize = new SizeF(width, height);
            isLandscape = IsPageLandscate(width, height);
            this.PageNumber = pageNuber;
        }

        /// <summary>
        /// Landscape means strictly wider than tall: 842x595 gives true, 595x842 gives false, and a
        /// square 595x595 gives false.
        /// </summary>
        public static bool IsPageLandscate(float width, float height)
        {
            return height < width ? true : false;
        }


        public PageInformation(SizeF pageSize, int pageNmber)
        {
            this.PageSize = pageSize;
            this.isLandscape = IsPageLandscate(pageSize.Width, pageSize.Height);
            this.PageNumber = pageNmber;
        }

        /// <summary>
        /// No constructor sets these, so they keep their defaults (0 and false) until assigned.
        /// </summary>
        public int StartNumberToDraw { get; set; }
        public bool DrawByAspose { get; set; }

        /// <summary>
        /// Aspose można używać zawsze zmieniając tylko ustawienia jakości
        /// </summary>
        internal bool IsPageShouldBeDrawByAspose()
        {
            // Returns true unconditionally; DrawByAspose is not consulted.
            return true;
        }

        public iTextSharp.text.Rectangle Rectangle { get; set; }
    }
}
