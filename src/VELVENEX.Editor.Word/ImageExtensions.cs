/*
 * Scales an image to fit inside a box while keeping its aspect ratio.
 */
using System;
using System.Linq;
using System.Drawing;

namespace VELVENEX.Editor.Word
{
    internal static class ImageExtensions
    {
        public static Image ScaleImage(this Image image, int maxWidth, int maxHeight)
        {
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            // The smaller ratio makes both sides fit. For example, 400x200 into 100x100 gives
            // ratios 0.25 and 0.5, so the result is 100x50. Ratios above 1 enlarge the image.
            var ratio = Math.Min(ratioX, ratioY);

            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            var newImage = new Bitmap(newWidth, newHeight);
            Graphics.FromImage(newImage).DrawImage(image, 0, 0, newWidth, newHeight);
            return newImage;
        }
    }
}
