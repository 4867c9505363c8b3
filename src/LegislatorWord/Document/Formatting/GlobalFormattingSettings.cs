/*
 * Exposes the document-wide formatting values. Each one is read from the attached
 * Formatting_Settings, and a fixed built-in default is returned while that object is null. Font
 * name, size, alignment and line spacing come from its DocumentSettings, and the left indent comes
 * from the settings object itself. The two flags are plain stored values that do not depend on it.
 */
using LegislatorWord.Configuration;
using LegislatorWord.Document.Main;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Formatting
{
    public class GlobalFormattingSettings : IGlobalFormattingSettings
    {
        /// <summary>
        /// While this is null, every read-only property below returns its built-in default instead
        /// of throwing.
        /// </summary>
        public IFormattingSettings Formatting_Settings { get; set; }

        public float GlobalLeftIndent
        {
            get
            {
                if (Formatting_Settings == null)
                {
                    return 21.32185f;
                }
                return Formatting_Settings.GlobalLeftIndentInPoints;
            }
        }

        public string FontName
        {
            get
            {
                if (Formatting_Settings == null)
                {
                    return "Times New Roman";
                }
                return Formatting_Settings.DocumentSettings.FontName;
            }
        }

        public float FontSize
        {
            get
            {
                if (Formatting_Settings == null)
                {
                    return 11;
                }
                return Formatting_Settings.DocumentSettings.FontSize;
            }
        }

        public DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType Alignment
        {
            get
            {
                if (Formatting_Settings == null)
                {
                    return DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified;
                }
                return Formatting_Settings.DocumentSettings.Alignment;
            }
        }

        public IParagraph_LineSpacingRule LineSpacing
        {
            get
            {
                if (Formatting_Settings == null)
                {
                    // With no settings attached, each read builds a new rule object, so callers
                    // never share one instance.
                    return new Paragraph_LineSpacingRule(Paragraph_LineSpacingRule.SpacingType.One);
                }
                return Formatting_Settings.DocumentSettings.LineSpacing;
            }
        }

        /// <summary>
        /// Keeps the bool default of false until it is set; only AnalyzeMultiSpaces gets a starting
        /// value in the constructor.
        /// </summary>
        public bool AllowUnitText { get; set; }

        public bool AnalyzeMultiSpaces { get; set; }

        public GlobalFormattingSettings()
        {
            // Multi-space analysis starts switched on for every new instance.
            AnalyzeMultiSpaces = true;
        }
    }
}
