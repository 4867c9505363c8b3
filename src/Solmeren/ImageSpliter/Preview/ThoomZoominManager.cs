/*
 * Tracks an extra zoom of 0 to 100 percent in steps of 10 over a base size set by
 * SetDefaultImageZoom. Each step returns the enlarged size and raises ZoomChangeOccurred with a
 * null sender and null args. Until SetDefaultImageZoom is called the base size is empty, so every
 * result is 0x0.
 */
using System.Drawing;
using System;
namespace Solmeren.ImageSpliter.Preview
{
    class ThoomZoominManager
    {
        Size imageSize;
        int zoomPercent;
        public event EventHandler<EventArgs> ZoomChangeOccurred;

        public int GetActualZoomSize
        {
            get { return zoomPercent; }
        }

        internal string GetActualZoomDescription()
        {
            // The stored value is the amount added to 100%, so a stored 30 is shown as 130%.
            int _actualZoomPercent = zoomPercent + 100;
            return string.Format("Widok{0}{1}%", Environment.NewLine, _actualZoomPercent);
        }

        private Size SetImageZoom(int percent)
        {
            Size size;

            size = new Size();
            if (percent == 0)
            {
                size.Width = imageSize.Width;
                size.Height = imageSize.Height;
            }
            else
            {
                // The product is divided as integers before becoming float. For example, a width
                // of 805 at 30% adds 241 (24150 / 100), giving 1046.
                float addSizeX = (imageSize.Width * percent) / 100;
                float addsizeY = (imageSize.Height * percent) / 100;
                size.Width = imageSize.Width + (int)addSizeX;
                size.Height = imageSize.Height + (int)addsizeY;
            }
            if (ZoomChangeOccurred != null)
            {
                ZoomChangeOccurred(null, null);
            }
            return size;
        }

        internal Size ZoomOut()
        {
            // Starting from 0 and moving in steps of 10 keeps the value on multiples of 10. At 0
            // it stays 0, but the size is still recomputed and the event still fires.
            if (zoomPercent > 0)
            {
                zoomPercent -= 10;
            }
            return this.SetImageZoom(zoomPercent);
        }

        internal Size ZoomIn()
        {

            if (zoomPercent < 100)
            {
                zoomPercent += 10;
            }
            return this.SetImageZoom(zoomPercent);
        }

        internal Size SetDefaultImageZoom(Size initialImageSize)
        {
            imageSize = initialImageSize;
            this.zoomPercent = 0;
            return this.SetImageZoom(zoomPercent);
        }
    }
}
