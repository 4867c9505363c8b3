/*
 * Holds a zoom step between 1 and 5. ZoomUp and ZoomDown move it by one and return the new value,
 * leaving it unchanged at either limit. CanZoomUp and CanZoomDown tell whether another step is
 * possible, and GetZoom reads the value without changing it.
 */
using System;

namespace Solmeren.ImageSpliter.Preview
{
    class PartDimensionScaleService
    {
        int currentZoom = 1;
        int maxZoom = 5;

        public int ZoomUp()
        {
            if (currentZoom < maxZoom)
            {
                currentZoom++;
            }
            return currentZoom;
        }

        public int ZoomDown()
        {
            if (currentZoom > 1)
            {
                currentZoom--;
            }
            return currentZoom;
        }

        public Boolean CanZoomUp
        {
            get
            {
                if (currentZoom < maxZoom)
                {
                    return true;
                }
                return false;
            }
        }

        public Boolean CanZoomDown
        {
            get
            {
                if (currentZoom > 1)
                {
                    return true;
                }
                return false;
            }

        }



        internal int GetZoom()
        {
            return currentZoom;
        }
    }
}
