/*
 * Image helpers built on System.Drawing. They fingerprint icons and images with SHA-512 of their
 * encoded bytes, look up MIME type and file extension through the installed GDI+ decoders, and
 * convert EMF metafiles to JPEG. ConvertEmfImageToJpeg sniffs the file type with GetFileLines and,
 * for EMF, renders it through SaveMetaFile at four times its size. The hash, MIME and extension
 * lookups swallow exceptions and return a fallback value.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace CommonShared.Extensions
{
    public static class SystemImageExtensions
    {
        /// <summary>
        /// Metoda zwraca hash informacji o ikonie
        /// </summary>
        /// <param name="i">Ikona</param>
        /// <returns>Hash informacji o ikonie</returns>
        public static string GetHash(this Icon i)
        {
            try
            {
                // The icon is encoded again into memory, so the hash reflects the output of
                // Icon.Save and not the bytes it was originally loaded from.
                MemoryStream stream = new MemoryStream();
                i.Save(stream);
                byte[] content = stream.ToArray();

                string hash = string.Empty;
                using (HashAlgorithm hashAlgorithm = new SHA512CryptoServiceProvider())
                {
                    // BitConverter gives upper-case hex pairs joined by dashes, so the 64-byte
                    // digest becomes 191 characters. Any failure above yields an empty string.
                    hash = BitConverter.ToString(hashAlgorithm.ComputeHash(content));
                }

                return hash;
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Metoda zwraca hash informacji o obrazie
        /// </summary>
        /// <param name="i">Obraz</param>
        /// <returns>Hash informacji o obrazie</returns>
        public static string GetHash(this Image i)
        {
            try
            {
                MemoryStream stream = new MemoryStream();
                // Saving in RawFormat keeps the image's own encoding, so the same picture loaded
                // from PNG and from JPEG gets different hashes.
                i.Save(stream, i.RawFormat);
                byte[] content = stream.ToArray();

                string hash = string.Empty;
                using (HashAlgorithm hashAlgorithm = new SHA512CryptoServiceProvider())
                {
                    hash = BitConverter.ToString(hashAlgorithm.ComputeHash(content));
                }

                return hash;
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Metoda zwraca MIMEType obrazu
        /// </summary>
        /// <param name="i">Obraz</param>
        /// <returns>MIMEType obrazu</returns>
        public static string GetMimeType(this Image i)
        {
            try
            {
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
                {
                    // Matches by format GUID. A format with no installed decoder falls through to
                    // "image/unknown".
                    if (codec.FormatID == i.RawFormat.Guid)
                    {
                        return codec.MimeType;
                    }
                }
            }
            catch
            {
            }
            return "image/unknown";
        }

        /// <summary>
        /// Metoda zwraca rozszreznie pliku obrazu
        /// </summary>
        /// <param name="i">Obraz</param>
        /// <returns>Rozszreznie pliku obrazu</returns>
        public static string GetExtension(this Image i)
        {
            try
            {
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
                {
                    if (codec.FormatID == i.RawFormat.Guid)
                    {
                        // FilenameExtension is a semicolon-separated list of patterns. The first
                        // pattern is taken, its asterisk is removed and it is lower-cased, so a
                        // list starting "*.JPG" yields ".jpg".
                        string filenameExtensions = codec.FilenameExtension; 
                        if (!string.IsNullOrEmpty(filenameExtensions))
                        {
                            var filenameExtension = filenameExtensions.Split(';');
                            if (filenameExtension.Length > 0)
                                return filenameExtension[0].Remove("*").Trim().ToLower();

                        }
                    }
                }
            }
            catch
            {
            }
            // Returned when no decoder matches, when the match has no extension list, or when
            // anything throws.
            return ".bmp";
        }

        /// <summary>
        /// Metoda zwraca zawartoś pliku obrazu
        /// </summary>
        /// <param name="path">Ścieżka do obrazu</param>
        /// <param name="count">Ilośc odczytanych linijek tekstu</param>
        /// <returns>Zawartość pliku obrazu</returns>
        private static string GetFileLines(this string path, int count = 1)
        {
            // Reads at most count lines and joins them with no separator. Returns null when the
            // file does not exist and an empty string for an empty file. ConvertEmfImageToJpeg
            // only uses the text for substring tests.
            if (File.Exists(path))
            {
                int line = 0;
                string contents = string.Empty;
                using (var stream = new StreamReader(path))
                {
                    string retLine;
                    while ((retLine = stream.ReadLine()) != null)
                    {
                        contents += retLine;
                        line++;
                        if (line >= count)
                        {
                            break;
                        }
                    }
                    stream.Close();

                    return contents;
                }
            }
            return null;
        }

        /// <summary>
        /// Metoda konwertuje graficzny plik wektorowy na jpg
        /// </summary>
        /// <param name="sourceFilePath">Ścieżka do źródłowego pliku</param>
        /// <param name="destinationFilePath">Ścieżka do docelowego pliku</param>
        /// <returns>Ścieżkę do przekonwertowanego pliku</returns>
        public static string ConvertEmfImageToJpeg(this string sourceFilePath, string destinationFilePath = null)
        {
            if (sourceFilePath.IsNotNull() && File.Exists(sourceFilePath))
            {
                // The first two lines, read as text, are searched for format markers. The EMF
                // header carries an "EMF" signature, and a PNG file starts with bytes spelling
                // "PNG" after its first byte.
                string contents = GetFileLines(sourceFilePath, 2);
                if (contents.IsNotNull())
                {
                    if (contents.Contains("EMF"))
                    {
                        // With no explicit destination, the JPEG is written next to the source
                        // under the same base name.
                        if (string.IsNullOrEmpty(destinationFilePath))
                        {
                            destinationFilePath = Path.Combine(Path.GetDirectoryName(sourceFilePath), Path.GetFileNameWithoutExtension(sourceFilePath) + ".jpg");
                        }

                        var jpgEncoder = new EncoderParameters(1);
                        // Quality 100 is the highest setting of the JPEG encoder.
                        jpgEncoder.Param[0] = new EncoderParameter(Encoder.Quality, 100L);

                        using (var source = File.OpenRead(sourceFilePath))
                        using (var destination = File.Create(destinationFilePath))
                            SaveMetaFile(source, destination, scale: 4, backgroundColor: null, format: ImageFormat.Jpeg, parameters: jpgEncoder);

                    }
                    else if (contents.Contains("PNG"))
                    {
                        // PNG content is copied next to the source as .png, overwriting any
                        // existing file. This branch replaces the destinationFilePath argument.
                        destinationFilePath = Path.Combine(Path.GetDirectoryName(sourceFilePath), Path.GetFileNameWithoutExtension(sourceFilePath) + ".png");
                        File.Copy(sourceFilePath, destinationFilePath, true);
                    }
                }
            }
            // When the file is missing or neither marker is found, the caller's
            // destinationFilePath is returned unchanged, possibly null.
            return destinationFilePath;
        }

        /// <summary>
        /// Metoda tworzy plik metadanych
        /// </summary>
        /// <param name="source">Źródłowy ciąg bajtów metapliku</param>
        /// <param name="destination">Docelowy ciąg bajtów metapliku</param>
        /// <param name="scale">Skala obrazu wyjściowego</param>
        /// <param name="backgroundColor">Kolor tła domyślny null</param>
        /// <param name="format">Format obrazu</param>
        /// <param name="parameters">Parametry obrazu</param>
        private static void SaveMetaFile(Stream source, Stream destination, float scale = 4, Color? backgroundColor = null, ImageFormat format = null, EncoderParameters parameters = null)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            if (destination == null)
            {
                throw new ArgumentNullException(nameof(destination));
            }
            using (var metafile = new Metafile(source))
            {
                var imageFormat = format ?? ImageFormat.Png;
                // With no explicit colour, formats that can hold transparency get a transparent
                // background and the rest get white. JPEG output from ConvertEmfImageToJpeg
                // therefore gets white.
                if (backgroundColor == null)
                {
                    var transparentFormats = new[] { ImageFormat.Gif, ImageFormat.Png, ImageFormat.Wmf, ImageFormat.Emf };
                    var isImageTransparentFormat = transparentFormats.Contains(imageFormat);

                    backgroundColor = isImageTransparentFormat ? Color.Transparent : Color.White;
                }
                var headerInfo = metafile.GetMetafileHeader();

                // The pixel size is scale × metafile size / header DPI × 100, rounded half to
                // even. For example, width 1000 at DpiX 96 with scale 4 gives 4 × 1000 / 96 × 100
                // ≈ 4166.7, which rounds to 4167.
                var width = (int)Math.Round(scale * metafile.Width / headerInfo.DpiX * 100, 0, MidpointRounding.ToEven);
                var height = (int)Math.Round(scale * metafile.Height / headerInfo.DpiY * 100, 0, MidpointRounding.ToEven);
                using (var image = new Bitmap(width, height))
                {
                    using (var graphics = Graphics.FromImage(image))
                    {
                        // Clearing comes first, so that areas the metafile does not paint show the
                        // chosen background.
                        graphics.Clear(backgroundColor.Value);
                        graphics.DrawImage(metafile, 0, 0, image.Width, image.Height);
                    }
                    // The encoder is chosen by matching the target format's GUID against the
                    // installed encoders.
                    var imageCodec = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == imageFormat.Guid);
                    image.Save(destination, imageCodec, parameters);
                }
            }
        }
    }
}
