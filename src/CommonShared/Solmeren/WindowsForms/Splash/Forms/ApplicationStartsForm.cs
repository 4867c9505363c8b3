using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Deployment.Application;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Solmeren.WindowsForms.Splash.Common;
using Solmeren.WindowsForms.Splash.Common.Icons;
using Solmeren.WindowsForms.Splash.Extensions;
using CommonShared;
using Message = System.Windows.Forms.Message;

namespace Solmeren.WindowsForms.Splash.Forms;

internal class ApplicationStartsForm : Form
{
    /// <summary>
    /// Filled on the first FontInstalled call and shared by every instance afterwards; fonts holds
    /// the family names taken from it.
    /// </summary>
    private static InstalledFontCollection fontsCollection;
    private static List<string> fonts;
    /// <summary>
    /// Last colour filter applied by SetProgramLogo, so the icon is only re-filtered when the
    /// requested filter changes or no image is shown yet.
    /// </summary>
    private LogoColorType currentLogoColorType;
    private MetroSplashTheme currentMetroSplashTheme;
    /// <summary>
    /// The last size request each fitter measured; a request that compares equal skips measuring
    /// and keeps its own size.
    /// </summary>
    private FontSizeData currentProgramNameFontSizeData;
    private FontSizeData currentVersionFontSizeData;
    private readonly IAssemblyInformation assemblyInfo;

    private IContainer components;
    private Panel pnlBottom;
    private Panel pnlAll;
    private PictureBox img;
    private ProgressBar progressBar;
    private Label lblMessage;
    private Label lblDev;
    private Label lblVersionNumber;
    private Label lblCopyright;
    private Label lblRights;
    private Label lblProductVersion;
    private PictureBox pic2;
    private Label lblProductName;
    private PictureBox pic1;

    /// <summary>
    /// Lets the splash window appear without taking focus from whatever window is active.
    /// </summary>
    protected override bool ShowWithoutActivation => true;

    /// <summary>
    /// InitializeComponent must run first because every later step reads or writes the controls.
    /// SetProgramName measures text through Handle, which creates the window handle here, and
    /// SetStartPosition needs the final Width and Height.
    /// </summary>
    public ApplicationStartsForm()
    {
        InitializeComponent();
        assemblyInfo = new AssemblyInformation();
        Text = assemblyInfo.Title;
        Icon = GetProgramIcon();
        Paint += ApplicationStartsForm_Paint;
        SetProgramName();
        SetStartPosition();
    }

