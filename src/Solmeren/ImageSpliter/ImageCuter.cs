/*
 * Cuts the source image into an xNum × yNum grid and saves each part as a JPEG in the temp folder.
 * A progress event is raised before each cut, and each saved part is added to the result. Parts on
 * the skip list are neither cut nor saved, but they keep their number, so the numbers in the
 * result still match the legend.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace Solmeren.ImageSpliter
{
    /// <summary>
    /// Tnie obraz na siatkę xNum × yNum obszarów numerowanych wierszami od 1, jak w legendzie, i
    /// zapisuje każdy obszar do pliku tymczasowego. Ostatnia kolumna i ostatni wiersz biorą resztę
    /// pikseli.
    /// </summary>
    public class ImageCuter
    {
        public event EventHandler<SpliterEventArgs> OnImageCut;

        public SplitResult ImageCut(ImageCuterInputModel model)
        {
            var result = new SplitResult();
            var image = model.sourceImage;
            var skip = model.SkipPartNumber ?? new List<int>();
            // The division drops the remainder. For a width of 1000 and xNum 3, stepX is 333 and
            // the last column gets 1000 − 2×333 = 334 pixels. An xNum or yNum of zero throws
            // DivideByZeroException.
            int stepX = image.Width / model.xNum;
            int stepY = image.Height / model.yNum;
            int count = model.xNum * model.yNum;
            int nr = 0;
            for (int yi = 0; yi < model.yNum; yi++)
            {
                for (int xi = 0; xi < model.xNum; xi++)
                {
                    // Numbers run along each row and then down, starting at 1. The number is
                    // advanced before the skip check, so a skipped part still uses up its number.
                    nr++;
                    if (skip.Contains(nr))
                        continue;
                    if (OnImageCut != null)
                        OnImageCut(this, new SpliterEventArgs(string.Format("Wycinanie obszaru {0} z {1}", nr, count)));

                    int width = xi == model.xNum - 1 ? image.Width - xi * stepX : stepX;
                    int height = yi == model.yNum - 1 ? image.Height - yi * stepY : stepY;
                    // The file name is the source name without its extension plus the part number.
                    // For example, mapa.png gives mapa_3.jpg in the temp folder.
                    var part = new ImagePart
                    {
                        NR = nr,
                        Path = FilePathExtension.GetTempPathWithoutExtension(model.sourceFile) + "_" + nr + ".jpg",
                        Width = width,
                        Height = height
                    };
                    using (var bitmap = new Bitmap(width, height))
                    {
                        // The part keeps the source's horizontal and vertical DPI.
                        bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                        using (var g = Graphics.FromImage(bitmap))
                        {
                            g.DrawImage(image, new Rectangle(0, 0, width, height), new Rectangle(xi * stepX, yi * stepY, width, height), GraphicsUnit.Pixel);
                        }
                        bitmap.Save(part.Path, ImageFormat.Jpeg);
                    }
                    result.Parts.Add(part);
                }
            }
            return result;
        }
    }
}
