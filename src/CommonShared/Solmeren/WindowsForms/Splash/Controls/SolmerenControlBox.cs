/*
 * A user control holding three SolmerenControlBoxButton children, for minimize, maximize and
 * close, placed left to right 34 pixels apart with one HoverColor passed to all three.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Solmeren.WindowsForms.Splash.Controls
{
  public partial class SolmerenControlBox : UserControl
  {
    private SolmerenControlBoxButton MinimizeButton;
    private SolmerenControlBoxButton MaximizeButton;
    private SolmerenControlBoxButton CloseButton;
    private Color m_HoverColor = Color.White;

    public Color HoverColor
    {
      get { return m_HoverColor; }
      set
      {
        // Children are updated only when the colour actually changes.
        if (value != m_HoverColor)
        {
          MinimizeButton.HoverColor = value;
          MaximizeButton.HoverColor = value;
          CloseButton.HoverColor = value;
        }
        m_HoverColor = value;
      }
    }

    public SolmerenControlBox()
		{
      InitializeComponent();

      // Each child copies HoverColor at creation, which here is still the field's initial white.
      MinimizeButton = new SolmerenControlBoxButton()
      {
        ButtonType = SolmerenControlBoxButtonType.Minimize,
        Location = new Point(0, 0),
        HoverColor = HoverColor
      };

      MaximizeButton = new SolmerenControlBoxButton()
      {
        ButtonType = SolmerenControlBoxButtonType.Maximize,
        Location = new Point(34, 0),
        HoverColor = HoverColor
      };

      CloseButton = new SolmerenControlBoxButton()
      {
        ButtonType = SolmerenControlBoxButtonType.Close,
        Location = new Point(68, 0),
        HoverColor = HoverColor
      };

      Controls.Add(CloseButton);
      Controls.Add(MaximizeButton);
      Controls.Add(MinimizeButton);
    }

    /// <summary>
    /// Passes false to the maximize button's SetButtonPicture; the other two buttons are not
    /// touched.
    /// </summary>
    public void UpdateControlBox()
    {
      MaximizeButton.SetButtonPicture(false);
    }
  }
}
