/*
 * Document-wide defaults for font name, size, alignment and line spacing, plus a view contract
 * that exposes the same four values and converts them to and from an IFormatting_Document through
 * GetFormatting and LoadFormatting.
 */
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Configuration
{
    public interface IFormatting_Document
    {
        float FontSize { get; set; }
        string FontName { get; set; }
        Paragraph_Alignment.AlignmentType Alignment { get; set; }
        IParagraph_LineSpacingRule LineSpacing { get; set; }
    }

    public interface IFormatting_DocumentView
    {
        float FontSize { get; set; }
        string FontName { get; set; }
        Paragraph_Alignment.AlignmentType Alignment { get; set; }
        IParagraph_LineSpacingRule LineSpacing { get; set; }

        IFormatting_Document GetFormatting();
        void LoadFormatting(IFormatting_Document s);
    }
}
