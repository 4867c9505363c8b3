// Stand-in for the SharpVectors SVG library (SharpVectors.Converters.FileSvgConverter and
// SharpVectors.Renderers.Wpf.WpfDrawingSettings): converts an SVG file into a WPF XAML file (a Canvas
// of shapes) that XamlReader can load. Handles the basic SVG shapes (rect, circle, ellipse, line,
// polyline, polygon, path, text) inside nested groups, with fill, stroke and stroke width.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SharpVectors.Renderers.Wpf
{
    public class WpfDrawingSettings
    {
        /// <summary>Whether the output may use the library's own runtime types; this converter writes plain WPF only.</summary>
        public bool IncludeRuntime { get; set; }

        /// <summary>Whether text becomes geometry; this converter writes text as TextBlock.</summary>
        public bool TextAsGeometry { get; set; }
    }
}

namespace SharpVectors.Converters
{
    using SharpVectors.Renderers.Wpf;

    public class FileSvgConverter : IDisposable
    {
        private static readonly XNamespace Wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        public FileSvgConverter(bool includeRuntime, bool textAsGeometry, WpfDrawingSettings settings)
        {
            IncludeRuntime = includeRuntime;
            TextAsGeometry = textAsGeometry;
            DrawingSettings = settings ?? new WpfDrawingSettings();
        }

        public bool IncludeRuntime { get; private set; }
        public bool TextAsGeometry { get; private set; }
        public WpfDrawingSettings DrawingSettings { get; private set; }

        /// <summary>Writes the XAML of the SVG file; false when the file is not SVG.</summary>
        public bool Convert(string svgFileName, string xamlFileName)
        {
            var svg = XDocument.Load(svgFileName).Root;
            if (svg == null || svg.Name.LocalName != "svg")
                return false;
            var canvas = new XElement(Wpf + "Canvas");
            SetIfPresent(canvas, "Width", Length(svg.Attribute("width")));
            SetIfPresent(canvas, "Height", Length(svg.Attribute("height")));
            AddChildren(canvas, svg, null, null, null);
            new XDocument(canvas).Save(xamlFileName);
            return true;
        }

        private static void AddChildren(XElement canvas, XElement parent, string fill, string stroke, string strokeWidth)
        {
            foreach (var e in parent.Elements())
            {
                var f = Attr(e, "fill") ?? fill;
                var s = Attr(e, "stroke") ?? stroke;
                var w = Attr(e, "stroke-width") ?? strokeWidth;
                XElement shape = null;
                // The switch covers groups, the seven shape elements and text only; any other
                // element, such as use or image, is dropped, and no element's transform attribute
                // is applied, unlike SharpVectors, which renders these.
                switch (e.Name.LocalName)
                {
                    case "g":
                        AddChildren(canvas, e, f, s, w);
                        continue;
                    case "rect":
                        shape = Positioned("Rectangle", Attr(e, "x"), Attr(e, "y"), Attr(e, "width"), Attr(e, "height"));
                        SetIfPresent(shape, "RadiusX", Attr(e, "rx"));
                        SetIfPresent(shape, "RadiusY", Attr(e, "ry"));
                        break;
                    case "circle":
                        var r = Number(Attr(e, "r"));
                        shape = Positioned("Ellipse", Text(Number(Attr(e, "cx")) - r), Text(Number(Attr(e, "cy")) - r), Text(2 * r), Text(2 * r));
                        break;
                    case "ellipse":
                        var rx = Number(Attr(e, "rx"));
                        var ry = Number(Attr(e, "ry"));
                        shape = Positioned("Ellipse", Text(Number(Attr(e, "cx")) - rx), Text(Number(Attr(e, "cy")) - ry), Text(2 * rx), Text(2 * ry));
                        break;
                    case "line":
                        shape = new XElement(Wpf + "Line", new XAttribute("X1", Attr(e, "x1") ?? "0"), new XAttribute("Y1", Attr(e, "y1") ?? "0"),
                            new XAttribute("X2", Attr(e, "x2") ?? "0"), new XAttribute("Y2", Attr(e, "y2") ?? "0"));
                        break;
                    case "polyline":
                    case "polygon":
                        shape = new XElement(Wpf + (e.Name.LocalName == "polygon" ? "Polygon" : "Polyline"), new XAttribute("Points", Attr(e, "points") ?? string.Empty));
                        break;
                    case "path":
                        shape = new XElement(Wpf + "Path", new XAttribute("Data", Attr(e, "d") ?? string.Empty));
                        break;
                    case "text":
                        // The TextBlock's top-left corner is put at x and y, whereas SharpVectors,
                        // following SVG, places the text's baseline at y.
                        var text = Positioned("TextBlock", Attr(e, "x"), Attr(e, "y"), null, null);
                        text.Add(new XAttribute("Text", e.Value));
                        SetIfPresent(text, "FontSize", Attr(e, "font-size"));
                        if (f != null && f != "none")
                            text.Add(new XAttribute("Foreground", f));
                        canvas.Add(text);
                        continue;
                    default:
                        continue;
                }
                // SVG fills black by default; "none" leaves the shape unfilled.
                if (e.Name.LocalName != "line" && e.Name.LocalName != "polyline" && f != "none")
                    shape.Add(new XAttribute("Fill", f ?? "Black"));
                if (s != null && s != "none")
                {
                    shape.Add(new XAttribute("Stroke", s));
                    shape.Add(new XAttribute("StrokeThickness", w ?? "1"));
                }
                canvas.Add(shape);
            }
        }

        private static XElement Positioned(string name, string x, string y, string width, string height)
        {
            var shape = new XElement(Wpf + name);
            SetIfPresent(shape, "Canvas.Left", x);
            SetIfPresent(shape, "Canvas.Top", y);
            SetIfPresent(shape, "Width", width);
            SetIfPresent(shape, "Height", height);
            return shape;
        }

        /// <summary>An attribute, or the same property given in the style attribute.</summary>
        private static string Attr(XElement e, string name)
        {
            var a = e.Attribute(name);
            if (a != null)
                return a.Value;
            var style = e.Attribute("style");
            if (style == null)
                return null;
            return style.Value.Split(';').Select(p => p.Split(':')).Where(p => p.Length == 2 && p[0].Trim() == name).Select(p => p[1].Trim()).FirstOrDefault();
        }

        private static string Length(XAttribute a)
        {
            return a == null ? null : Text(Number(a.Value));
        }

        private static double Number(string value)
        {
            if (string.IsNullOrEmpty(value))
                return 0;
            double number;
            // Units and percentages are cut off rather than resolved, so "2cm" gives 2 and "50%"
            // gives 50, unlike SharpVectors, which converts them to pixels.
            double.TryParse(new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-' || c == 'e' || c == 'E').ToArray()), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            return number;
        }

        private static string Text(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static void SetIfPresent(XElement e, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
                e.Add(new XAttribute(name, value));
        }

        public void Dispose()
        {
        }
    }
}
