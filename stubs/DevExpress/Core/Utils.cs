// Stand-in for DevExpress Utils (not served): appearances, text options, image collections, tool tips and the
// small enums that the designer code sets. Appearance values are kept and handed to the Windows Forms control that shows them.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, NoWrap, Wrap }
    public enum Locations { Default, Left, Top }
    public enum ToolTipIconType { None, Hand }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;

        public TextOptions() { }
        public TextOptions(AppearanceObject owner) { this.owner = owner; }

        public HorzAlignment HAlignment { get => hAlignment; set { hAlignment = value; owner?.OnChanged(); } }
        public VertAlignment VAlignment { get => vAlignment; set { vAlignment = value; owner?.OnChanged(); } }
        public WordWrap WordWrap { get => wordWrap; set { wordWrap = value; owner?.OnChanged(); } }

        /// <summary>The alignment as a Windows Forms content alignment (top left when nothing is set).</summary>
        public ContentAlignment ToContentAlignment(ContentAlignment whenDefault)
        {
            if (hAlignment == HorzAlignment.Default && vAlignment == VertAlignment.Default) return whenDefault;
            int col = hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : 0;
            int row = vAlignment == VertAlignment.Center ? 1 : vAlignment == VertAlignment.Bottom ? 2 : 0;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
        public bool UseImageAlign { get; set; }
    }

    /// <summary>Colours, font, image and text options of a part of a control; the owner listens to Changed.</summary>
    public class AppearanceObject : IDisposable
    {
        private Font font;
        private Color foreColor, backColor, backColor2, borderColor;
        private Image image;
        private ContentAlignment imageAlign;

        public AppearanceObject() { TextOptions = new TextOptions(this); Options = new AppearanceOptions(); }

        public event EventHandler Changed;

        public Font Font { get => font ?? Control.DefaultFont; set { font = value; Options.UseFont = value != null; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get => backColor2; set { backColor2 = value; OnChanged(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
        public Image Image { get => image; set { image = value; Options.UseImage = value != null; OnChanged(); } }
        public ContentAlignment ImageAlign { get => imageAlign; set { imageAlign = value; OnChanged(); } }
        public TextOptions TextOptions { get; }
        public AppearanceOptions Options { get; }
        public bool HasFont => font != null;

        public void Assign(AppearanceObject source)
        {
            if (source == null) return;
            font = source.font; foreColor = source.foreColor; backColor = source.backColor; borderColor = source.borderColor; image = source.image;
            OnChanged();
        }

        public void Reset() { font = null; foreColor = backColor = borderColor = Color.Empty; image = null; OnChanged(); }

        public StringFormat GetStringFormat() => GetStringFormat(TextOptions);

        /// <summary>A string format from these text options, or from the given defaults where nothing is set here.</summary>
        public StringFormat GetStringFormat(TextOptions defaults)
        {
            var options = Options.UseTextOptions || defaults == null ? TextOptions : defaults;
            var format = new StringFormat();
            format.Alignment = options.HAlignment == HorzAlignment.Center ? StringAlignment.Center : options.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = options.VAlignment == VertAlignment.Top ? StringAlignment.Near : options.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (options.WordWrap == WordWrap.NoWrap) format.FormatFlags |= StringFormatFlags.NoWrap;
            return format;
        }

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds, Font font, Brush brush, StringFormat format)
            => cache.DrawString(text, font, brush, bounds, format);

        public Brush GetForeBrush(Drawing.GraphicsCache cache) => cache.GetSolidBrush(foreColor.IsEmpty ? SystemColors.ControlText : foreColor);

        /// <summary>Hands the set colours and font to a Windows Forms control.</summary>
        public void ApplyTo(Control control)
        {
            if (control == null) return;
            if (font != null) control.Font = font;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (!backColor.IsEmpty && backColor.A == 255) control.BackColor = backColor;
        }

        protected internal virtual void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public void Dispose() { }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
    }

    /// <summary>The appearances of one element in its states (normal, hovered, pressed, disabled).</summary>
    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    /// <summary>
    /// The stream of a designer's image collection. Here it is read from a picture that holds the
    /// collection's square images side by side (a form's resource names it); the art is missing,
    /// so those pictures are blank.
    /// </summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer() { }

        public ImageCollectionStreamer(System.IO.Stream stream)
        {
            using (var strip = new Bitmap(stream))
            {
                for (int x = 0; x + strip.Height <= strip.Width; x += strip.Height)
                    Images.Add(strip.Clone(new Rectangle(x, 0, strip.Height, strip.Height), strip.PixelFormat));
            }
        }

        internal System.Collections.Generic.List<Image> Images { get; } = new System.Collections.Generic.List<Image>();
    }

    /// <summary>Images kept by index and key, as an image list does.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageList list = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }

        public ImageList.ImageCollection Images => list.Images;
        public Size ImageSize { get => list.ImageSize; set => list.ImageSize = value; }
        private ImageCollectionStreamer imageStream;

        public ImageCollectionStreamer ImageStream
        {
            get => imageStream;
            set
            {
                imageStream = value;
                if (value != null) foreach (var image in value.Images) list.Images.Add(image);
            }
        }
        public ImageList ImageList => list;

        public void AddImage(Image image) => list.Images.Add(image);
        public void AddImage(Image image, string key) => list.Images.Add(key, image);
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ToolTipItemBase { }

    public class ToolTipItem : ToolTipItemBase
    {
        public DefaultBoolean AllowHtmlText { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipSeparatorItem : ToolTipItemBase { }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>The tip's text lines, one an item.</summary>
        public override string ToString()
        {
            var lines = new System.Collections.Generic.List<string>();
            foreach (var item in Items) if (item is ToolTipItem tip && !string.IsNullOrEmpty(tip.Text)) lines.Add(tip.Text);
            return string.Join(Environment.NewLine, lines);
        }

    }

    public class ToolTipItemCollection : System.Collections.ObjectModel.Collection<ToolTipItemBase>
    {
        public ToolTipItem Add(string text) { var item = new ToolTipItem { Text = text }; Add(item); return item; }
        public ToolTipTitleItem AddTitle(string text) { var item = new ToolTipTitleItem { Text = text }; Add(item); return item; }
        public void AddSeparator() => Add(new ToolTipSeparatorItem());
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    /// <summary>Fonts made once for each base font and style.</summary>
    public class ResourceCache
    {
        private readonly System.Collections.Generic.Dictionary<(Font, FontStyle), Font> fonts = new System.Collections.Generic.Dictionary<(Font, FontStyle), Font>();
        public static ResourceCache DefaultCache { get; } = new ResourceCache();

        public Font GetFont(Font font, FontStyle style)
        {
            if (font.Style == style) return font;
            if (!fonts.TryGetValue((font, style), out var result)) fonts[(font, style)] = result = new Font(font, style);
            return result;
        }
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object @object, string text) { Object = @object; Text = text; }
        public object Object { get; }
        public string Text { get; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Asks its handlers which tip to show for the point under the mouse of the controls that use it, and shows it.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private object shownObject;

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        internal void Attach(Control control) => control.MouseMove += (s, e) => Show(control, e.Location);

        private void Show(Control control, Point position)
        {
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            GetActiveObjectInfo?.Invoke(this, args);
            if (Equals(args.Info?.Object, shownObject)) return;
            shownObject = args.Info?.Object;
            if (args.Info == null) toolTip.Hide(control); else toolTip.Show(args.Info.Text, control, position.X + 12, position.Y + 12);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4 }
    public enum ImageLayoutMode { Default, MiddleCenter, ZoomInside, Squeeze }

    /// <summary>A graphics with its brushes, made once for each colour.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly System.Collections.Generic.Dictionary<Color, SolidBrush> brushes = new System.Collections.Generic.Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public GraphicsCache(PaintEventArgs e) : this(e.Graphics) { }

        public Graphics Graphics { get; }

        public Brush GetSolidBrush(Color color)
        {
            if (!brushes.TryGetValue(color, out var brush)) brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format) => Graphics.DrawString(text ?? string.Empty, font, brush, bounds, format);

        public void Dispose() { foreach (var brush in brushes.Values) brush.Dispose(); brushes.Clear(); }
    }
}
