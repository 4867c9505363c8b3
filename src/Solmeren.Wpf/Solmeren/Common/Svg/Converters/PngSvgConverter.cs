/*
 * Converts an SVG file to PNG in two stages: SharpVectors' FileSvgConverter writes the SVG as a
 * temporary XAML file, and that XAML is then loaded and rendered to a bitmap. Execute drives the
 * flow: it makes two GUID-named temp paths, converts, calls XamlToPng, then copies the working PNG
 * to the caller's path. XamlToPng branches on the loaded root object. A Visual is rendered onto a
 * fixed 180x180 bitmap, while a Drawing goes through SaveDrawingToFile and is rendered at its own
 * bounds.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;

using SharpVectors.Converters;
using SharpVectors.Renderers.Wpf;

namespace Solmeren.Common.Svg.Converters
{
    public class PngSvgConverter : IDisposable
    {
        /// <summary>
        /// PInvoke signature for Working Set management
        /// </summary>
        [DllImport("KERNEL32.DLL", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        #region Public methods

        public PngSvgConverter()
        {
        }

        /// <summary>
        /// Returns true only when a working PNG was produced and copied, and throws
        /// FileNotFoundException for a missing SVG. It returns false when the SVG conversion fails
        /// or when the loaded XAML is neither a Visual nor a Drawing.
        /// </summary>
        public bool Execute(string svgFilePath, string pngFilePath)
        {
            if (!File.Exists(svgFilePath))
            {
                throw new FileNotFoundException("Nie znaleziono źródłowego pliku SVG!", svgFilePath);
            }

            // Przygotuj adresy tymczasowych plików roboczych
            var tempFile = Path.Combine(Path.GetTempPath(), GenerateId() + ".xaml");
            // Each GenerateId call yields a new GUID, so the XAML and PNG temp names differ from
            // each other and from those of earlier calls.
            var wkFile = Path.Combine(Path.GetTempPath(), GenerateId() + ".png");

            bool includeRuntime = true;
            bool textAsGeometry = false;
            WpfDrawingSettings wpfSetting = new WpfDrawingSettings();
            wpfSetting.IncludeRuntime = false;

            // Rozłóż wektorowy plik SVG na obiekty graficzne formatu XAML
            using (var svgConverter = new FileSvgConverter(includeRuntime, textAsGeometry, wpfSetting))
            {
                // Clears any file left at the temp XAML path before the converter writes there.
                if (File.Exists(tempFile))
                    File.Delete(tempFile);

                if (svgConverter.Convert(svgFilePath, tempFile))
                {
                    XamlToPng(tempFile, wkFile);

                    // This check matters because XamlToPng writes nothing when the root object is
                    // neither a Visual nor a Drawing.
                    if (File.Exists(wkFile))
                    {
                        // Replaces any existing file at pngFilePath.
                        File.Copy(wkFile, pngFilePath, overwrite: true);
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region Private methods

        private void XamlToPng(string xamlPath, string pngPath)
        {
            // The root object's runtime type, not the file name, decides which render path below
            // is taken.
            var visual = XamlReader.Load(XmlReader.Create(xamlPath));

            if (visual is Visual)
            {
                // The canvas is fixed at 180x180 pixels whatever the drawing's size, and the
                // horizontal and vertical DPI are both 96.
                var renderTargetBmp = new RenderTargetBitmap(pixelWidth: 180, pixelHeight: 180, dpiX: 96, dpiY: 96, pixelFormat: PixelFormats.Pbgra32);
                // The visual is rendered at its own coordinates without scaling, so content beyond
                // 180x180 pixels is cut off.
                renderTargetBmp.Render(visual: visual as Visual);

                var outStream = new FileStream(pngPath, mode: FileMode.Create);
                var encoder = new PngBitmapEncoder();
                {
                    encoder.Frames.Add(BitmapFrame.Create(renderTargetBmp));
                }
                encoder.Save(outStream);

                // Flushing and closing releases the file, so Execute's File.Exists and File.Copy
                // can then open it.
                outStream.Flush();
                outStream.Close();
            }
            else if (visual is Drawing)
            {
                SaveDrawingToFile(visual as Drawing, pngPath, 1.0);
            }
        }

        private void SaveDrawingToFile(Drawing drawing, string fileName, double scale)
        {
            var drawingImage = new DrawingImage(drawing);
            var image = new Image { Source = drawingImage };

            // The pixel size comes from the drawing bounds times scale, and (int) truncates it:
            // bounds 120.7 x 64.2 at scale 1.0 give a 120x64 bitmap.
            var w = drawing.Bounds.Width * scale;
            var h = drawing.Bounds.Height * scale;

            // Arranging gives the Image a layout size; an unarranged element has no size and
            // renders nothing.
            image.Arrange(new Rect(0, 0, w, h));

            var targetBitmap = new RenderTargetBitmap((int)w, (int)h, 96, 96, PixelFormats.Pbgra32);
            targetBitmap.Render(image);

            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(targetBitmap));

            using (Stream fs = new FileStream(fileName, FileMode.Create))
                encoder.Save(fs);
        }

        /// <summary>
        /// Generator kodu
        /// </summary>
        private string GenerateId()
        {
            return GenerateId(length: 0, toLower: false);
        }

        /// <summary>
        /// Generator kodu
        /// </summary>
        private string GenerateId(int length, bool toLower)
        {
            // Gives 36 upper-case characters: 32 hex digits and 4 hyphens. The default GUID format
            // has no braces, so the brace Replace calls change nothing.
            string id = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim();

            // A length under 1 or over 32 returns the full hyphenated id. For example, length 8
            // returns the first 8 hex digits once the hyphens are removed.
            if (length < 1 || length > Remove(id, "-").Length)
            {
                return toLower ? id.ToLower() : id;
            }

            var rid = Remove(id, "-").Substring(0, length);
            return toLower ? rid.ToLower() : rid;
        }

        /// <summary>
        /// Strips every occurrence of each non-empty string in s, in order; null or empty text
        /// comes back unchanged.
        /// </summary>
        private string Remove(string text, params string[] s)
        {
            if (!string.IsNullOrEmpty(text) && s.Length > 0)
            {
                foreach (string r in s)
                {
                    if (string.IsNullOrEmpty(r))
                    {
                        continue;
                    }
                    text = text.Replace(r, string.Empty);
                }
            }

            return text;
        }
        #endregion

        public void Dispose()
        {
        }
    }

}
