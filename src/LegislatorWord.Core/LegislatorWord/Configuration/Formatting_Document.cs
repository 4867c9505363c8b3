/*
 * A plain settable holder for document-wide font, alignment and line-spacing settings, exposed
 * through IFormatting_Document with no logic of its own.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Configuration
{
    public class Formatting_Document : IFormatting_Document
    {
        public float FontSize { get; set; }
        public string FontName { get; set; }
        public Paragraph_Alignment.AlignmentType Alignment { get; set; }
        public IParagraph_LineSpacingRule LineSpacing { get; set; }
    }
}
