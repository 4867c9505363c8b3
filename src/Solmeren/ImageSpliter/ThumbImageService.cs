/*
 * Builds the numbered legend thumbnail. It scales the image to fit maxSize, truncated to whole
 * pixels, then draws the part grid onto the saved file in place and returns that part.
 */
using System.Drawing;
namespace Solmeren.ImageSpliter
{
    class ThumbImageService
    {

        public ImagePart GetThumbWithNumbers(string path, Image img, SizeF maxSize, Size partDimension)
        {

            ScaleImageService scaleImgService = new ScaleImageService();
            var resizedFile = scaleImgService.ResizeImage(path, img, (int)maxSize.Width, (int)maxSize.Height, img.Width, img.Height);
            LegendDrawer drawer = new LegendDrawer();
            drawer.DrawLegendWithNumner(resizedFile.Path, partDimension);
            return resizedFile;
        }
    }
}
