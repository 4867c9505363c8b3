/*
 * A clickable user control that draws a docked label as a flat button and switches its colours and
 * image as the mouse enters and leaves. ButtonType picks one of three modes. Standard shows a
 * grayscale copy of Image at rest and the full-colour image on hover. Decorator swaps between the
 * ArrowLight and ArrowNormal resources anchored bottom-right. Selected shows no image and acts
 * like a radio group. The label receives all mouse events, and its handlers recolour both the
 * label and this control's base background. A click sets Selected before raising this control's
 * own Click, and selecting one Selected-type button clears every other Selected-type button among
 * the parent's descendants found through GetControls.
 */
using Solmeren.WindowsForms.Splash.Extensions;
using Solmeren.WindowsForms.Splash.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Padding = System.Windows.Forms.Padding;

namespace Solmeren.WindowsForms.Splash.Controls
{
  [DefaultEvent("Click")]
  public partial class SolmerenButton : UserControl
  {
    /// <summary>
    /// Read by the Image setter and by every mouse handler to pick which colour and image rules
    /// apply; the ButtonType setter is the only place it is assigned.
    /// </summary>
    private SolmerenButtonType m_ButtonType;
    /// <summary>
    /// Becomes true only inside SetSelection, and only for Selected-type buttons; the Selected
    /// setter clears it directly when given false.
    /// </summary>
    private bool m_Selected;
    private Color m_HoverColor = Color.FromArgb(0, 122, 204);
    private Color m_HoverForeColor = Color.White;
    /// <summary>
    /// Resting background restored on mouse leave. The BackColor getter returns this field rather
    /// than base.BackColor, because hovering overwrites base.BackColor with HoverColor.
    /// </summary>
    private Color m_BackColor = Color.Transparent;
    private Color m_ForeColor = Color.White;
    private Color m_SelectedColor = Color.White;
    private Color m_SelectedForeColor = Color.Black;
    /// <summary>
    /// Full-colour source image, kept apart from label.Image because Standard buttons show it only
    /// on hover and a grayscale copy otherwise.
    /// </summary>
    private Image m_Image = Resources.ArrowNormal;
    private Padding m_Padding = new Padding(0);

    #region Properties
    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Image Image
    {
      get { return m_Image; }
      set
      {
        m_Image = value;

        // Standard buttons display a grayscale copy; new Bitmap(value) makes that copy so
        // GrayScale, which edits pixels in place, leaves the stored image in colour.
        if (m_ButtonType == SolmerenButtonType.Standard)
        {
          if (value != null)
          {
            label.Image = GrayScale(new Bitmap(value));
          }
          else
          {
            label.Image = null;
          }
        }
        else
        {
          label.Image = value;
        }

        Invalidate();
      }
    }

    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool Selected
    {
      get { return m_Selected; }
      // Setting true goes through SetSelection, which first clears the other Selected-type
      // buttons; for other button types SetSelection leaves m_Selected unchanged, yet the selected
      // colours below are still applied.
      set
      {
        if (value)
        {
          SetSelection();
        }
        else
        {
          m_Selected = value;
        }
        // The image is cleared in both cases, so a Standard or Decorator button shows no picture
        // until the next hover or Image assignment.
        label.Image = null;

        if (value)
        {
          base.BackColor = m_SelectedColor;
          label.BackColor = m_SelectedColor;
          label.ForeColor = m_SelectedForeColor;
        }
        else
        {
          base.BackColor = m_BackColor;
          label.BackColor = m_BackColor;
          label.ForeColor = m_ForeColor;
        }
        Invalidate();
      }
    }

