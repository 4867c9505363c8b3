/*
 * Writes and reads PDF files for tests. Write builds a one-page PDF by hand from five numbered
 * objects (catalog, pages, page, content stream, Helvetica font), followed by a cross-reference
 * table of their byte offsets and a trailer that points at it. Text reads any PDF's pages with
 * iTextSharp and walks each content stream with a regular expression. It tracks the current font
 * from each Tf operator and decodes each Tj string, literal strings as written and hex strings
 * through that font's map from ToUnicode.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;

namespace Legislator.Magic.Tests
{
    /// <summary>A one-page PDF file with a line of text, such as a user attaches to an act; the text that a PDF file shows.</summary>
    internal static class Pdf
    {
        /// <summary>The strings that the pages show, each followed by a space, read through their fonts' ToUnicode maps (glyph ids to text).</summary>
        public static string Text(string path)
        {
            // PdfReader numbers pages from 1.
            var reader = new PdfReader(path);
            var text = new StringBuilder();
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                var fonts = reader.GetPageN(page).GetAsDict(PdfName.Resources).GetAsDict(PdfName.Font);
                // Keys keep their leading slash, as in "/F1", which is what the Tf pattern
                // captures, so the lookup below matches.
                var maps = fonts.Keys.Cast<PdfName>().ToDictionary(name => name.ToString(), name => ToUnicode(fonts.GetAsDict(name)));
                Dictionary<int, string> map = null;
                // Code page 1252 turns each byte into one character, so the content's bytes keep
                // their positions for the regular expression.
                string content = Encoding.GetEncoding(1252).GetString(reader.GetPageContent(page));
                // The first alternative captures a font name before Tf, the second the digits of a
                // hex string before Tj, the third a literal string up to the first ") Tj" or
                // ")Tj".
                foreach (Match shown in Regex.Matches(content, @"(/\S+) [\d.]+ Tf|<([0-9A-Fa-f]*)> ?Tj|\((.*?)\) ?Tj"))
                {
                    if (shown.Groups[1].Success)
                        map = maps[shown.Groups[1].Value];
                    else if (shown.Groups[2].Success)
                        text.Append(string.Concat(Enumerable.Range(0, shown.Groups[2].Length / 4)
                            .Select(i => map[int.Parse(shown.Groups[2].Value.Substring(i * 4, 4), NumberStyles.HexNumber)]))).Append(' ');
                    else
                        text.Append(shown.Groups[3].Value).Append(' ');
                }
            }
            return text.ToString();
        }

        /// <summary>A font's map of glyph ids to text (its bfchar and bfrange entries); empty for a font without one.</summary>
        private static Dictionary<int, string> ToUnicode(PdfDictionary font)
        {
            var map = new Dictionary<int, string>();
            // The ToUnicode entry is resolved if it is a reference; a font without one, or with
            // something other than a stream there, gets an empty map.
            var stream = PdfReader.GetPdfObject(font.Get(PdfName.Tounicode)) as PrStream;
            if (stream == null)
                return map;
            int Hex(string value) => int.Parse(value, NumberStyles.HexNumber);
            // Only the text after the last endcodespacerange is scanned, so the codespace range's
            // own pairs are not taken as mappings; each match is a bfchar pair <glyph> <text> or a
            // bfrange triple <first> <last> <text>.
            foreach (Match entry in Regex.Matches(Regex.Split(Encoding.ASCII.GetString(PdfReader.GetStreamBytes(stream)), "endcodespacerange").Last(), @"<(\w+)>\s*(?:<(\w+)>\s*)?<(\w+)>"))
                for (int glyph = Hex(entry.Groups[1].Value), last = entry.Groups[2].Success ? Hex(entry.Groups[2].Value) : glyph; glyph <= last; glyph++)
                    map[glyph] = char.ConvertFromUtf32(Hex(entry.Groups[3].Value) + glyph - Hex(entry.Groups[1].Value));
            return map;
        }

        public static string Write(string path, string text)
        {
            // The text is placed as is between parentheses; 72 720 Td sets it near the top left of
            // the 595 by 842 point page, in 18-point Helvetica.
            string content = "BT /F1 18 Tf 72 720 Td (" + text + ") Tj ET";
            // The entry at index i becomes object i + 1, which the references 2 0 R, 3 0 R, 4 0 R
            // and 5 0 R rely on.
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                // Every character is written as one ASCII byte, so the builder's length before an
                // object is that object's byte offset, and the content's character count above is
                // its stream Length.
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            // Object 0 is listed as the free head, then each object's offset in ten digits; each
            // line is exactly 20 bytes, counting the space before the newline.
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            // Size counts object 0 too, and startxref gives the byte offset of the xref keyword.
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
            return path;
        }
    }
}
