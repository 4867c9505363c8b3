/*
 * Copies a style definition onto a Word style, with StyleExists finding styles by local name for
 * the base style.
 */
using System;
using Legislator.Attributes.Enumerations;
using Legislator.Magic.Document.Model.Styles;
using Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InitControllers
{
    public partial class CreateStyleController
    {
        /// <summary>
        /// Scans every style of the document and compares NameLocal with ==, so the match is exact
        /// and case-sensitive; the first match wins, and a miss leaves style null and returns
        /// false.
        /// </summary>
        private bool StyleExists(Microsoft.Office.Interop.Word.Document document, string nameLocal, out Style style)
        {
            style = null;
            foreach (Style item in document.Styles)
            {
                if (item.NameLocal == nameLocal)
                {
                    style = item;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the definition onto the new Word style: the style it is based on (when the
        /// document has it), then the font and the paragraph format that the definition gives.
        /// </summary>
        private void ApplyStyle(Style style, WordStyle newStyle, Microsoft.Office.Interop.Word.Document document)
        {
            // A base name the document lacks is skipped silently, leaving the style's current base
            // as it is.
            if (newStyle.BasedOn.IsNotNullOrEmpty() && StyleExists(document, newStyle.BasedOn, out var basedOn))
                style.BaseStyle = basedOn;

            var font = newStyle.Font;
            if (font.IsNotNull())
            {
                // Undefined leaves a font property as Word has it; other values overwrite it.
                if (font.Bold != TriState.Undefined) style.Font.Bold = (int)font.Bold;
                if (font.Italic != TriState.Undefined) style.Font.Italic = (int)font.Italic;
                if (font.AllCaps != TriState.Undefined) style.Font.AllCaps = (int)font.AllCaps;
                // Underline is only on or off here: True gives single underline, False removes it.
                if (font.Underline != TriState.Undefined) style.Font.Underline = (int)(font.Underline == TriState.True ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone);
                if (font.Name.IsNotNullOrEmpty()) style.Font.Name = font.Name;
                if (font.Size > 0) style.Font.Size = font.Size;
                // Unlike the properties above, the colour is written whenever the definition has a
                // font.
                style.Font.Color = (WdColor)font.Color;
            }

            var format = newStyle.ParagraphFormat;
            if (format.IsNotNull())
            {
                if (format.Alignment != ParagraphAlignment.Unknown) style.ParagraphFormat.Alignment = (WdParagraphAlignment)format.Alignment;
                // Indents and spacing have no undefined value here, so each is overwritten from
                // the definition every time.
                style.ParagraphFormat.LeftIndent = format.LeftIndent;
                style.ParagraphFormat.FirstLineIndent = format.FirstLineIndent;
                style.ParagraphFormat.RightIndent = format.RightIndent;
                style.ParagraphFormat.SpaceAfter = format.SpaceAfter;
                style.ParagraphFormat.SpaceBefore = format.SpaceBefore;
            }
        }
    }
}
