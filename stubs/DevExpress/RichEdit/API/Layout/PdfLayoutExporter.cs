// Stand-in for DevExpress XtraRichEdit's page layout as far as PDF export needs it: the document's paragraphs laid on
// pages of the section's size and margins, written by iTextSharp (the LGPL port). Written from the callers in this tree.
using System.IO;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace DevExpress.XtraRichEdit.API.Layout
{
    internal static class PdfLayoutExporter
    {
        public static void Export(DocumentModel model, Stream stream)
        {
            // Only the first section's page size, orientation and margins are applied, and only
            // the text runs of paragraphs, with their formatting and links, are written.
            // DevExpress's own PDF export lays out each section with its own page setup and also
            // renders tables, images, headers and footers.
            var section = model.Sections[0];
            var pageSize = new Rectangle(section.PageWidth, section.PageHeight);
            if (section.Landscape) pageSize = pageSize.Rotate();
            var document = new iTextSharp.text.Document(pageSize, section.MarginLeft, section.MarginRight, section.MarginTop, section.MarginBottom);
            var writer = PdfWriter.GetInstance(document, stream);
            writer.CloseStream = false;
            document.Open();
            var pieceTable = model.MainPieceTable;
            for (int i = 0; i < pieceTable.ParagraphCount; i++)
            {
                pieceTable.GetParagraphBounds(i, out int start, out int length);
                var format = pieceTable.GetParagraphFormatting(i);
                var paragraph = new iTextSharp.text.Paragraph
                {
                    Alignment = format.Alignment == ParagraphAlignment.Center ? Element.ALIGN_CENTER : format.Alignment == ParagraphAlignment.Right ? Element.ALIGN_RIGHT
                        : format.Alignment == ParagraphAlignment.Justify ? Element.ALIGN_JUSTIFIED : Element.ALIGN_LEFT,
                    IndentationLeft = format.LeftIndent,
                    IndentationRight = format.RightIndent,
                    FirstLineIndent = format.FirstLineIndent,
                    SpacingBefore = format.SpacingBefore,
                    SpacingAfter = format.SpacingAfter,
                };
                foreach (var run in pieceTable.GetRuns(start, length).Where(r => pieceTable.text[r.Start] != '\r' && !r.Format.Hidden))
                {
                    var text = pieceTable.GetText(run.Start, run.Length).Replace('\v', '\n').Replace("\t", "    ");
                    var chunk = new Chunk(run.Format.AllCaps ? text.ToUpperInvariant() : text, PdfFonts.Font(run.Format));
                    var link = pieceTable.Hyperlinks.FirstOrDefault(h => h.StartPosition <= run.Start && run.Start < h.EndPosition);
                    if (link?.NavigateUri != null) chunk.SetAnchor(link.NavigateUri);
                    paragraph.Add(chunk);
                }
                if (paragraph.Count == 0) paragraph.Add(new Chunk(" ", PdfFonts.Font(pieceTable.GetCharacterFormatting(start))));
                document.Add(paragraph);
            }
            document.Close();
        }
    }

    /// <summary>The built-in PDF fonts nearest to a document's font, with the Central European code page.</summary>
    internal static class PdfFonts
    {
        /// <summary>
        /// Every font maps to one of the three standard PDF families and is not embedded, while
        /// DevExpress's PDF export uses the document's own fonts.
        /// </summary>
        public static Font Font(CharacterFormatting format)
        {
            string name = format.FontName ?? string.Empty;
            string family = name.IndexOf("Courier", System.StringComparison.OrdinalIgnoreCase) >= 0 ? "Courier"
                : name.IndexOf("Times", System.StringComparison.OrdinalIgnoreCase) >= 0 ? "Times" : "Helvetica";
            string baseName;
            if (family == "Times") baseName = format.Bold && format.Italic ? BaseFont.TIMES_BOLDITALIC : format.Bold ? BaseFont.TIMES_BOLD : format.Italic ? BaseFont.TIMES_ITALIC : BaseFont.TIMES_ROMAN;
            else if (family == "Courier") baseName = format.Bold && format.Italic ? BaseFont.COURIER_BOLDOBLIQUE : format.Bold ? BaseFont.COURIER_BOLD : format.Italic ? BaseFont.COURIER_OBLIQUE : BaseFont.COURIER;
            else baseName = format.Bold && format.Italic ? BaseFont.HELVETICA_BOLDOBLIQUE : format.Bold ? BaseFont.HELVETICA_BOLD : format.Italic ? BaseFont.HELVETICA_OBLIQUE : BaseFont.HELVETICA;
            int style = (format.Underline != UnderlineType.None ? iTextSharp.text.Font.UNDERLINE : 0) | (format.Strikeout != StrikeoutType.None ? iTextSharp.text.Font.STRIKETHRU : 0);
            var color = format.ForeColor.IsEmpty ? BaseColor.Black : new BaseColor(format.ForeColor.R, format.ForeColor.G, format.ForeColor.B);
            return new Font(BaseFont.CreateFont(baseName, BaseFont.CP1250, BaseFont.NOT_EMBEDDED), format.FontSize, style, color);
        }

        public static Font Plain(float size, bool bold = false) => Font(CharacterFormatting.Default.Change(f => { f.FontName = "Helvetica"; f.FontSize = size; f.Bold = bold; }));
    }
}
