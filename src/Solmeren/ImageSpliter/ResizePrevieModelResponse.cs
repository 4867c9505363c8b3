/*
 * Dimension calculator result: the part grid (Width columns, Height rows), the legend thumbnail,
 * the cancel flag, and part numbers to skip, a list that starts empty.
 */
using System.Drawing;
using System.Collections.Generic;
namespace Solmeren.ImageSpliter
{
    public class ResizePrevieModelResponse
    {

        private List<int> skipPartNumber = new List<int>();

        public Size PartsDimentions { get; set; }
        public ImagePart ThumbImgePart { get; set; }
        public bool IsUserCanceledAction { get; set; }
        public List<int> SkipPartNumber { get { return skipPartNumber; } set { skipPartNumber = value; } }
        /// <summary>
        /// Columns times rows; for example, a 3x2 grid gives 6.
        /// </summary>
        public int PartCount
        {
            get
            {
                var size = this.PartsDimentions;
                return size.Height * size.Width;
            }
        }
    }
}
