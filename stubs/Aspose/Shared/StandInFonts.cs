// Shared by the Aspose stand-ins (stubs/Aspose): a PDFsharp font resolver that finds fonts on this machine.
// PDFsharp has no font source of its own outside Windows, so each family name the code asks for
// ("Times New Roman", "Segoe UI", "Calibri", ...) is matched to a TrueType file through fontconfig
// (fc-match), or else by scanning the usual font folders. Styles that the file lacks are simulated.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace Aspose.StandIn
{
    internal sealed class StandInFonts : IFontResolver
    {
        private static readonly object Gate = new object();
        private static readonly Dictionary<string, FontResolverInfo> Faces = new Dictionary<string, FontResolverInfo>();
        private static readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        private static readonly string[] FontFolders = { "/usr/share/fonts", "/usr/local/share/fonts",
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"),
            Environment.GetFolderPath(Environment.SpecialFolder.Fonts) };

        /// <summary>Sets this resolver in PDFsharp unless one is set already (each stand-in assembly calls this).</summary>
        public static void Ensure()
        {
            lock (Gate)
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new StandInFonts();
            }
        }

        /// <summary>An XFont of the family and style, the family falling back to "Times New Roman" when empty.</summary>
        public static XFont Font(string family, double size, bool bold = false, bool italic = false)
        {
            Ensure();
            var style = bold ? (italic ? XFontStyleEx.BoldItalic : XFontStyleEx.Bold) : (italic ? XFontStyleEx.Italic : XFontStyleEx.Regular);
            return new XFont(string.IsNullOrEmpty(family) ? "Times New Roman" : family, size <= 0 ? 1 : size, style,
                new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode));
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string key = familyName.ToLowerInvariant() + "|" + isBold + "|" + isItalic;
            lock (Gate)
            {
                if (!Faces.TryGetValue(key, out var info))
                {
                    var found = FromFontConfig(familyName, isBold, isItalic) ?? FromFolders(familyName, isBold, isItalic);
                    if (found == null)
                        throw new InvalidOperationException("No TrueType font found on this machine for '" + familyName + "'.");
                    info = new FontResolverInfo(found.Item1, isBold && !found.Item2, isItalic && !found.Item3);
                    Faces[key] = info;
                }
                return info;
            }
        }

        public byte[] GetFont(string faceName)
        {
            lock (Gate)
            {
                if (!Files.TryGetValue(faceName, out var data))
                    Files[faceName] = data = File.ReadAllBytes(faceName);
                return data;
            }
        }

        // fc-match lists the best substitutes first; the first TrueType file among them is taken.
        private static Tuple<string, bool, bool> FromFontConfig(string family, bool bold, bool italic)
        {
            try
            {
                string pattern = family.Replace(":", " ") + (bold ? ":weight=bold" : "") + (italic ? ":slant=italic" : "");
                var start = new ProcessStartInfo("fc-match", "-s -f \"%{file}|%{weight}|%{slant}\\n\" \"" + pattern + "\"")
                {
                    UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true
                };
                using (var process = Process.Start(start))
                {
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    foreach (var line in output.Split('\n'))
                    {
                        var parts = line.Split('|');
                        if (parts.Length < 3 || !parts[0].EndsWith(".ttf", StringComparison.OrdinalIgnoreCase) || !File.Exists(parts[0]))
                            continue;
                        int.TryParse(parts[1].Trim('[', ']').Split(' ')[0], out int weight);
                        int.TryParse(parts[2].Trim('[', ']').Split(' ')[0], out int slant);
                        return Tuple.Create(parts[0], weight >= 180, slant > 0);
                    }
                }
            }
            catch (Exception)
            {
                // No fontconfig here: the folders are scanned instead.
            }
            return null;
        }

        private static Tuple<string, bool, bool> FromFolders(string family, bool bold, bool italic)
        {
            var files = FontFolders.Where(d => !string.IsNullOrEmpty(d) && Directory.Exists(d))
                .SelectMany(d => Directory.GetFiles(d, "*.ttf", SearchOption.AllDirectories)).ToList();
            if (files.Count == 0)
                return null;
            string wanted = family.Replace(" ", "").ToLowerInvariant();
            bool serif = wanted.Contains("times") || wanted.Contains("serif") || wanted.Contains("georgia") || wanted.Contains("cambria");
            Func<string, string> name = f => Path.GetFileNameWithoutExtension(f).ToLowerInvariant();
            var family_ = files.Where(f => name(f).StartsWith(wanted)).ToList();
            if (family_.Count == 0)
                family_ = files.Where(f => name(f).StartsWith(serif ? "dejavuserif" : "dejavusans")).ToList();
            if (family_.Count == 0)
                family_ = files;
            Func<string, bool> isBold = f => name(f).Contains("bold");
            Func<string, bool> isItalic = f => name(f).Contains("italic") || name(f).Contains("oblique");
            var best = family_.OrderBy(f => (isBold(f) == bold ? 0 : 2) + (isItalic(f) == italic ? 0 : 1))
                .ThenBy(f => name(f).Length).First();
            return Tuple.Create(best, isBold(best), isItalic(best));
        }
    }
}
