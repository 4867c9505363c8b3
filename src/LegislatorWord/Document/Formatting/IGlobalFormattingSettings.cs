/*
 * Defines the document-wide formatting values: a replaceable settings source, the read-only font,
 * size, alignment, indent and line spacing taken from it, and two independent switches.
 */
using LegislatorWord.Configuration;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Formatting
{
    public interface IGlobalFormattingSettings
    {
        IFormattingSettings Formatting_Settings { get; set; }

        float GlobalLeftIndent { get; }

        string FontName { get; }

        float FontSize { get; }

        DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType Alignment { get; }

        IParagraph_LineSpacingRule LineSpacing { get; }
        bool AllowUnitText { get; set; }
        bool AnalyzeMultiSpaces { get; set; }
    }
}
