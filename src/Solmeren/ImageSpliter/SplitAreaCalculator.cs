/*
 * Works out how many columns and rows an image needs when cut into pieces no bigger than a maximum
 * size. It tries the portrait and the landscape maximum and keeps the one that needs fewer pieces.
 * The zoom multiplies both maximum sizes, so a higher zoom gives fewer, larger parts.
 */
using System;
using System.Drawing;

namespace Solmeren.ImageSpliter
{
    public class SplitAreaCalculator
    {
        int defaultZoomSize = 1;
        public Size GetCountOfParts(Size originaImageSize, Size maxSize_Portrait, Size maxSize_Landscape)
        {
            return GetCountOfParts(originaImageSize, maxSize_Portrait, maxSize_Landscape, defaultZoomSize);
        }

        public Size GetCountOfParts(Size originaImageSize, Size maxSize_Portrait, Size maxSize_Landscape, int zoom)
        {
            // Size is a struct passed by value, so scaling it here does not change the caller's
            // values.
            maxSize_Portrait.Width = maxSize_Portrait.Width * zoom;
            maxSize_Portrait.Height = maxSize_Portrait.Height * zoom;

            int xNum_Portrait = CalculateWholeParts(originaImageSize.Width, maxSize_Portrait.Width);
            Int32 yNum_Portrait = CalculateWholeParts(originaImageSize.Height, maxSize_Portrait.Height);
            int partCount_Portrait = xNum_Portrait * yNum_Portrait;
            maxSize_Landscape.Width = maxSize_Landscape.Width * zoom;
            maxSize_Landscape.Height = maxSize_Landscape.Height * zoom;

            int xNum_Landscape = CalculateWholeParts(originaImageSize.Width, maxSize_Landscape.Width);
            Int32 yNum_Landscape = CalculateWholeParts(originaImageSize.Height, maxSize_Landscape.Height);

            int partCount_Landscape = xNum_Landscape * yNum_Landscape;

            // The strict comparison means a tie goes to landscape.
            if (partCount_Portrait < partCount_Landscape)
            {
                return new Size(xNum_Portrait, yNum_Portrait);
            }

            return new Size(xNum_Landscape, yNum_Landscape);

        }

        private static int CalculateWholeParts(int orgiginalSize, int maxSize)
        {
            // Rounds up to whole parts: 2500 / 1000 = 2.5 becomes 3, while an exact 2000 / 1000
            // stays 2.
            float ratio = (float)orgiginalSize / (float)maxSize;
            double wholeParts = Math.Floor(Math.Abs(ratio));

            if (wholeParts != ratio)
            {
                wholeParts += 1;
            }

            return (Int32)wholeParts;
        }
    }
}