    public void OnActivated(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Marks the controller as activated and publishes this window's handle, so other code can
    /// reach the splash window once it has loaded.
    /// </summary>
    public void OnLoad(object sender, EventArgs e)
    {
        if (!ApplicationStartsFormController.IsActivated)
        {
            ApplicationStartsFormController.IsActivated = true;
        }

        ApplicationStartsFormController.Handle = Handle;
    }

    /// <summary>
    /// The installed-font list is read once and then reused. Names are compared after lower-casing
    /// and trimming both sides, so " calibri " matches "Calibri"; any match returns true.
    /// </summary>
    public static bool FontInstalled(string fontName)
    {
        if (fontsCollection == null)
        {
            fontsCollection = new InstalledFontCollection();
            var fontFamilies = fontsCollection.Families;
            fonts = new List<string>();
            foreach (var ff in fontFamilies)
            {
                fonts.Add(ff.Name);
            }
        }

        return fonts.Where(x => x.ToLower().Trim() == fontName.ToLower().Trim()).Count() > 0;
    }

    /// <summary>
    /// Each known theme colours the two panels and sets the fore colour of every label inside each
    /// panel, with one colour for the main area and one for the bottom strip. A theme not handled
    /// here leaves all colours as they were.
    /// </summary>
    public void SetTheme(MetroSplashTheme theme)
    {
        if (theme == currentMetroSplashTheme)
        {
            return;
        }

        if (theme == MetroSplashTheme.Light)
        {
            pnlBottom.BackColor = "707070".FromHex();
            pnlAll.BackColor = "EAEAEA".FromHex();

            foreach (var l in pnlAll.GetControls<Label>())
            {
                l.ForeColor = "707070".FromHex();
            }

            foreach (var l in pnlBottom.GetControls<Label>())
            {
                l.ForeColor = "EAEAEA".FromHex();
            }
        }
        else if (theme == MetroSplashTheme.Green)
        {
            pnlBottom.BackColor = "2F6B50".FromHex();
            pnlAll.BackColor = "D2EFE2".FromHex();

            foreach (var l in pnlAll.GetControls<Label>())
            {
                l.ForeColor = "2F6B50".FromHex();
            }

            foreach (var l in pnlBottom.GetControls<Label>())
            {
                l.ForeColor = "D2EFE2".FromHex();
            }
        }
        else if (theme == MetroSplashTheme.Sea)
        {
            pnlBottom.BackColor = "175266".FromHex();
            pnlAll.BackColor = "B1C5CC".FromHex();

            foreach (var l in pnlAll.GetControls<Label>())
            {
                l.ForeColor = "175266".FromHex();
            }

            foreach (var l in pnlBottom.GetControls<Label>())
            {
                l.ForeColor = "FEFEFE".FromHex();
            }
        }
        else if (theme == MetroSplashTheme.VioletLight)
        {
            pnlBottom.BackColor = "3F5882".FromHex();
            pnlAll.BackColor = "9CAAC1".FromHex();

            foreach (var l in pnlAll.GetControls<Label>())
            {
                l.ForeColor = "2B3B58".FromHex();
            }

            foreach (var l in pnlBottom.GetControls<Label>())
            {
                l.ForeColor = "FEFEFE".FromHex();
            }
        }
        else if (theme == MetroSplashTheme.Blue)
        {
            pnlBottom.BackColor = "006BA0".FromHex();
            pnlAll.BackColor = "E8EFF2".FromHex();

            foreach (var l in pnlAll.GetControls<Label>())
            {
                l.ForeColor = "006BA0".FromHex();
            }

            foreach (var l in pnlBottom.GetControls<Label>())
            {
                l.ForeColor = "CAE9F7".FromHex();
            }
        }
        else if (theme == MetroSplashTheme.Violet)
        {
            pnlBottom.BackColor = "1B1464".FromHex();
            pnlAll.BackColor = "A6A2C2".FromHex();

            foreach (var l in pnlAll.GetControls<Label>())
            {
                l.ForeColor = "1B1464".FromHex();
            }

            foreach (var l in pnlBottom.GetControls<Label>())
            {
                l.ForeColor = "A6A2C2".FromHex();
            }
        }
        else if (theme == MetroSplashTheme.Dark)
        {
            pnlBottom.BackColor = "252526".FromHex();
            pnlAll.BackColor = "2D2D30".FromHex();

            foreach (var l in pnlAll.GetControls<Label>())
            {
                l.ForeColor = "ADADAD".FromHex();
            }

            foreach (var l in pnlBottom.GetControls<Label>())
            {
                l.ForeColor = "F2F2F2".FromHex();
            }
        }
        else if (theme == MetroSplashTheme.Gray)
        {
            pnlBottom.BackColor = "E3E3E3".FromHex();
            pnlAll.BackColor = "F3F3F3".FromHex();

            foreach (var l in pnlAll.GetControls<Label>())
            {
                l.ForeColor = "3B3B3B".FromHex();
            }

            foreach (var l in pnlBottom.GetControls<Label>())
            {
                l.ForeColor = "666666".FromHex();
            }
        }
        else if (theme == MetroSplashTheme.Red)
        {
            pnlBottom.BackColor = "BB141A".FromHex();
            pnlAll.BackColor = "E5E5E6".FromHex();

            foreach (var l in pnlAll.GetControls<Label>())
            {
                l.ForeColor = "3B3B3B".FromHex();
            }

            foreach (var l in pnlBottom.GetControls<Label>())
            {
                l.ForeColor = "F5DEDE".FromHex();
            }
        }
    }

    /// <summary>
    /// Setting the text also makes the message label visible. Both properties are assigned only
    /// when they differ, which avoids needless repaints on repeated calls.
    /// </summary>
    public void SetMessageText(string text)
    {
        if (text != lblMessage.Text)
        {
            lblMessage.Text = text;
        }

        if (!lblMessage.Visible)
        {
            lblMessage.Visible = true;
        }
    }

    /// <summary>
    /// Hides and clears the animated loader image and uses the progress bar instead. The value is
    /// clamped to 0..100, so 150 becomes 100 and -5 becomes 0. A value of exactly 1 switches the
    /// bar to marquee mode (indeterminate), and any other value shows a continuous bar filled to
    /// that percentage.
    /// </summary>
    public void ShowStandardProgress(int value)
    {
        img.Visible = false;
        img.Image = null;

        if (progressBar.Maximum != 100)
        {
            progressBar.Maximum = 100;
        }

        if (progressBar.Minimum != 0)
        {
            progressBar.Minimum = 0;
        }

        if (value > 100)
        {
            value = 100;
        }

        if (value < 0)
        {
            value = 0;
        }

        if (value == 1)
        {
            if (progressBar.Style != ProgressBarStyle.Marquee)
            {
                progressBar.Style = ProgressBarStyle.Marquee;
            }
        }
        else
        {
            if (progressBar.Style != ProgressBarStyle.Continuous)
            {
                progressBar.Style = ProgressBarStyle.Continuous;
            }
        }

        if (progressBar.Value != value)
        {
            progressBar.Value = value;
        }

        if (!progressBar.Visible)
        {
            progressBar.Visible = true;
        }
    }

    /// <summary>
    /// The reverse of ShowStandardProgress: it hides the bar and message and shows the animated
    /// loader. The image is loaded only when none is set, because assigning it again on every call
    /// would restart the animation.
    /// </summary>
    public void ShowOffice2013Progress()
    {
        progressBar.Visible = false;
        lblMessage.Visible = false;

        if (img.Image.IsNull())
        {
            img.Image = Properties.Resources.animated_loader;
        }

        if (!img.Visible)
        {
            img.Visible = true;
        }
    }

    /// <summary>
    /// When no icon is passed, the executable's extra-large shell icon is used. The icon is
    /// converted to a new bitmap, and the White, GrayScale and Black filters then rewrite that
    /// bitmap pixel by pixel. A colour type not listed in the switch leaves the previous image in
    /// place while currentLogoColorType is still updated.
    /// </summary>
    public void SetProgramLogo(LogoColorType colorType, Icon icon = null)
    {
        if (colorType != currentLogoColorType || pic1.Image.IsNull())
        {
            currentLogoColorType = colorType;

            if (icon.IsNull())
            {
                var imagesList = new SysImageList(SysImageListSize.extraLargeIcons);
                icon = imagesList.Icon(Application.ExecutablePath);
            }

            if (icon.IsNotNull())
            {
                var bitmap = icon.ToBitmap();

                switch (colorType)
                {
                    case LogoColorType.Orginal:
                        pic1.Image = bitmap;
                        break;

                    case LogoColorType.White:
                        pic1.Image = WhiteScale(bitmap);
                        break;

                    case LogoColorType.GrayScale:
                        pic1.Image = GrayScale(bitmap);
                        break;

                    case LogoColorType.Black:
                        pic1.Image = BlackScale(bitmap);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Builds the text with GetApplicationTypeText, then shrinks the font until the text fits the
    /// label's width minus its left and right margins. The new Font is created only when the fitted
    /// size differs. The composed text is returned to the caller.
    /// </summary>
    public string SetProgramVersion(string text, bool addYear, bool addVerInfo)
    {
        var v = GetApplicationTypeText(text, addYear, addVerInfo, assemblyInfo);
        var fontSize = SetProgramVersionFontSize(new FontSizeData
        {
            Text = v,
            FontFamily = lblProductVersion.Font.FontFamily.Name,
            FontSize = lblProductVersion.Font.Size,
            Width = lblProductVersion.Width - (lblProductVersion.Margin.Left + lblProductVersion.Margin.Right)
        });

        if (fontSize != lblProductVersion.Font.Size)
        {
            lblProductVersion.Font = new Font(lblProductVersion.Font.FontFamily.Name, fontSize);
        }

        if (v != lblProductVersion.Text)
        {
            lblProductVersion.Text = v;
        }

        return v;
    }

    /// <summary>
    /// The ClickOnce version, or null when the program was not installed by ClickOnce. It stands in
    /// its own method so that a runtime without ClickOnce (Mono's System.Deployment is empty) fails
    /// inside the caller's try instead of in the constructor.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static Version GetClickOnceVersion()
    {
        return ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.CurrentVersion : null;
    }

    /// <summary>
    /// Falls back to the embedded icon when the shell image list lookup throws.
    /// </summary>
    private Icon GetProgramIcon()
    {
        try
        {
            return new SysImageList().Icon(Application.ExecutablePath);
        }
        catch
        {
            return Properties.Resources.favicon;
        }
    }

    /// <summary>
    /// Fills every fixed label once during construction. The product name is fitted to its label's
    /// usable width first, and the version label is then built from the entry assembly version, any
    /// ClickOnce version and the executable's build time.
    /// </summary>
    private void SetProgramName()
    {
        var productName = assemblyInfo.Title;

        var fontSize = SetProgramNameFontSize(new FontSizeData
        {
            Text = productName,
            FontFamily = lblProductName.Font.FontFamily.Name,
            FontSize = lblProductName.Font.Size,
            Width = lblProductName.Width - (lblProductName.Margin.Left + lblProductName.Margin.Right)
        });

        if (fontSize != lblProductName.Font.Size)
        {
            lblProductName.Font = new Font(lblProductName.Font.FontFamily.Name, fontSize);
            lblProductName.Update();
        }

        if (lblProductName.Text != productName)
        {
            lblProductName.Text = productName;
        }

        lblProductVersion.Text = string.Empty;

        var copyright = $"© 2002-{DateTime.Now.Year} Example Soft Sp. z o.o.\r\nWszelkie prawa zastrzeżone.";
        if (lblCopyright.Text != copyright)
        {
            lblCopyright.Text = copyright;
        }

        lblVersionNumber.Text = string.Empty;

        // Any failure inside the try, including a runtime without ClickOnce, is swallowed, leaving
        // the label empty so only the assembly version is shown.
        var v = Assembly.GetEntryAssembly().GetName().Version;
        try
        {
            var iv = GetClickOnceVersion();
            if (iv != null)
            {
                if (v.ToString() != iv.ToString())
                {
                    lblVersionNumber.Text = "ClickOnce " + iv.ToString() + " ";
                }
                else
                {
                    lblVersionNumber.Text = "ClickOnce ";
                }
            }
        }
        catch
        {
        }

        // The lower-case word continues a line that already has the ClickOnce prefix; otherwise it
        // starts the line and is capitalised.
        if (lblVersionNumber.Text.IsNotNullOrEmpty())
        {
            lblVersionNumber.Text += "wersja ";
        }
        else
        {
            lblVersionNumber.Text += "Wersja ";
        }

        // GetDateName formats the build time read from the executable's header, with the given
        // prefix.
        lblVersionNumber.Text += v.ToString() + RetrieveLinkerTimestamp().GetDateName(" z dnia");

        // Developer builds append any non-null DevInfo after a space, while production builds
        // append it with a " v." prefix, and only when it is also non-empty.
        if (assemblyInfo.IsDeveloperVersion)
        {
            var text = "Edycja przedprodukcyjna";
            var dv = assemblyInfo.DevInfo;
            if (dv.IsNotNull())
            {
                text += " " + dv;
            }

            if (lblDev.Text != text)
            {
                lblDev.Text = text;
            }
        }
        else
        {
            var text = "Edycja produkcyjna";
            var dv = assemblyInfo.DevInfo;
            if (dv.IsNotNullOrEmpty())
            {
                text += " v." + dv;
            }

            if (lblDev.Text != text)
            {
                lblDev.Text = text;
            }
        }

        // Replaces only the font family when the preferred font is installed, keeping the size
        // already chosen. Otherwise the fonts set in the designer stay in use.
        if (FontInstalled("Segoe UI Light"))
        {
            lblProductName.Font = new Font("Segoe UI Light", lblProductName.Font.Size);
            lblProductVersion.Font = new Font("Segoe UI Light", lblProductVersion.Font.Size);
        }

        if (FontInstalled("Calibri"))
        {
            lblCopyright.Font = new Font("Calibri", lblCopyright.Font.Size);
            lblRights.Font = new Font("Calibri", lblRights.Font.Size);
            lblVersionNumber.Font = new Font("Calibri", lblVersionNumber.Font.Size);
            lblDev.Font = new Font("Calibri", lblDev.Font.Size);
            lblMessage.Font = new Font("Calibri", lblMessage.Font.Size);
        }
    }

    /// <summary>
    /// Measures the text in pixels with the current font. If the text is wider than the allowed
    /// width, the size drops by one point and the method calls itself again. Example: 26.25 too
    /// wide, then 25.25 too wide, then 24.25 fits, so 24.25 is returned. Each attempt is cloned
    /// into the cache before measuring, so the next decrement always differs from the cache and is
    /// measured too.
    /// </summary>
    private float SetProgramNameFontSize(FontSizeData data)
    {
        if (data.CompareTo(currentProgramNameFontSizeData) != 0)
        {
            currentProgramNameFontSizeData = data.CloneObject();
            var g = Graphics.FromHwnd(Handle);
            g.PageUnit = GraphicsUnit.Pixel;
            if (g.MeasureString(data.Text, new Font(data.FontFamily, data.FontSize)).Width > data.Width)
            {
                data.FontSize -= 1f;
                return SetProgramNameFontSize(data);
            }
        }

        return data.FontSize;
    }

    /// <summary>
    /// Same fitting loop as SetProgramNameFontSize, but with its own cache, so the name and version
    /// labels do not invalidate each other.
    /// </summary>
    private float SetProgramVersionFontSize(FontSizeData data)
    {
        if (data.CompareTo(currentVersionFontSizeData) != 0)
        {
            currentVersionFontSizeData = data.CloneObject();
            var g = Graphics.FromHwnd(Handle);
            g.PageUnit = GraphicsUnit.Pixel;
            if (g.MeasureString(data.Text, new Font(data.FontFamily, data.FontSize)).Width > data.Width)
            {
                data.FontSize -= 1f;
                return SetProgramVersionFontSize(data);
            }
        }

        return data.FontSize;
    }

    private Bitmap WhiteScale(Bitmap Bmp)
    {
        return WhiteScale(Bmp, false);
    }

    /// <summary>
    /// Every pixel except fully transparent black (0,0,0,0) becomes white with its original alpha,
    /// or fully opaque when solid is set. The bitmap is changed in place and the same instance is
    /// returned.
    /// </summary>
    private Bitmap WhiteScale(Bitmap Bmp, bool solid)
    {
        for (var y = 0; y < Bmp.Height; y++)
        {
            for (var x = 0; x < Bmp.Width; x++)
            {
                var pixelColor = Bmp.GetPixel(x, y);
                if (pixelColor.A != 0 || pixelColor.B != 0 || pixelColor.R != 0 || pixelColor.G != 0)
                {
                    var a = pixelColor.A;

                    if (solid)
                    {
                        a = 255;
                    }

                    Bmp.SetPixel(x, y, Color.FromArgb(a, 255, 255, 255));
                }
            }
        }

        return Bmp;
    }

    /// <summary>
    /// Replaces each pixel's colour with the integer mean of its red, green and blue channels and
    /// keeps its alpha. For example, (200, 100, 0) becomes (100, 100, 100). Fully transparent black
    /// pixels are skipped.
    /// </summary>
    private Bitmap GrayScale(Bitmap Bmp)
    {
        for (var y = 0; y < Bmp.Height; y++)
        {
            for (var x = 0; x < Bmp.Width; x++)
            {
                var pixelColor = Bmp.GetPixel(x, y);
                if (pixelColor.A != 0 || pixelColor.B != 0 || pixelColor.R != 0 || pixelColor.G != 0)
                {
                    var rgb = (pixelColor.R + pixelColor.G + pixelColor.B) / 3;
                    Bmp.SetPixel(x, y, Color.FromArgb(pixelColor.A, rgb, rgb, rgb));
                }
            }
        }

        return Bmp;
    }

    private Bitmap BlackScale(Bitmap Bmp)
    {
        return BlackScale(Bmp, false);
    }

    /// <summary>
    /// Like WhiteScale, but sets every pixel except fully transparent black to black, in place.
    /// </summary>
    private Bitmap BlackScale(Bitmap Bmp, bool solid)
    {
        for (var y = 0; y < Bmp.Height; y++)
        {
            for (var x = 0; x < Bmp.Width; x++)
            {
                var pixelColor = Bmp.GetPixel(x, y);
                if (pixelColor.A != 0 || pixelColor.B != 0 || pixelColor.R != 0 || pixelColor.G != 0)
                {
                    var a = pixelColor.A;

                    if (solid)
                    {
                        a = 0;
                    }

                    Bmp.SetPixel(x, y, Color.FromArgb(a, 0, 0, 0));
                }
            }
        }

        return Bmp;
    }

    /// <summary>
    /// Reads the first 2048 bytes of the entry assembly's file. The 32-bit value at offset 60 of
    /// the DOS header gives the offset of the PE signature. Eight bytes past that is the COFF
    /// header's time stamp, counted in seconds since 1970 UTC. The image header must lie inside the
    /// 2048-byte buffer, or BitConverter throws.
    /// </summary>
    private DateTime RetrieveLinkerTimestamp()
    {
        var p = Assembly.GetEntryAssembly().Location;
        var b = new byte[2048];
        Stream s = null;

        try
        {
            s = new FileStream(p, FileMode.Open, FileAccess.Read);
            s.Read(b, 0, 2048);
        }
        finally
        {
            if (s != null)
            {
                s.Close();
            }
        }

        var i = BitConverter.ToInt32(b, 60);
        var secondsSince1970 = BitConverter.ToInt32(b, i + 8);
        var dt = new DateTime(1970, 1, 1, 0, 0, 0);
        dt = dt.AddSeconds(secondsSince1970);
        // Only the whole-hour part of the local UTC offset is added, so an offset of +5:30 shifts
        // the time by 5 hours.
        dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
        return dt;
    }

    /// <summary>
    /// Centres the window on the screen containing the mouse cursor, falling back to the primary
    /// screen, using the form size set in InitializeComponent.
    /// </summary>
    private void SetStartPosition()
    {
        var scr = Screen.FromPoint(Cursor.Position);

        if (scr.IsNull())
        {
            scr = Screen.PrimaryScreen;
        }

        Left = scr.Bounds.Left + (scr.Bounds.Width / 2) - (Width / 2);
        Top = scr.Bounds.Top + (scr.Bounds.Height / 2) - (Height / 2);
    }

    /// <summary>
    /// Null or empty text yields an empty string, whatever the flags. Otherwise the current year
    /// and a DEV or RTM tag are appended as requested. For example, ("Pro", true, true) on a
    /// developer build gives "Pro" plus the year plus " DEV". When no assembly information is
    /// passed, a new AssemblyInformation is created to read the build type.
    /// </summary>
    internal static string GetApplicationTypeText(string text, bool addYear, bool addVerInfo, IAssemblyInformation assemblyInfo = null)
    {
        var suffix = string.Empty;

        if (string.IsNullOrEmpty(text))
        {
            return suffix;
        }

        suffix += text;

        if (addYear)
        {
            suffix += " " + DateTime.Now.Year;
        }

        if (addVerInfo)
        {
            if (assemblyInfo.IsNull())
            {
                assemblyInfo = new AssemblyInformation();
            }

            if (assemblyInfo.IsDeveloperVersion)
            {
                suffix += " DEV";
            }
            else
            {
                suffix += " RTM";
            }
        }

        return suffix;
    }

    /// <summary>
    /// Window message 33 is answered with result 3 and is not passed to the default handler. Every
    /// other message takes the normal path.
    /// </summary>
    protected override void DefWndProc(ref Message m)
    {
        if (m.Msg == 33)
        {
            m.Result = (IntPtr)3;
        }
        else
        {
            base.DefWndProc(ref m);
        }
    }

    /// <summary>
    /// Draws a one-pixel dim grey frame. The form's one-pixel padding keeps the docked panels from
    /// covering it.
    /// </summary>
    private void ApplicationStartsForm_Paint(object sender, PaintEventArgs e)
    {
        e.Graphics.DrawRectangle(Pens.DimGray, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the bottom panel holds the progress bar, loader image, message, edition and
    /// version labels, and the main panel fills the rest. SetTheme and SetProgramName depend on the
    /// labels belonging to these two panels.
    /// </summary>
    private void InitializeComponent()
    {
        pnlBottom = new Panel();
        img = new PictureBox();
        progressBar = new ProgressBar();
        lblMessage = new Label();
        lblDev = new Label();
        lblVersionNumber = new Label();
        pnlAll = new Panel();
        lblCopyright = new Label();
        lblRights = new Label();
        lblProductVersion = new Label();
        pic2 = new PictureBox();
        lblProductName = new Label();
        pic1 = new PictureBox();
        pnlBottom.SuspendLayout();
        ((ISupportInitialize)img).BeginInit();
        pnlAll.SuspendLayout();
        ((ISupportInitialize)pic2).BeginInit();
        ((ISupportInitialize)pic1).BeginInit();
        SuspendLayout();
        //
        // pnlBottom
        //
        pnlBottom.Controls.Add(img);
        pnlBottom.Controls.Add(progressBar);
        pnlBottom.Controls.Add(lblMessage);
        pnlBottom.Controls.Add(lblDev);
        pnlBottom.Controls.Add(lblVersionNumber);
        pnlBottom.Dock = DockStyle.Bottom;
        pnlBottom.Location = new Point(1, 443);
        pnlBottom.Name = "pnlBottom";
        pnlBottom.Size = new Size(455, 125);
        pnlBottom.TabIndex = 0;
        //
        // img
        //
        img.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        img.Location = new Point(22, 79);
        img.Name = "img";
        img.Size = new Size(396, 20);
        img.SizeMode = PictureBoxSizeMode.CenterImage;
        img.TabIndex = 23;
        img.TabStop = false;
        //
        // progressBar
        //
        progressBar.Location = new Point(195, 99);
        progressBar.Name = "progressBar";
        progressBar.Size = new Size(240, 12);
        progressBar.Style = ProgressBarStyle.Marquee;
        progressBar.TabIndex = 22;
        progressBar.Visible = false;
        //
        // lblMessage
        //
        lblMessage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lblMessage.Location = new Point(192, 81);
        lblMessage.Name = "lblMessage";
        lblMessage.Size = new Size(243, 13);
        lblMessage.TabIndex = 21;
        lblMessage.Text = "Uruchamianie...";
        lblMessage.Visible = false;
        //
        // lblDev
        //
        lblDev.AutoSize = true;
        lblDev.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        lblDev.ForeColor = Color.White;
        lblDev.Location = new Point(31, 39);
        lblDev.Name = "lblDev";
        lblDev.Size = new Size(33, 16);
        lblDev.TabIndex = 20;
        lblDev.Text = "Dev";
        //
        // lblVersionNumber
        //
        lblVersionNumber.AutoSize = true;
        lblVersionNumber.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        lblVersionNumber.ForeColor = Color.White;
        lblVersionNumber.Location = new Point(31, 13);
        lblVersionNumber.Name = "lblVersionNumber";
        lblVersionNumber.Size = new Size(105, 16);
        lblVersionNumber.TabIndex = 19;
        lblVersionNumber.Text = "Version Number";
        //
        // pnlAll
        //
        pnlAll.Controls.Add(lblCopyright);
        pnlAll.Controls.Add(lblRights);
        pnlAll.Controls.Add(lblProductVersion);
        pnlAll.Controls.Add(pic2);
        pnlAll.Controls.Add(lblProductName);
        pnlAll.Controls.Add(pic1);
        pnlAll.Dock = DockStyle.Fill;
        pnlAll.Location = new Point(1, 1);
        pnlAll.Name = "pnlAll";
        pnlAll.Size = new Size(455, 442);
        pnlAll.TabIndex = 1;
        //
        // lblCopyright
        //
        lblCopyright.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        lblCopyright.ForeColor = Color.FromArgb(173, 173, 173);
        lblCopyright.Location = new Point(31, 381);
        lblCopyright.Name = "lblCopyright";
        lblCopyright.Size = new Size(414, 38);
        lblCopyright.TabIndex = 11;
        lblCopyright.Text = "copy";
        //
        // lblRights
        //
        lblRights.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        lblRights.ForeColor = Color.FromArgb(173, 173, 173);
        lblRights.Location = new Point(31, 329);
        lblRights.Name = "lblRights";
        lblRights.Size = new Size(414, 50);
        lblRights.TabIndex = 10;
        lblRights.Text = "Ten program jest chroniony prawem autorskim i umowami międzynarodowymi. Więcej informacji znajduje się w zakładce\r\nPomoc / O programie.";
        //
        // lblProductVersion
        //
        lblProductVersion.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        lblProductVersion.ForeColor = Color.White;
        lblProductVersion.Location = new Point(27, 94);
        lblProductVersion.Name = "lblProductVersion";
        lblProductVersion.Size = new Size(418, 57);
        lblProductVersion.TabIndex = 9;
        lblProductVersion.Text = "product Version";
        //
        // pic2
        //
        pic2.Image = Properties.Resources.Arrow;
        pic2.Location = new Point(1, 92);
        pic2.Name = "pic2";
        pic2.Size = new Size(22, 42);
        pic2.TabIndex = 8;
        pic2.TabStop = false;
        //
        // lblProductName
        //
        lblProductName.Font = new Font("Microsoft Sans Serif", 26.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        lblProductName.ForeColor = Color.White;
        lblProductName.Location = new Point(86, 27);
        lblProductName.Name = "lblProductName";
        lblProductName.Size = new Size(359, 57);
        lblProductName.TabIndex = 7;
        lblProductName.Text = "Legislator";
        //
        // pic1
        //
        pic1.Location = new Point(32, 23);
        pic1.Name = "pic1";
        pic1.Size = new Size(48, 48);
        pic1.SizeMode = PictureBoxSizeMode.Zoom;
        pic1.TabIndex = 6;
        pic1.TabStop = false;
        //
        // ApplicationStartsForm
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(457, 569);
        ControlBox = false;
        Controls.Add(pnlAll);
        Controls.Add(pnlBottom);
        FormBorderStyle = FormBorderStyle.None;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ApplicationStartsForm";
        Padding = new Padding(1);
        StartPosition = FormStartPosition.Manual;
        pnlBottom.ResumeLayout(false);
        pnlBottom.PerformLayout();
        ((ISupportInitialize)img).EndInit();
        pnlAll.ResumeLayout(false);
        ((ISupportInitialize)pic2).EndInit();
        ((ISupportInitialize)pic1).EndInit();
        ResumeLayout(false);
    }
}
