// Stand-in for DevExpress XtraEditors forms, containers and plain controls (not served): XtraForm is a Form,
// XtraUserControl a UserControl, LabelControl a Label, SimpleButton a Button, PanelControl a Panel, GroupControl a
// captioned panel, XtraScrollableControl a scrolling panel, XtraMessageBox a MessageBox; XtraDialog shows a control over
// a row of dialog buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical, VerticalWithWrap }
    public enum LineLocation { Default, Top, Center, Bottom }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, MiddleLeft, MiddleCenter }
    public enum ImageAlignToText { None, LeftCenter }
    public enum DropDownArrowStyle { Default, Show, Hide, SplitButton }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public UserLookAndFeel LookAndFeel { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Image BackgroundImageStore { get => BackgroundImage; set => BackgroundImage = value; }
        public ImageLayout BackgroundImageLayoutStore { get => BackgroundImageLayout; set => BackgroundImageLayout = value; }
    }

    public class XtraDialogShowingEventArgs : EventArgs
    {
        public XtraDialogShowingEventArgs(XtraForm form, System.Collections.Generic.Dictionary<DialogResult, SimpleButton> buttons) { Form = form; Buttons = buttons; }
        public XtraForm Form { get; }
        public System.Collections.Generic.Dictionary<DialogResult, SimpleButton> Buttons { get; }
    }

    public class XtraDialogArgs
    {
        public Control Content { get; set; }
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; } = { DialogResult.OK };
        public IWin32Window Owner { get; set; }
        public event EventHandler<XtraDialogShowingEventArgs> Showing;
        internal void RaiseShowing(XtraDialogShowingEventArgs e) => Showing?.Invoke(this, e);
    }

    /// <summary>A dialog made around a control: the control over a row of buttons, one for each dialog result.</summary>
    public static class XtraDialog
    {
        public static DialogResult Show(XtraDialogArgs args)
        {
            using (var form = new XtraForm { Text = args.Caption, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, MinimizeBox = false })
            {
                var buttons = new System.Collections.Generic.Dictionary<DialogResult, SimpleButton>();
                var row = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(6) };
                foreach (var result in args.Buttons.Reverse())
                {
                    // Each caption is the DialogResult name, such as "Cancel", whereas DevExpress
                    // uses localized button captions.
                    var button = new SimpleButton { Text = result.ToString(), DialogResult = result };
                    buttons[result] = button;
                    row.Controls.Add(button);
                }
                form.AcceptButton = args.Buttons.Length > 0 ? buttons[args.Buttons[0]] : null;
                if (buttons.TryGetValue(DialogResult.Cancel, out var cancel)) form.CancelButton = cancel;
                args.Content.Dock = DockStyle.Fill;
                form.Controls.Add(args.Content);
                form.Controls.Add(row);
                args.RaiseShowing(new XtraDialogShowingEventArgs(form, buttons));
                try { return args.Owner == null ? form.ShowDialog() : form.ShowDialog(args.Owner); }
                finally { form.Controls.Remove(args.Content); }
            }
        }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { LookAndFeel = new UserLookAndFeel(this); Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public UserLookAndFeel LookAndFeel { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>A label; with a visible line it draws a rule beside its text, as a separator.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => OnAppearanceChanged();
            LookAndFeel = new UserLookAndFeel(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        /// <summary>
        /// Only PlainText reads this flag, so a label with AllowHtmlString set shows its tags as
        /// literal text, whereas DevExpress renders the HTML formatting.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        public bool LineVisible { get; set; }
        public LineLocation LineLocation { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public SuperToolTip SuperTip { get; set; }

        /// <summary>The text without the HTML tags an HTML string carries.</summary>
        public string PlainText => AllowHtmlString ? System.Text.RegularExpressions.Regex.Replace(Text ?? string.Empty, "<[^>]*>", string.Empty) : Text;

        public new LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            // Vertical and VerticalWithWrap switch AutoSize off, so the label keeps a fixed size,
            // whereas in DevExpress they grow the label's height to fit wrapped text.
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }

        private void OnAppearanceChanged()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Image != null) { Image = Appearance.Image; ImageAlign = Appearance.ImageAlign == 0 ? ContentAlignment.MiddleLeft : Appearance.ImageAlign; }
            TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.TopLeft);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!LineVisible) return;
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                var r = ClientRectangle;
                if (LineOrientation == LabelLineOrientation.Vertical) { e.Graphics.DrawLine(pen, r.Width / 2, 0, r.Width / 2, r.Height); return; }
                var textWidth = string.IsNullOrEmpty(Text) ? 0 : TextRenderer.MeasureText(Text, Font).Width + 4;
                int y = LineLocation == LineLocation.Top ? 1 : LineLocation == LineLocation.Bottom ? r.Height - 2 : r.Height / 2;
                e.Graphics.DrawLine(pen, LineLocation == LineLocation.Top || LineLocation == LineLocation.Bottom ? 0 : textWidth, y, r.Width, y);
            }
        }
    }

    /// <summary>A label whose text is a link; a click raises HyperlinkClick.</summary>
    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl() { ForeColor = Color.Blue; Font = new Font(Font, FontStyle.Underline); }
        public event HyperlinkClickEventHandler HyperlinkClick;
        /// <summary>
        /// Any click on the label raises HyperlinkClick, with the whole text as the link, whereas
        /// DevExpress raises it only when a link inside the text is clicked.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Text = Text, Link = Text });
        }
    }

    public class SimpleButton : Button, ISupportInitialize
    {
        public SimpleButton()
        {
            UseVisualStyleBackColor = true;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        public SuperToolTip SuperTip { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }

        public ImageLocation ImageLocation
        {
            get => imageLocation;
            set
            {
                imageLocation = value;
                ImageAlign = value == ImageLocation.MiddleCenter ? ContentAlignment.MiddleCenter : value == ImageLocation.TopCenter ? ContentAlignment.TopCenter : ContentAlignment.MiddleLeft;
                TextImageRelation = value == ImageLocation.TopCenter ? TextImageRelation.ImageAboveText : value == ImageLocation.MiddleCenter ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
            }
        }
        private ImageLocation imageLocation;

        public int ImageToTextIndent { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public ImageAlignToText ImageToTextAlignment { get; set; }
    }

    /// <summary>A button that opens its drop-down menu (a popup menu of the bars) under it.</summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public IDXDropDownControl DropDownControl { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (DropDownControl != null && DropDownArrowStyle != DropDownArrowStyle.SplitButton) { DropDownControl.Show(this, new Point(0, Height)); return; }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DropDownArrowStyle == DropDownArrowStyle.Hide) return;
            int x = Width - 12, y = Height / 2 - 2;
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }

    /// <summary>What a drop-down button opens.</summary>
    public interface IDXDropDownControl
    {
        void Show(Control owner, Point location);
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            // Every style other than NoBorder becomes the same single flat line, whereas
            // DevExpress draws different borders for each style.
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>A panel with its caption drawn in a band at its top.</summary>
    public class GroupControl : PanelControl
    {
        private bool showCaption = true;

        public GroupControl()
        {
            ResizeRedraw = true;
            UpdatePadding();
        }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public bool ShowCaption { get => showCaption; set { showCaption = value; UpdatePadding(); Invalidate(); } }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }

        private void UpdatePadding() => Padding = new Padding(2, showCaption ? Font.Height + 6 : 2, 2, 2);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            var band = new Rectangle(0, 0, Width, Font.Height + 4);
            using (var brush = new SolidBrush(AppearanceCaption.BackColor.IsEmpty ? SystemColors.ControlLight : AppearanceCaption.BackColor))
                e.Graphics.FillRectangle(brush, band);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.HasFont ? AppearanceCaption.Font : Font, new Point(4, 2),
                AppearanceCaption.ForeColor.IsEmpty ? ForeColor : AppearanceCaption.ForeColor);
        }
    }

    public class XtraScrollableControl : ScrollableControl, ISupportInitialize
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        public bool AllowTouchScroll { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows the standard Windows message box, not the skinned DevExpress one.
        /// </summary>
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
        /// <summary>An error provider.</summary>
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : base(container) { }
    }
}
