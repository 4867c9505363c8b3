/*
 * Lets the user choose the part size and exclude regions before the image is split. Each size
 * change asks the calculator for a new response and thumbnail file. A click on the thumbnail
 * toggles that region's number in a skip list, which is drawn as greyed areas. On OK the skip list
 * is copied into Response and the thumbnail file is kept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Solmeren.ImageSpliter.Preview
{
    /// <summary>
    /// Podgląd podziału: miniatura z ponumerowanymi obszarami. Kliknięcie obszaru wyłącza go (szary)
    /// albo włącza z powrotem; przyciski zmieniają wielkość części (mniej lub więcej obszarów).
    /// </summary>
    class SplitPreviewForm : Form
    {
        private readonly IDimensionCalculatorSerice calculator;
        private readonly ResizePrevInputModel model;
        private readonly PartDimensionScaleService scale = new PartDimensionScaleService();
        private readonly ImageRegionSelectionService regions = new ImageRegionSelectionService();
        /// <summary>
        /// Numbers here belong to the current Response only, because a new grid numbers its regions
        /// again.
        /// </summary>
        private readonly List<int> skipped = new List<int>();
        private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly Button btnLarger = new Button { Text = "Większe części", AutoSize = true };
        private readonly Button btnSmaller = new Button { Text = "Mniejsze części", AutoSize = true };
        private readonly Label lblInfo = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };

        public ResizePrevieModelResponse Response { get; private set; }

        public SplitPreviewForm(IDimensionCalculatorSerice calculator, ResizePrevInputModel model)
        {
            this.calculator = calculator;
            this.model = model;
            Text = "Podział obrazu na strony";
            Size = new Size(640, 560);
            StartPosition = FormStartPosition.CenterScreen;

            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnLarger, btnSmaller, lblInfo });
            var okCancel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            okCancel.Controls.AddRange(new Control[] { btnCancel, btnOk });
            // The Fill picture is added first, so the two bottom-docked panels take their space
            // before it fills the rest.
            Controls.Add(picture);
            Controls.Add(buttons);
            Controls.Add(okCancel);

            btnLarger.Click += (s, e) => Recalculate(scale.ZoomUp());
            btnSmaller.Click += (s, e) => Recalculate(scale.ZoomDown());
            picture.MouseClick += Picture_MouseClick;
            // On OK the caller gets the last computed Response and still has its thumbnail file.
            // On any other close the file is deleted here.
            FormClosed += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                    Response.SkipPartNumber = new List<int>(skipped);
                else
                    DeleteThumb();
            };
            Recalculate(scale.GetZoom());
        }

        private void Recalculate(int zoom)
        {
            // A new zoom gives a new grid, so the old thumbnail file is deleted and the skip list
            // is cleared before the response is replaced.
            DeleteThumb();
            skipped.Clear();
            Response = calculator.GetDimension(model, zoom);
            btnLarger.Enabled = scale.CanZoomUp;
            btnSmaller.Enabled = scale.CanZoomDown;
            ShowThumb();
        }

        private void ShowThumb()
        {
            Image image;
            // The decoded image is copied into a new Bitmap, so the displayed image does not
            // depend on the closed stream and the file can still be deleted.
            using (var stream = new FileStream(Response.ThumbImgePart.Path, FileMode.Open, FileAccess.Read))
                image = new Bitmap(Image.FromStream(stream));
            // Grey is drawn only on the in-memory copy, so the file keeps the plain thumbnail and
            // each redraw starts from it.
            if (skipped.Count > 0)
                new LegendDrawer().DrawGreyedRegion(Response.PartsDimentions, image, skipped);
            var old = picture.Image;
            picture.Image = image;
            if (old != null)
                old.Dispose();
            lblInfo.Text = string.Format("Obszary: {0} (pominięte: {1})", Response.PartCount, skipped.Count);
        }

        private void Picture_MouseClick(object sender, MouseEventArgs e)
        {
            var image = picture.Image;
            if (image == null)
                return;
            // The picture is zoomed to fit the box: the click is mapped back to image pixels.
            float ratio = Math.Min((float)picture.ClientSize.Width / image.Width, (float)picture.ClientSize.Height / image.Height);
            // Example: a 600×400 box showing a 1200×600 image gives a ratio of 0.5 and a top
            // margin of 50. A click at (300, 250) maps to pixel (600, 400).
            float left = (picture.ClientSize.Width - image.Width * ratio) / 2;
            float top = (picture.ClientSize.Height - image.Height * ratio) / 2;
            var point = new Point((int)((e.X - left) / ratio), (int)((e.Y - top) / ratio));
            if (point.X < 0 || point.Y < 0 || point.X >= image.Width || point.Y >= image.Height)
                return;
            int region = regions.GetClickedRegion(Response.PartsDimentions, image.Size, point);
            // Remove returns false when the region was not skipped, so each click toggles the
            // region.
            if (!skipped.Remove(region))
                skipped.Add(region);
            ShowThumb();
        }

        private void DeleteThumb()
        {
            if (Response != null && Response.ThumbImgePart != null)
            {
                // Delete failures are ignored, so a locked or missing file stops neither a
                // recalculation nor the closing of the form.
                try
                {
                    File.Delete(Response.ThumbImgePart.Path);
                }
                catch
                {
                }
            }
        }
    }
}