    /// <summary>
    /// True between a mouse move or hover over the label and the next mouse leave; the paint
    /// handler reads it to choose the frame colour.
    /// </summary>
    [Bindable(false)]
    public bool IsHover { get; private set; }

    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), Localizable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Padding TextPadding
    {
      get { return m_Padding; }
      set
      {
        m_Padding = value;
        label.Padding = value;
        Invalidate();
      }
    }

    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public ContentAlignment TextAlign
    {
      get { return label.TextAlign; }
      set
      {
        label.TextAlign = value;
        Invalidate();
      }
    }

    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public ContentAlignment ImageAlign
    {
      get { return label.ImageAlign; }
      set
      {
        label.ImageAlign = value;
        Invalidate();
      }
    }

    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
      get { return label.Text; }
      set
      {
        // The base text is kept in step with the label, though the getter reads only the label.
        base.Text = value;
        label.Text = value;
        Invalidate();
      }
    }

    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color HoverColor
    {
      get { return m_HoverColor; }
      set
      {
        m_HoverColor = value;
        Invalidate();
      }
    }

    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color HoverForeColor
    {
      get { return m_HoverForeColor; }
      set
      {
        m_HoverForeColor = value;
        Invalidate();
      }
    }

    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color SelectedColor
    {
      get { return m_SelectedColor; }
      set
      {
        m_SelectedColor = value;
        Invalidate();
      }
    }

    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color SelectedForeColor
    {
      get { return m_SelectedForeColor; }
      set
      {
        m_SelectedForeColor = value;
        Invalidate();
      }
    }

    [Bindable(true)]
    [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public SolmerenButtonType ButtonType
    {
      get { return m_ButtonType; }
      set
      {
        // The field is stored before Image is assigned, so the Image setter already follows the
        // new type: for Selected, Image = null takes the non-Standard branch and simply clears the
        // label image.
        m_ButtonType = value;

        if (value == SolmerenButtonType.Selected)
        {
          Image = null;
        }
        else if (value == SolmerenButtonType.Decorator)
        {
          // Decorator starts with the light arrow at the bottom-right; hover swaps in ArrowNormal
          // and leave restores ArrowLight. Switching to Standard changes neither m_Image nor the
          // label image.
          Image = Resources.ArrowLight;
          ImageAlign = ContentAlignment.BottomRight;
        }
        Invalidate();
      }
    }

    public override Font Font
    {
      get { return label.Font; }
      set
      {
        // Changing the font also reapplies the resting colours, so any hover or selected colouring
        // on screen is dropped.
        base.Font = value;
        label.Font = value;

        base.BackColor = m_BackColor;
        label.BackColor = m_BackColor;
        label.ForeColor = m_ForeColor;
        Invalidate();
      }
    }

    public override Color BackColor
    {
      get { return m_BackColor; }
      set
      {
        m_BackColor = value;
        base.BackColor = value;
        label.BackColor = value;
        // The label's fore colour is reset from m_ForeColor as well, undoing a hover or selected
        // fore colour.
        label.ForeColor = m_ForeColor;
        Invalidate();
      }
    }

    public override Color ForeColor
    {
      // Returns the base value, which the setter keeps equal to m_ForeColor.
      get { return base.ForeColor; }
      set
      {
        m_ForeColor = value;
        base.ForeColor = value;
        base.BackColor = m_BackColor;
        label.BackColor = m_BackColor;
        label.ForeColor = value;
        Invalidate();
      }
    }
    #endregion

    #region Constructor & Designer
    public SolmerenButton()
    {
      InitializeComponent();

      IsHover = false;
    }
    #endregion

    #region Events
    /// <summary>
    /// Draws a one-pixel frame inside the label's clip rectangle when BorderStyle is not None, in
    /// HoverColor while IsHover is set and ForeColor otherwise. Width - 1 and Height - 1 keep the
    /// right and bottom edges inside: for a 109 by 36 clip the frame spans x 0..108 and y 0..35.
    /// </summary>
    private void label1_Paint(object sender, PaintEventArgs e)
    {
      if (BorderStyle != BorderStyle.None)
      {
        if (IsHover)
        {
          e.Graphics.DrawRectangle(new Pen(HoverColor), e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
        }
        else
        {
          e.Graphics.DrawRectangle(new Pen(ForeColor), e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
        }
      }
      // Then runs this control's own paint processing with the label's event arguments.
      base.OnPaint(e);
    }

    /// <summary>
    /// Applies hover colouring by setting the base background to HoverColor. Decorator then shows
    /// ArrowNormal at the bottom-right. Selected shows no image and keeps the selected colours
    /// while selected. Standard shows the full-colour m_Image.
    /// </summary>
    private void label1_MouseMove(object sender, MouseEventArgs e)
    {
      base.BackColor = HoverColor;

      if (m_ButtonType == SolmerenButtonType.Decorator)
      {
        if (label.Image != Resources.ArrowNormal)
        {
          label.Image = Resources.ArrowNormal;
        }
        label.ImageAlign = ContentAlignment.BottomRight;
        label.BackColor = HoverColor;
        label.ForeColor = HoverForeColor;
      }
      else if (m_ButtonType == SolmerenButtonType.Selected)
      {
        label.Image = null;

        if (m_Selected)
        {
          label.BackColor = SelectedColor;
          label.ForeColor = SelectedForeColor;
        }
        else
        {
          label.BackColor = HoverColor;
          label.ForeColor = HoverForeColor;
        }
      }
      else
      {
        label.Image = m_Image;
        label.BackColor = HoverColor;
        label.ForeColor = HoverForeColor;
      }
      // Marks hover so the next paint draws the frame in HoverColor.
      IsHover = true;
      Invalidate();
    }

    /// <summary>
    /// Same steps as label1_MouseMove, so the hover look is applied when the pointer rests as well
    /// as when it moves.
    /// </summary>
    private void label1_MouseHover(object sender, EventArgs e)
    {
      base.BackColor = HoverColor;

      if (m_ButtonType == SolmerenButtonType.Decorator)
      {
        if (label.Image != Resources.ArrowNormal)
        {
          label.Image = Resources.ArrowNormal;
        }
        label.ImageAlign = ContentAlignment.BottomRight;
        label.BackColor = HoverColor;
        label.ForeColor = HoverForeColor;
      }
      else if (m_ButtonType == SolmerenButtonType.Selected)
      {
        label.Image = null;

        if (m_Selected)
        {
          label.BackColor = SelectedColor;
          label.ForeColor = SelectedForeColor;
        }
        else
        {
          label.BackColor = HoverColor;
          label.ForeColor = HoverForeColor;
        }
      }
      else
      {
        label.Image = m_Image;
        label.BackColor = HoverColor;
        label.ForeColor = HoverForeColor;
      }
      IsHover = true;
      Invalidate();
    }

    /// <summary>
    /// Restores the resting look for each type: Decorator goes back to ArrowLight, a selected
    /// Selected-type button keeps its selected colours, and the rest return to m_BackColor and
    /// m_ForeColor.
    /// </summary>
    private void label1_MouseLeave(object sender, EventArgs e)
    {
      if (m_ButtonType == SolmerenButtonType.Decorator)
      {
        base.BackColor = m_BackColor;
        label.BackColor = m_BackColor;
        label.ForeColor = m_ForeColor;
        label.Image = Resources.ArrowLight;
        label.ImageAlign = ContentAlignment.BottomRight;
      }
      else if (m_ButtonType == SolmerenButtonType.Selected)
      {
        if (m_Selected)
        {
          base.BackColor = SelectedColor;
          label.BackColor = SelectedColor;
          label.ForeColor = SelectedForeColor;
          label.Image = null;
        }
        else
        {
          base.BackColor = m_BackColor;
          label.BackColor = m_BackColor;
          label.ForeColor = m_ForeColor;
          label.Image = null;
        }
      }
      else if (m_ButtonType == SolmerenButtonType.Standard)
      {
        base.BackColor = m_BackColor;
        label.BackColor = m_BackColor;
        label.ForeColor = m_ForeColor;
        // A fresh grayscale copy is built from m_Image on each leave, since hovering put the
        // colour original on the label.
        label.Image = m_Image != null ? GrayScale(new Bitmap(m_Image)) : null;
      }
      // Clearing IsHover makes the next paint use ForeColor for the frame.
      IsHover = false;
      Invalidate();
    }

    /// <summary>
    /// Selection is updated before Click is raised on this control, so Click handlers already see
    /// Selected as true and the other group members cleared.
    /// </summary>
    private void label1_Click(object sender, EventArgs e)
    {
      Selected = true;
      InvokeOnClick(this, e);
    }
    #endregion

    #region Private Functions
    private void SetSelection()
    {
      if (m_ButtonType == SolmerenButtonType.Selected && !m_Selected)
      {
        if (Parent != null)
        {
          // GetControls walks all descendants of the parent, not only direct children, so
          // Selected-type buttons nested in child containers form one group; the list is built in
          // full before the loop runs.
          var selectedParent = Parent.GetControls<SolmerenButton>().Where(x => x.ButtonType == SolmerenButtonType.Selected);
          foreach (SolmerenButton selected in selectedParent)
          {
            // Each other button takes the false branch of its own Selected setter and recolours
            // itself to its resting colours.
            if (selected != this)
            {
              selected.Selected = false;
            }
          }
        }

        // Set only after the others are cleared; the !m_Selected check above makes selecting an
        // already selected button do nothing.
        m_Selected = true;
      }
    }

    /// <summary>
    /// Возвращает ч\б изображение
    /// </summary>
    private Bitmap GrayScale(Bitmap Bmp)
    {
      // Null input gives null. Otherwise pixels of the bitmap passed in are edited in place, row
      // by row.
      if (Bmp == null) return null;

      for (int i = 0; i < Bmp.Height; i++)
      {
        for (int j = 0; j < Bmp.Width; j++)
        {
          var c = Bmp.GetPixel(j, i);
          // Fully transparent black pixels are left untouched.
          if (c.A == 0 && c.B == 0 && c.R == 0 && c.G == 0) continue;
          // Plain average of the three channels with alpha kept: R 200, G 100, B 30 gives 330 / 3
          // = 110, so the pixel becomes (A, 110, 110, 110).
          var WBColor = (((int)c.R + (int)c.G + (int)c.B) / 3);

          Bmp.SetPixel(j, i, Color.FromArgb(c.A, WBColor, WBColor, WBColor));
        }
      }

      return Bmp;
    }
    #endregion
  }
}
