using Solmeren.Common;
using Solmeren.Zipx.Package.Properties;
using CommonShared;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Metody pomocnicze dla rysowania
    /// </summary>
    static class DrawingEx
    {
        /// <summary>
        /// Metoda zwraca bajty reprezentujące obraz
        /// </summary>
        /// <param name="image">Obraz</param>
        /// <param name="format">Format obrazu</param>
        /// <returns>Bajty reprezentujące obraz</returns>
        public static byte[] GetBytes(this Image image, ImageFormat format = null)
        {
            try
            {
                if (image.IsNotNull())
                {
                    // Without a format the image is saved in its own raw format, or as PNG when that format has no encoder.
                    if(format.IsNull())
                    {
                        format = image.RawFormat;
                        if (!ImageCodecInfo.GetImageEncoders().Any(e => e.FormatID == format.Guid))
                            format = ImageFormat.Png;
                    }
                    var imageStream = new MemoryStream();
                    image.Save(imageStream, format);
                    return imageStream.ToArray();
                }
            }
            catch
            { }
            // Null is returned both for a null image and for any failure while saving.
            return null;
        }

        /// <summary>
        /// Metoda zwraca ciąg znaków reprezentujący obraz
        /// </summary>
        /// <param name="image">Obraz</param>
        /// <param name="format">Format obrazu</param>
        /// <returns>Ciąg znaków reprezentujący obraz</returns>
        public static string GetBase64String(this Image image, ImageFormat format = null)
        {
            try
            {
                if (image.IsNotNull())
                {
                    if (format.IsNull())
                    {
                        format = image.RawFormat;
                        if (!ImageCodecInfo.GetImageEncoders().Any(e => e.FormatID == format.Guid))
                            format = ImageFormat.Png;
                    }
                    // If GetBytes returns null, ToBase64String throws, and the catch turns that
                    // into an empty string.
                    return Convert.ToBase64String(GetBytes(image, format));
                }
            }
            catch
            { }
            return string.Empty;
        }

        /// <summary>
        /// Metoda zwraca obraz na podstawie ciągu znaków zakodowanego w base64
        /// </summary>
        /// <param name="data">Ciąg znaków zakodowany w base64 reprezentujący obraz</param>
        /// <returns>Obraz na podstawie ciągu znaków zakodowanego w base64</returns>
        public static Image ImageFromBase64String(this string data)
        {
            byte[] imageBytes = null;
            try
            {
                // An empty string, invalid base64 or bytes that are not an image all return null
                // rather than throwing.
                if (string.IsNullOrEmpty(data) == false)
                {
                    imageBytes = Convert.FromBase64String(data);
                    if (imageBytes != null)
                    {
                        // The stream is left open because GDI+ needs it to stay open for the
                        // lifetime of an image created from it.
                        return System.Drawing.Image.FromStream(new MemoryStream(imageBytes));
                    }
                }
            }
            catch
            { }
            finally
            {
                imageBytes = null;
            }
            return null;
        }
    }
}
