/*
 * A borderless, topmost progress window that is shown without taking focus, with a header, a
 * message, an optional progress bar and an optional close picture. Callers drive it through
 * setters that change a control only when the value differs, which avoids needless repaints.
 * SetPosition places it on the screen under the mouse pointer, a Paint handler draws a gray frame,
 * and the close picture forwards its click to WaitForm.
 */
using Solmeren.WindowsForms.Splash.Common;
using Solmeren.WindowsForms.Splash.Extensions;
using System;
using System.Windows.Forms;
using System.Drawing;
using Solmeren.WindowsForms.Splash.Properties;

namespace Solmeren.WindowsForms.Splash.Forms
{
  internal partial class ProgressForm : Form
  {
    protected override bool ShowWithoutActivation
    {
      get { return true; }
    }

    public WaitFormPosition CurrentPosition { get; private set; }

    public ProgressForm()
    {
      InitializeComponent();

      Paint += ProgressForm_Paint;
    }

    public void OnActivated(object sender, EventArgs e)
    {
    }

    public void OnLoad(object sender, EventArgs e)
    {
      // Marks the shared controller as activated the first time any instance loads.
      if (!ProgressFormController.IsActivated)
      {
        ProgressFormController.IsActivated = true;
      }
    }

    public void SetBackground(Color background)
    {
      if (BackColor != background)
      {
        BackColor = background;
        // Text colour follows the background's brightness through GetContrastedColor.
        ForeColor = GetContrastedColor(background);
      }
    }

    public void SetHeaderText(string headerText)
    {
      if (lblHeaderText.Text != headerText)
      {
        lblHeaderText.Text = headerText;
      }
    }

    public void SetMessageText(string messageText)
    {
      if (lblMessageText.Text != messageText)
      {
        lblMessageText.Text = messageText;
      }
    }

    public void ShowOffice2013Progress()
    {
      if (progressBar.Style != ProgressBarStyle.Marquee)
      {
        progressBar.Style = ProgressBarStyle.Marquee;
      }
      if (!progressBar.Visible)
      {
        progressBar.Visible = true;
      }
    }

    public void ShowStandardProgress(int value)
    {
       if (progressBar.Style != ProgressBarStyle.Blocks)
      {
        progressBar.Style = ProgressBarStyle.Blocks;
      }

      if (progressBar.Maximum != 100)
      {
        progressBar.Maximum = 100;
      }

      if (progressBar.Minimum != 0)
      {
        progressBar.Minimum = 0;
      }

      // Out-of-range values are clamped, so 150 shows as 100 and -5 as 0; Maximum and Minimum are
      // set first so the assignment stays within range.
      if (value > 100)
        value = 100;

      if (value < 0)
        value = 0;

      if (progressBar.Value != value)
      {
        progressBar.Value = value;
      }

      if (!progressBar.Visible)
      {
        progressBar.Visible = true;
      }
    }

    public void SetPosition(WaitFormPosition position)
    {
      // Uses the screen under the mouse pointer, falling back to the primary screen.
      Screen screen = Screen.FromPoint(Cursor.Position);
      if (screen == null)
        screen = Screen.PrimaryScreen;

      if (position == WaitFormPosition.RightBottom)
      {
        StartPosition = FormStartPosition.Manual;
        // Five pixels from the bottom-right corner: on a 1920 by 1080 screen at the origin, a 359
        // by 128 form lands at Left 1556 and Top 947.
        Left = screen.Bounds.Left + screen.Bounds.Width - (Width + 5);
        Top = screen.Bounds.Top + screen.Bounds.Height - (Height + 5);
      }
      else if (position == WaitFormPosition.CenterOfParent)
      {
        StartPosition = FormStartPosition.Manual;
        // CenterOfParent centres on that screen's bounds; any other value leaves the location as
        // it is but is still recorded.
        Left = screen.Bounds.Left + screen.Bounds.Width / 2 - Width / 2;
        Top = screen.Bounds.Top + screen.Bounds.Height / 2 - Height / 2;
      }

      CurrentPosition = position;
    }

    public void SetCancelButtonVisibility(bool CancelButtonVisibility)
    {
      if (btnClose.Visible != CancelButtonVisibility)
        btnClose.Visible = CancelButtonVisibility;
    }

    /// <summary>
    /// Determines a fore color that contrasts with the given background color.
    /// </summary>
    /// <param name="colorToContrast">Background Color or Control Backcolor</param>
    private Color GetContrastedColor(Color colorToContrast)
    { 
      // Weighted brightness with 299, 587 and 114 per thousand: background (0, 122, 204) gives
      // 94870 / 1000 = 94, below 128, so WhiteSmoke; white gives 255 and dark gray text.
      int color = (((int)colorToContrast.R * 299) + ((int)colorToContrast.G * 587) + ((int)colorToContrast.B * 114)) / 1000;

      if (color < 128)
        return Color.WhiteSmoke;
      else
        return Color.FromArgb(40, 40, 40);
    }

    protected override void DefWndProc(ref Message m)
    {
      switch (m.Msg)
      {
        // Message 0x0021 is answered with 3 instead of default handling; every other message goes
        // to the base.
        case 0x0021:
          m.Result = (IntPtr)3;
          break;
        default:
          base.DefWndProc(ref m);
          break;
      }
    }

    private void ProgressForm_Paint(object sender, PaintEventArgs e)
    {
      // One-pixel DimGray frame around the clip rectangle, inset by one on the right and bottom.
      e.Graphics.DrawRectangle(Pens.DimGray, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      // Forwards to the static WaitForm handler; the form does not close itself here.
      WaitForm.OnClientAbortButtonClick();
    }
  }
}
