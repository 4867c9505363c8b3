/*
 * Opens an image file, asks the dimension calculator for a grid of parts, and either stops early
 * or cuts the image and returns the parts. It stops early when the user cancels or when the grid
 * is 1 by 1; otherwise it passes the image to ImageCuter. The legend thumbnail is then put in
 * front of the cut parts. Progress text goes out through OnShowProgressChanges, including messages
 * forwarded from the cutter. The file stream and the image stay open together until the method
 * returns, because a GDI+ Image made from a stream needs that stream for its whole lifetime.
 */
using System;
using System.Drawing;
using System.IO;

namespace Solmeren.ImageSpliter
{
    public class ImageSpliterService
    {

        private IDimensionCalculatorSerice _dimensionCalulator;
        public event EventHandler<SpliterEventArgs> OnShowProgressChanges;
        public event EventHandler OnHideProgress;

        public ImageSpliterService()
        {
            // With no calculator supplied, the preview-based DimensionCalculatorWithPreviewSerice
            // is used.
            _dimensionCalulator =  new DimensionCalculatorWithPreviewSerice();
        }

        public ImageSpliterService(IDimensionCalculatorSerice dimentionCalculatro)
        {
            _dimensionCalulator = dimentionCalculatro;
        }

        public SplitResult SplitImage(string path, SizeF maxSizeOfPartInCm_PortraitOrientation, SizeF maxSizeOfPartInCm_LandscapeOrientation, SizeF maxSizeOfLegendImageInCm)
        {
            OnSpliterProgress("Importowanie pliku");
            // The stream is not disposed here; each of the three return paths disposes it together
            // with the image.
            var fileStream = new System.IO.FileStream(path, System.IO.FileMode.Open, FileAccess.Read);
            var image = System.Drawing.Image.FromStream(fileStream);
            var resizePrevModel = new ResizePrevInputModel()
            {
                maxSizeOfPartInCm_Portrait = maxSizeOfPartInCm_PortraitOrientation,
                maxSizeOfPartInCm_Landscape = maxSizeOfPartInCm_LandscapeOrientation,
                sourceimg = image,
                maxSizeOfLegendImageInCm = maxSizeOfLegendImageInCm,
                path = path
            };
            // The progress indicator is hidden before the calculator runs, and the calculator's
            // response can report that the user cancelled.
            DoOnHideProgress();
            ResizePrevieModelResponse resizeResponse = _dimensionCalulator.GetDimension(resizePrevModel);
            SplitResult result = new SplitResult();

            if (resizeResponse.IsUserCanceledAction)
            {
                result.IsNoNeedToSplit = true;
                result.IsUserCanceledAction = resizeResponse.IsUserCanceledAction;
                image.Dispose();
                fileStream.Dispose();
                return result;
            }

            // A 1 by 1 grid means the image fits on one page, so no files are produced and Parts
            // stays empty.
            if (IsImageFitToPageSize(resizeResponse.PartsDimentions))
            {
                result.IsNoNeedToSplit = true;
                image.Dispose();
                fileStream.Dispose();
                return result;
            }

            var model = new ImageCuterInputModel();
            model.sourceFile = path;
            model.xNum = resizeResponse.PartsDimentions.Width;
            model.yNum = resizeResponse.PartsDimentions.Height;
            model.sourceImage = image;
            model.SkipPartNumber = resizeResponse.SkipPartNumber;

            OnSpliterProgress("Dzielenie obrazów na obszary");
            var cuter = new ImageCuter();
            cuter.OnImageCut += cuter_OnImageCut;

            // The result is replaced by the cutter's own SplitResult, so the flags set on the
            // earlier instance are not carried over.
            result = cuter.ImageCut(model);
            cuter.OnImageCut -= cuter_OnImageCut;

            int indexPositionPart0 = 0;
            // After the thumbnail is put at index 0, the cut parts start at index 1, and
            // orientation is read from the first of them; for example, an 800x600 part counts as
            // landscape.
            result.Parts.Insert(indexPositionPart0, resizeResponse.ThumbImgePart);
            result.IsLandscapeOrientation = result.Parts[1].Width > result.Parts[1].Height;
            image.Dispose();
            fileStream.Close();
            fileStream.Dispose();

            return result;
        }


        /// <summary>
        /// Relays each cutter message to this service's progress event.
        /// </summary>
        void cuter_OnImageCut(object sender, SpliterEventArgs e)
        {
            OnSpliterProgress(e.Message);
        }



        private void DoOnHideProgress()
        {
            if (OnHideProgress != null)
            {
                // Listeners receive a null sender and null event args.
                OnHideProgress(null, null);
            }

        }

        private void OnSpliterProgress(string msg)
        {
            if (OnShowProgressChanges != null)
            {
                var args = new SpliterEventArgs(msg);
                OnShowProgressChanges(this, args);
            }
        }



        private static bool IsImageFitToPageSize(Size partsDimentions)
        {
            // True only for exactly one column and one row.
            return partsDimentions.Height == 1 && partsDimentions.Width == 1;
        }

    }
}
