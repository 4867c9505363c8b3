/*
 * Draws one template tile. The constructor lays out the designer controls, takes text colours from
 * the host's skin colour and shows the favourite mark, then LoadData fills in the name,
 * description and picture. Clicks on the tile, both labels and the thumbnail panel all go to one
 * handler that raises TemplateClick with the stored template. Mouse enter, hover and move repaint
 * the tile in hover colours, and leave restores a transparent background and the skin-based text
 * colours.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LegislatorWord.Common.Configuration;

namespace VELVENEX.Editor.Word.Controls
{
  internal partial class MagicThumbnailsControl : XtraUserControl
  {
    /// <summary>
    /// Set only by LoadData, and passed back in every TemplateClick through Template.
    /// </summary>
    private LegislatorTemplateInfo template;

    public event LegislatorTemplateInfoClickHandler TemplateClick;
    public LegislatorTemplateInfo Template
    {
      get
      {
        return template;
      }
    }

    /// <summary>
    /// Цвет оформления
    /// </summary>
    Color SkinColor = Color.White;

    public MagicThumbnailsControl(LegislatorTemplateInfo t)
    {
      InitializeComponent();
      SkinColor = this.GetControlSkinColor();
      lblName.ForeColor = SkinColor.GetContrastedColor();
      lblShortDescription.ForeColor = lblName.ForeColor.Light();

      imgFav.Visible = t.Favourite;

      LoadData(t);
    }

    private void LoadData(LegislatorTemplateInfo t)
    {
      template = t;
      lblName.Text = t.Name;

      // With an empty ShortDescription, Description is cut to about two label widths, e.g. 340 px
      // for the designer width of 170 px.
      lblShortDescription.Text = t.ShortDescription.IsNotNullOrEmpty() ? t.ShortDescription :
        t.Description.CutToWidth(this.CreateGraphics(), lblShortDescription.Font, lblShortDescription.Width * 2);

      // Any exception is swallowed, so handlers attached before it stay attached and the tile may
      // show no image.
      try
      {
        this.Click += this_Click;
        lblName.Click += this_Click;
        lblShortDescription.Click += this_Click;
        panelThumb.Click += this_Click;
        panelThumb.Cursor = Cursors.Hand;
        if (t.ImageFileName.FileExists())
        {
          panelThumb.Image = Image.FromFile(t.ImageFileName).ResizeImage(panelThumb.Width, panelThumb.Height, false, false);
        }
      }
      catch
      {

      }
    }

    private void this_Click(object sender, EventArgs e)
    {
      if (TemplateClick.IsNotNull())
      {
        TemplateClick(this, new LegislatorTemplateInfoClickEventArgs(this.Template));
      }
    }

    private void MagicThumbnailsControl_MouseEnter(object sender, EventArgs e)
    {
      SetHoverColor();
    }

    private void SetHoverColor()
    {
      Color contrasted = SkinColor.GetContrastedColor();
      // A contrast colour whose hex text contains 404040 gives a darker background; any other
      // gives a lighter one.
      if (contrasted.ToHex().Contains("404040")) this.BackColor = SkinColor.Dark(); else
        this.BackColor = SkinColor.Light();
      lblName.ForeColor = contrasted;
      // Only the name label ends up lighter; the short description keeps its colour while hovered.
      lblName.ForeColor = lblName.ForeColor.Light();

    }

    private void MagicThumbnailsControl_MouseHover(object sender, EventArgs e)
    {
      SetHoverColor();
    }

    private void MagicThumbnailsControl_MouseLeave(object sender, EventArgs e)
    {
      this.BackColor = Color.Transparent;
      lblName.ForeColor = SkinColor.GetContrastedColor();
      lblShortDescription.ForeColor = ControlPaint.Light(lblName.ForeColor);
    }

    private void MagicThumbnailsControl_MouseMove(object sender, MouseEventArgs e)
    {
      SetHoverColor();
    }

  }
}
