/*
 * Input to the dimension calculator: the source path and image, plus the largest part size for
 * portrait and for landscape and the largest legend size, all in centimetres.
 */
using System.Drawing;

namespace Solmeren.ImageSpliter
{
    public class ResizePrevInputModel
    {

        public string path { get; set; }
        public SizeF maxSizeOfPartInCm_Portrait { get; set; }
        public SizeF maxSizeOfPartInCm_Landscape { get; set; }
        public SizeF maxSizeOfLegendImageInCm { get; set; }
        public Image sourceimg { get; set; }

    }
}
