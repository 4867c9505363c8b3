/*
 * A Panel that draws a solid border of a set colour and width and insets its display rectangle by
 * that width on every side, so child and docked controls sit inside the border. Changing the width
 * repaints and re-lays out the panel, while changing the colour only repaints it. The reported
 * BorderStyle follows the width: None at zero and FixedSingle otherwise.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing;

namespace Legislator.Updater.Controls
{
    [Designer(typeof(ParentControlDesigner))]
    class CustomPanel : Panel
    {

        private Color _borderColor = Color.Blue;
        private int _borderWidth = 1;

        public CustomPanel() : base() { }

        public override Rectangle DisplayRectangle
        {
            get
            {
                // Insets by the border width on each side, e.g. bounds 100x50 with width 2 give
                // (2, 2, 96, 46).
                return new Rectangle(_borderWidth, _borderWidth,
                  this.Bounds.Width - (_borderWidth * 2),
                  this.Bounds.Height - (_borderWidth * 2));
            }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                this.Invalidate();
            }
        }

        public int BorderWidth
        {
            get { return _borderWidth; }
            set
            {
                _borderWidth = value;
                this.Invalidate();
                // Layout is rerun because DisplayRectangle depends on the width, so docked
                // children move inside the new border.
                this.PerformLayout();
            }
        }

        public BorderStyle BorderStyle
        {
            get
            {
                if (_borderWidth == 0)
                    return System.Windows.Forms.BorderStyle.None;
                else
                    return System.Windows.Forms.BorderStyle.FixedSingle;
            }
            // Assigned values are ignored, so only BorderWidth decides the style.
            set { }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is painted first so the border drawn below lies on top of it.
            base.OnPaintBackground(e);

            if (this.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
            {
                using (Pen p = new Pen(_borderColor, _borderWidth))
                {
                    Rectangle rectBorder = this.ClientRectangle;
                    // DrawRectangle covers Width+1 pixels, so shrinking by the pen width keeps the
                    // right and bottom edges visible: a 100x50 client with width 1 gives 99x49.
                    rectBorder.Width = rectBorder.Width - _borderWidth;
                    rectBorder.Height = rectBorder.Height - _borderWidth;
                    e.Graphics.DrawRectangle(p, rectBorder);
                }
            }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // Keeps the display origin offset by the border after each resize.
            this.SetDisplayRectLocation(_borderWidth, _borderWidth);
        }
    }
}
