/*
 * Turns a mouse point into a region number using the same row-by-row numbering and integer cell
 * sizes as LegendDrawer, so a click matches the numbers drawn on the thumbnail.
 */
using System.Drawing;
namespace Solmeren.ImageSpliter.Preview
{
    class ImageRegionSelectionService
    {
        /// <returns> region number znajdujący się w wybranym punkcie </returns>
        public int GetClickedRegion(Size PartDimension, Size imgSize, Point mousePoint)
        {
            int partheight = PartDimension.Height;
            int partWidth = PartDimension.Width;
            float step_x = imgSize.Width / partWidth;
            float step_y = imgSize.Height / partheight;
            int counter = 0;
            for (int yi = 0; yi < partheight; yi++)
            {
                for (int xi = 0; xi < partWidth; xi++)
                {
                    var rect = new Rectangle((int)(xi * step_x), (int)(yi * step_y), (int)step_x, (int)step_y);
                    counter++;
                    if (rect.Contains(mousePoint))
                    {
                        return counter;
                    }
                }
            }

            // A point outside every cell, such as in the leftover edge strip, returns the last
            // counter value, which is the total cell count.
            return counter;
        }

    }
}
