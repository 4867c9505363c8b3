using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Solmeren.ImageSpliter;
using Xunit;

namespace Solmeren.Tests
{
    /// <summary>
    /// Splitting an image into page parts with a legend, as the Word add-in's "insert split image"
    /// does (portrait part 17 × 20.5 cm, landscape part 27 × 13 cm, legend 17 × 19 cm).
    /// </summary>
    [Collection("Windows")]
    public class ImageSpliterTests
    {
        private static readonly SizeF Portrait = new SizeF(17f, 20.5f);
        private static readonly SizeF Landscape = new SizeF(27f, 13f);
        private static readonly SizeF Legend = new SizeF(17f, 19f);

        /// <summary>An image at 96 dpi whose four quadrants are red, green, blue and yellow.</summary>
        private static string MakeImage(int width, int height)
        {
            var path = Path.Combine(Path.GetTempPath(), "mapa" + Path.GetRandomFileName().Replace(".", "") + ".png");
            using (var bitmap = new Bitmap(width, height))
            {
                bitmap.SetResolution(96, 96);
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.FillRectangle(Brushes.Red, 0, 0, width / 2, height / 2);
                    g.FillRectangle(Brushes.Lime, width / 2, 0, width - width / 2, height / 2);
                    g.FillRectangle(Brushes.Blue, 0, height / 2, width / 2, height - height / 2);
                    g.FillRectangle(Brushes.Yellow, width / 2, height / 2, width - width / 2, height - height / 2);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// Splits the image; the preview dialog that opens is handed to <paramref name="inPreview"/>, by the dialog's own
        /// loop once it is shown and idle (Mono raises Application.Idle on every thread; a timer started on a thread without
        /// a window ticks on the thread of the next window activated).
        /// </summary>
        private static SplitResult Split(string path, Action<Form> inPreview)
        {
            EventHandler shown = null;
            shown = (s, e) =>
            {
                var preview = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !f.InvokeRequired && f.Visible && f.GetType().Name == "SplitPreviewForm");
                if (preview != null)
                {
                    Application.Idle -= shown;
                    preview.BeginInvoke((Action)(() => inPreview(preview)));
                }
            };
            Application.Idle += shown;
            try
            {
                return new ImageSpliterService().SplitImage(path, Portrait, Landscape, Legend);
            }
            finally
            {
                Application.Idle -= shown;
            }
        }

        private static void ClickRegionAndAccept(Form preview, int column, int row, Size parts)
        {
            var picture = preview.Controls.OfType<PictureBox>().Single();
            var image = picture.Image;
            float ratio = Math.Min((float)picture.ClientSize.Width / image.Width, (float)picture.ClientSize.Height / image.Height);
            float left = (picture.ClientSize.Width - image.Width * ratio) / 2;
            float top = (picture.ClientSize.Height - image.Height * ratio) / 2;
            int x = (int)(left + (column + 0.5f) * image.Width / parts.Width * ratio);
            int y = (int)(top + (row + 0.5f) * image.Height / parts.Height * ratio);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(picture, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
            preview.AcceptButton.PerformClick();
        }

        private static Color CenterColor(ImagePart part)
        {
            using (var bitmap = new Bitmap(part.Path))
                return bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2);
        }

        [Fact]
        public void SplitsAnImageIntoPagePartsWithALegend()
        {
            // 1200 × 1500 px at 96 dpi is 31.75 × 39.7 cm: 2 × 2 portrait parts against 2 × 4 landscape ones.
            var result = Split(MakeImage(1200, 1500), preview => preview.AcceptButton.PerformClick());
            try
            {
                Assert.False(result.IsNoNeedToSplit);
                Assert.False(result.IsLandscapeOrientation);
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, result.Parts.Select(p => p.NR));
                Assert.All(result.Parts, p => Assert.True(File.Exists(p.Path)));
                using (var legend = new Bitmap(result.Parts[0].Path))
                    Assert.True(legend.Width <= 643 && legend.Height <= 719);
                Assert.All(result.Parts.Skip(1), p => Assert.Equal(new Size(600, 750), new Size(p.Width, p.Height)));
                Assert.Equal(new[] { "Red", "Lime", "Blue", "Yellow" }, result.Parts.Skip(1).Select(p => Nearest(CenterColor(p))));
            }
            finally
            {
                result.DeletePartsFromDisk();
            }
        }

        [Fact]
        public void AWideImageIsCutForLandscapePagesAndARegionLeftOutInThePreviewIsNotCut()
        {
            // 2400 × 1000 px: the 4 × 2 grid of portrait-size parts beats 3 × 3 landscape ones, and its
            // 600 × 500 parts are wider than tall, so they go on landscape pages. The preview leaves
            // out the second region of the top row.
            var result = Split(MakeImage(2400, 1000), preview => ClickRegionAndAccept(preview, 1, 0, new Size(4, 2)));
            try
            {
                Assert.Equal(new[] { 0, 1, 3, 4, 5, 6, 7, 8 }, result.Parts.Select(p => p.NR));
                Assert.Equal(new Size(600, 500), new Size(result.Parts[1].Width, result.Parts[1].Height));
                Assert.True(result.IsLandscapeOrientation);
            }
            finally
            {
                result.DeletePartsFromDisk();
            }
        }

        [Fact]
        public void AnImageThatFitsOnOnePageIsNotSplit()
        {
            var result = Split(MakeImage(500, 600), preview => preview.AcceptButton.PerformClick());
            Assert.True(result.IsNoNeedToSplit);
            Assert.Empty(result.Parts);
        }

        [Fact]
        public void CancellingThePreviewCancelsTheSplit()
        {
            var result = Split(MakeImage(1200, 1500), preview => preview.CancelButton.PerformClick());
            Assert.True(result.IsUserCanceledAction);
            Assert.Empty(result.Parts);
        }

        [Fact]
        public void AnImageLeftUnsplitCanBeSavedOverAfterwards()
        {
            var path = MakeImage(1200, 1500);
            Assert.True(Split(path, preview => preview.CancelButton.PerformClick()).IsUserCanceledAction);
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Assert.True(stream.CanWrite);
        }

        private static string Nearest(Color c)
        {
            var named = new[] { Color.Red, Color.Lime, Color.Blue, Color.Yellow };
            return named.OrderBy(n => Math.Abs(n.R - c.R) + Math.Abs(n.G - c.G) + Math.Abs(n.B - c.B)).First().Name;
        }
    }
}
