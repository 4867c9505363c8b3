/*
 * Converts centimetre page limits into pixels at the source image's own resolution, gets a split
 * of the image into parts and a numbered thumbnail, and returns both in one response. The overload
 * without a zoom opens a preview form, which calls the zoom overload back through the interface
 * each time the user changes the part size.
 */
using System.Drawing;
using System.Windows.Forms;
using Solmeren.ImageSpliter.Preview;

namespace Solmeren.ImageSpliter
{
    /// <summary>
    /// Liczy podział obrazu na części mieszczące się na stronie (w rozdzielczości obrazu) i robi
    /// miniaturę z legendą. Bez podanego powiększenia pokazuje podgląd, w którym użytkownik zmienia
    /// wielkość części i wyłącza obszary, których nie chce wstawiać.
    /// </summary>
    public class DimensionCalculatorWithPreviewSerice : IDimensionCalculatorSerice
    {
        public ResizePrevieModelResponse GetDimension(ResizePrevInputModel model, int imageZoom)
        {
            var image = model.sourceimg;
            // The 1×1 bitmap only carries the image's resolution, so the Graphics made from it
            // gives the centimetre conversions the image's DPI instead of the screen's.
            using (var dpiBitmap = new Bitmap(1, 1))
            {
                dpiBitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                using (var g = Graphics.FromImage(dpiBitmap))
                {
                    var portrait = WordMaxPageSizeService.ConvertPageCentimeterSizeToMaxPixels(model.maxSizeOfPartInCm_Portrait.Width, model.maxSizeOfPartInCm_Portrait.Height, g);
                    var landscape = WordMaxPageSizeService.ConvertPageCentimeterSizeToMaxPixels(model.maxSizeOfPartInCm_Landscape.Width, model.maxSizeOfPartInCm_Landscape.Height, g);
                    var legend = WordMaxPageSizeService.ConvertPageCentimeterSizeToMaxPixels(model.maxSizeOfLegendImageInCm.Width, model.maxSizeOfLegendImageInCm.Height, g);

                    var parts = new SplitAreaCalculator().GetCountOfParts(image.Size, portrait, landscape, imageZoom);
                    return new ResizePrevieModelResponse
                    {
                        PartsDimentions = parts,
                        ThumbImgePart = new ThumbImageService().GetThumbWithNumbers(model.path, image, legend, parts)
                    };
                }
            }
        }

        public ResizePrevieModelResponse GetDimension(ResizePrevInputModel argsModel)
        {
            using (var form = new SplitPreviewForm(this, argsModel))
            {
                // Any close other than OK, including the window's close box, returns a response
                // marked as cancelled and carrying no dimensions.
                if (form.ShowDialog() != DialogResult.OK)
                    return new ResizePrevieModelResponse { IsUserCanceledAction = true };
                return form.Response;
            }
        }
    }
}
