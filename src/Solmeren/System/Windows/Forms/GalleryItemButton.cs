/*
 * Presents a clickable image button by hosting a borderless DevExpress gallery, docked to fill the
 * control, with one group holding one item. InitializeComponent creates that item. The Item
 * property fetches it again on every access, and the caption, description, image and colour
 * properties pass straight through to it. ButtonImageSize maps its enum value onto the gallery's
 * image size, and the Layout handler keeps the item sized to the control. When ShowSimpleText is
 * set, a custom-draw handler replaces the gallery's caption drawing, and gallery item clicks are
 * re-raised as this control's own Click.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.Utils;

namespace System.Windows.Forms
{
    /// <summary>
    /// Image button built from a borderless single-item gallery docked to fill the control.
    /// Caption, description and image are read from and written to that item.
    /// </summary>
    [DefaultEvent("Click")]
    public class GalleryItemButton : UserControl
    {
        #region Variables

        /// <summary>
        /// Defaults to false, so the gallery draws captions itself until ShowSimpleText is set. The
        /// custom-draw handler reads this field on every paint.
        /// </summary>
        bool showSimpleText;

        /// <summary>
        /// Starts as None without the setter having run, so the gallery keeps its own image size
        /// until ButtonImageSize is assigned.
        /// </summary>
        GalleryItemButtonSize buttonImageSize;

        /// <summary>
        /// Each entry is square, so matching by Width alone picks one size. Index 0, the 80×80
        /// entry, is the fallback used when the ButtonImageSize setter throws.
        /// </summary>
        readonly ReadOnlyCollection<Size> Sizes = new ReadOnlyCollection<Size>(
            new Size[5] { new Size(80, 80), new Size(48, 48), new Size(32, 32), new Size(24, 24), new Size(16, 16) }
            );

        Color backColor = Color.Transparent;
        #endregion

        #region Properties

        /// <summary>
        /// The first item of the first group, created in InitializeComponent. Null if the gallery
        /// has no such item.
        /// </summary>
        GalleryItem Item
        {
            get
            {
                try
                {
                    // Indexing throws when there is no group or no item. The empty catch below
                    // turns that into the null return.
                    return galleryControl.Gallery.Groups[0].Items[0];
                }
                catch (Exception)
                {

                }
                return null;
            }
        }

        [Browsable(false)]
        public override Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                try
                {
                    if (base.BackColor != backColor) base.BackColor = backColor;
                }
                catch
                {

                }
            }
        }
        

        #region Gallery item

        /// <summary>
        /// Sets caption and description colours for all four item states. Descriptions use the
        /// Dark() variant of the same colour.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // The control's own ForeColor changes even when the item is missing. Only the item
                // colours depend on the check below.
                base.ForeColor = value;
                if (Item.IsNotNull())
                {
                    Item.AppearanceCaption.Normal.ForeColor = value;
                    Item.AppearanceDescription.Normal.ForeColor = value.Dark();
                    Item.AppearanceCaption.Hovered.ForeColor = value;
                    Item.AppearanceDescription.Hovered.ForeColor = value.Dark();
                    Item.AppearanceCaption.Pressed.ForeColor = value;
                    Item.AppearanceDescription.Pressed.ForeColor = value.Dark();
                    Item.AppearanceCaption.Disabled.ForeColor = value;
                    Item.AppearanceDescription.Disabled.ForeColor = value.Dark();
                }
            }
        }

        #region Button

        [Category("Custom"), Description("Image size.")]
        public GalleryItemButtonSize ButtonImageSize
        {
            get
            {
                return buttonImageSize;
            }
            // The enum value is the pixel width looked up in Sizes, so Large (48) gives 48×48.
            // None (0) matches no entry, which makes ImageSize Size.Empty and drops the
            // image-to-text gap from 10 to 0. On error, 80×80 is used.
            set
            {
                buttonImageSize = value;
                try
                {
                    // FirstOrDefault is used rather than First, so an unmatched width gives
                    // Size.Empty and does not throw.
                    galleryControl.Gallery.ImageSize = Sizes.Where(x => x.Width == (int)buttonImageSize).FirstOrDefault();
                    if (value == GalleryItemButtonSize.None)
                    {
                        galleryControl.Gallery.DistanceItemImageToText = 0;
                    }
                    else
                    {
                        galleryControl.Gallery.DistanceItemImageToText = 10;
                    }
                }
                catch
                {
                    // Only reached if the assignments above throw. The gap to the text is then
                    // left at whatever it was before.
                    galleryControl.Gallery.ImageSize = Sizes[0];
                }
                finally
                {
                    // Runs after both the normal and the failing path, so the control repaints in
                    // either case.
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// This property, DescriptionText and Image return empty string or null, and ignore writes,
        /// when the item is missing. The control is repainted on every write.
        /// </summary>
        public string HeaderText
        {
            get
            {
                if (Item.IsNotNull())
                {
                    return Item.Caption;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (Item.IsNotNull())
                {
                    Item.Caption = value;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// When true, the caption is drawn by the custom-draw handler instead of the gallery.
        /// </summary>
        public bool ShowSimpleText
        {
            get
            {
                return showSimpleText;
            }
            set
            {
                showSimpleText = value;
                this.Invalidate();
            }
        }

        public string DescriptionText
        {
            get
            {
                if (Item.IsNotNull())
                {
                    return Item.Description;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (Item.IsNotNull())
                {
                    Item.Description = value;
                }
                this.Invalidate();
            }
        }

        public Image Image
        {
            get
            {
                if (Item.IsNotNull())
                {
                    return Item.Image;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (Item.IsNotNull())
                {
                    Item.Image = value;
                }
                this.Invalidate();
            }
        }
        #endregion

        #endregion
        #endregion

        #region Events
        /// <summary>
        /// Hides the inherited Control.Click. It is raised from gallery item clicks because the
        /// docked gallery receives the mouse input.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Values are pixel widths matched against Sizes.
        /// </summary>
        public enum GalleryItemButtonSize
        {
            None = 0,
            Small = 16,
            Default = 32,
            Large = 48,
            VeryLarge = 80
        }
        #endregion

        #region Constructor
        /// <summary>
        /// All the state the properties rely on is built here. Before InitializeComponent returns,
        /// Item is null and the handlers are not yet attached.
        /// </summary>
        public GalleryItemButton()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Keeps the gallery item inside the control's border and padding: 377×79 with no padding
        /// gives 375×77. Skipped until the handle exists.
        /// </summary>
        private void GalleryItemButtonBase_Layout(object sender, LayoutEventArgs e)
        {
            try
            {
                // Before the handle exists, the layout pass is skipped. The item keeps the 375×77
                // size from InitializeComponent until a later layout.
                if (this.IsHandleCreated)
                {
                    // The 2 pixels match the gallery client placed at (1,1) inside the 377×79
                    // gallery: one pixel at each edge. Padding is subtracted on top of that.
                    galleryControl.Gallery.ItemSize = new Size(Size.Width - (2 + Padding.Left + Padding.Right), Size.Height - (2 + Padding.Top + Padding.Bottom));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies only in ShowSimpleText mode and only to this button's item. With an image, the
        /// caption is drawn within its bounds in regular weight. Without one, it is drawn at the
        /// top in the control's Font, starting at half the item width minus a quarter of the text
        /// width. Example: 375 wide with 100-pixel text gives x = 187 − 25 = 162.
        /// </summary>
        private void galleryControlGallery1_CustomDrawItemText(object sender, GalleryItemCustomDrawEventArgs e)
        {
            // The e.Item check keeps the handler from touching any other item. When showSimpleText
            // is false, e.Handled stays false and the gallery draws its own text.
            if (Item.IsNotNull() && this.showSimpleText && e.Item.Equals(Item))
            {
                GalleryItemViewInfo ii = e.ItemInfo as GalleryItemViewInfo;
                DevExpress.Utils.Drawing.GraphicsCache cache = e.Cache as DevExpress.Utils.Drawing.GraphicsCache;
                // Copies the caption font with a regular style. This font is only used in the
                // with-image branch below.
                Font f = new Font(ii.PaintAppearance.ItemCaptionAppearance.Normal.Font, FontStyle.Regular);

                // Item is the same object as e.Item here, so this tests the image of the item
                // being drawn.
                if (Item.Image.IsNotNull())
                {
                    cache.DrawString(e.Item.Caption, f, ii.PaintAppearance.ItemCaptionAppearance.Normal.GetForeBrush(cache),
                                     ii.CaptionBounds, ii.PaintAppearance.ItemCaptionAppearance.Normal.GetStringFormat());
                }
                else
                {
                    // Measured with this.Font, the same font the string is drawn with below, so
                    // the offset matches the drawn text.
                    Size szText = TextRenderer.MeasureText(e.Item.Caption, this.Font);
                    int MidTextWidth = szText.Width;
                    int MidTextHeight = szText.Height;

                    // The rectangle keeps the full item width but starts at the computed offset,
                    // with y fixed at 0.
                    cache.DrawString(e.Item.Caption,
                                     this.Font,
                                     ii.PaintAppearance.ItemCaptionAppearance.Normal.GetForeBrush(cache),
                                     new Rectangle(
                                        new Point(
                                            (ii.Bounds.Width / 2).ToInt() - (MidTextWidth / 4).ToInt(),
                                             0),
                                        new Size(ii.Bounds.Width, ii.Bounds.Height))
                                     ,
                                     ii.PaintAppearance.ItemCaptionAppearance.Normal.GetStringFormat());
                }
               
                // Suppresses the gallery's own text drawing for this item.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Re-raised with the button, not the gallery, as sender.
        /// </summary>
        private void galleryControl_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
            // With no subscribers, Click is null. The check avoids invoking a null delegate.
            if (Click.IsNotNull())
            {
                // GalleryItemClickEventArgs is passed through as the EventArgs, so handlers can
                // cast it back to reach the clicked item.
                Click(this, e);
            }
        }
        #endregion

        #region Component designer generated
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Filled by the single gallery. Every property reaches the item through this field's
        /// Gallery.
        /// </summary>
        GalleryControl galleryControl;
        /// <summary>
        /// Client area placed one pixel in from the gallery's edge. The Layout handler's 2-pixel
        /// allowance depends on this offset.
        /// </summary>
        GalleryControlClient galleryControlClient1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Control disposal also disposes child controls, which includes
            // galleryControl added in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The single group and item added here are what Item returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.galleryControl = new GalleryControl();
            this.galleryControlClient1 = new GalleryControlClient();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControl)).BeginInit();
            this.galleryControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // galleryControl
            // 
            this.galleryControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.galleryControl.Controls.Add(this.galleryControlClient1);
            this.galleryControl.DesignGalleryGroupIndex = 0;
            this.galleryControl.DesignGalleryItemIndex = 0;
            this.galleryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Disabled.Options.UseTextOptions = true;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Options.UseTextOptions = true;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseTextOptions = true;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Options.UseTextOptions = true;
            this.galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.galleryControl.Gallery.AutoFitColumns = false;
            this.galleryControl.Gallery.BackColor = Color.Transparent;
            this.galleryControl.Gallery.ColumnCount = 1;
            this.galleryControl.Gallery.DistanceItemCaptionToDescription = 3;
            this.galleryControl.Gallery.DrawImageBackground = false;
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            galleryItemGroup1.Caption = "Group1";
            galleryItem1.Caption = "A";
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem1});
            this.galleryControl.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.galleryControl.Gallery.ItemAutoSizeMode = DevExpress.XtraBars.Ribbon.Gallery.GalleryItemAutoSizeMode.Vertical;
            this.galleryControl.Gallery.ItemImageLayout = DevExpress.Utils.Drawing.ImageLayoutMode.ZoomInside;
            this.galleryControl.Gallery.ItemImageLocation = Locations.Left;
            this.galleryControl.Gallery.ItemSize = new System.Drawing.Size(375, 77);
            this.galleryControl.Gallery.RowCount = 1;
            this.galleryControl.Gallery.ShowGroupCaption = false;
            this.galleryControl.Gallery.ShowItemText = true;
            this.galleryControl.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Hide;
            this.galleryControl.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryControl_Gallery_ItemClick);
            this.galleryControl.Gallery.CustomDrawItemText += new DevExpress.XtraBars.Ribbon.GalleryItemCustomDrawEventHandler(this.galleryControlGallery1_CustomDrawItemText);
            this.galleryControl.Location = new System.Drawing.Point(0, 0);
            this.galleryControl.Name = "galleryControl";
            this.galleryControl.Size = new System.Drawing.Size(377, 79);
            this.galleryControl.TabIndex = 0;
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.galleryControl;
            this.galleryControlClient1.Location = new System.Drawing.Point(1, 1);
            this.galleryControlClient1.Size = new System.Drawing.Size(375, 77);
            // 
            // GalleryItemButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.galleryControl);
            this.Name = "GalleryItemButton";
            this.Size = new System.Drawing.Size(377, 79);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.GalleryItemButtonBase_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.galleryControl)).EndInit();
            this.galleryControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
