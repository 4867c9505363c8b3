/*
 * PictureBox used as a flat button. Its background is highlighted while the mouse is over it and
 * turns transparent when the mouse leaves, and its tooltip is built from Hint and HintTitle.
 */
using System.Windows.Forms;
using System.Drawing;

namespace LegislatorWord.Document.UserControlsAndForms.Controls
{
	class SuperFlatButton : PictureBox
	{
		private string m_Hint = string.Empty;
		private string m_HintTitle = string.Empty;

		public string Hint
		{
			get { return m_Hint; }
			set { m_Hint = value; SetHint(); this.Invalidate(); }
		}

		public string HintTitle
		{
			get { return m_HintTitle; }
			set { m_HintTitle = value; SetHint(); this.Invalidate(); }
		}

		#region constructor
		public SuperFlatButton()
		{
			SetHint();
		}
		#endregion

		#region Private Methods
		private void SetHint()
		{
			// Each call creates a new ToolTip, and this runs once in the constructor and again on
			// every Hint or HintTitle assignment.
			ToolTip t = new ToolTip();
			t.ToolTipTitle = m_HintTitle;
			t.SetToolTip(this, m_Hint);
		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			base.OnMouseEnter(e);
			// Enter, move and hover all set the highlight, so it is applied again on any of these
			// events while the mouse is over the button.
			SetActiveBackground();
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove(e);
			SetActiveBackground();
		}

		protected override void OnMouseHover(System.EventArgs e)
		{
			base.OnMouseHover(e);
			SetActiveBackground();
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			SetNormalBackground();
		}

		private void SetNormalBackground()
		{
			this.BackColor = Color.Transparent;
		}

		private void SetActiveBackground()
		{
			this.BackColor = Color.FromArgb(213, 225, 242);
		}
		#endregion

	}
}
