/*
 * Paints a face rectangle SHADOW pixels smaller than the panel and a translucent black copy of it
 * moved SHADOW pixels right and down. The shadow is drawn first so the face covers all of it but
 * the right and bottom strips; the face is then filled, the image is stretched into it and the
 * border is drawn last.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Solmeren.WindowsForms.ControlLibrary.Controls
{
    /// <summary>
    /// A panel that shows a picture on its colour, within a border with a shadow at its right and bottom.
    /// </summary>
    public class ShadowPanel : Panel
    {
        private const int SHADOW = 3;
        private Image image;

        public ShadowPanel()
        {
            DoubleBuffered = true;
        }

        public Color BorderColor { get; set; } = Color.Gray;

        public Color PanelColor { get; set; } = Color.White;

        public Image Image
        {
            get { return image; }
            // Changing the image asks for a repaint straight away.
            set { image = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Example: a 100×50 panel gives a 96×46 face at the origin, and the shadow is the same
            // size starting at (3, 3).
            var face = new Rectangle(0, 0, Width - SHADOW - 1, Height - SHADOW - 1);
            using (var shadow = new SolidBrush(Color.FromArgb(60, Color.Black)))
                e.Graphics.FillRectangle(shadow, SHADOW, SHADOW, face.Width, face.Height);
            using (var fill = new SolidBrush(PanelColor))
                e.Graphics.FillRectangle(fill, face);
            if (image != null)
                e.Graphics.DrawImage(image, face);
            using (var border = new Pen(BorderColor))
                e.Graphics.DrawRectangle(border, face);
        }
    }
}
