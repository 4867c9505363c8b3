/*
 * Panel that draws a 2-pixel border in BorderColor, which is transparent until it is set. Setting
 * it invalidates the panel so it repaints.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LegislatorWord.Document.UserControlsAndForms.Controls
{
	class CustomPanel : Panel
	{
		private Color colorBorder = Color.Transparent;

		public CustomPanel()
			: base()
		{
			this.SetStyle(ControlStyles.UserPaint, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The rectangle is the clip area, so the border traces the region being repainted.
			e.Graphics.DrawRectangle(new Pen(new SolidBrush(colorBorder), 2), e.ClipRectangle);
		}

		public Color BorderColor
		{
			get { return colorBorder; }
			set
			{
				colorBorder = value;
				this.Invalidate();
			}
		}
	}

}
