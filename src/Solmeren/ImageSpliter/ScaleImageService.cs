/*
 * Shrinks or enlarges an image to fit a canvas while keeping its aspect ratio. It saves the result
 * under a temp-based path ending in thumb.jpg and returns it as part number 0.
 */
using System.Drawing;
using System;

namespace Solmeren.ImageSpliter
{
    class ScaleImageService
    {
        public ImagePart ResizeImage(string path, Image image, int canvasWidth, int canvasHeight, int originalWidth, int originalHeight)
        {

            double ratioX = (double)canvasWidth / (double)originalWidth;
            double ratioY = (double)canvasHeight / (double)originalHeight;
            // The smaller ratio keeps both sides inside the canvas. For example, fitting 3000x1000
            // into 600x400 gives 0.2 and 0.4, so 0.2, which yields 600x200.
            double ratio = ratioX < ratioY ? ratioX : ratioY;
            int newHeight = Convert.ToInt32(originalHeight * ratio);
            int newWidth = Convert.ToInt32(originalWidth * ratio);
            var thumbPath = FilePathExtension.GetTempPathWithoutExtension(path);
            thumbPath = thumbPath + "thumb.jpg";
            var thumbnail = image.GetThumbnailImage(newWidth, newHeight, delegate() { return false; }, System.IntPtr.Zero);
            thumbnail.Save(thumbPath);
            var tempSource = new ImagePart()
            {
                Path = thumbPath,
                NR = 0
            };
            return tempSource;
        }
    }
}
