/*
 * Defines the per-element-type formatting entry used by FormattingSettings, plus view contracts
 * that each expose a subset of its fields. Every view converts to and from an entry through
 * GetFormatting and LoadFormatting. The higher-order view handles two entries at once, one for a
 * unit type and one for its title type, matching the unit and title pairs that FormattingSettings
 * formats together.
 */
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Configuration
{
    /// <summary>
    /// ElementType is the key GetSettings matches on. FormattingSettings treats a null FontName, a
    /// FontSize of zero or less, Alignment none and indents of zero or less as "keep the element's
    /// current value".
    /// </summary>
    public interface IFormatting_ElementStructure
    {
        bool UnitBolded { get; set; }
        Formatting_ElementStructure.ElementTypes ElementType { get; set; }
        string DisplaySymbol { get; set; }
        bool WithoutFormatting { get; set; }
        float FontSize { get; set; }
        string FontName { get; set; }
        FormattingSettings.FontStyle FontStyle { get; set; }
        float FontSpacing { get; set; }
        bool Underlined { get; set; }
        Paragraph_Alignment.AlignmentType Alignment { get; set; }
        IParagraph_LineSpacingRule LineSpacing { get; set; }
        float SpaceBefore { get; set; }
        float SpaceAfter { get; set; }
        RangeFormat.UpperCaseType UpperCaseType { get; set; }
        /// <summary>
        /// Both indents are in centimetres; FormattingSettings converts them to points only when
        /// applying them.
        /// </summary>
        float FirstLineIdentInCm { get; set; }
        float LeftIdentInCm { get; set; }
    }

    /// <summary>
    /// Each of the two loaders and getters handles one entry, keyed by ElementTypeOfUnit or
    /// ElementTypeOfTitle respectively.
    /// </summary>
    public interface IHigherOrderUnitWithTitleView
    {
        bool WithoutFormatting { get; set; }
        string DisplaySymbols { get; set; }

        Formatting_ElementStructure.ElementTypes ElementTypeOfUnit { get; set; }
        Formatting_ElementStructure.ElementTypes ElementTypeOfTitle { get; set; }

        IFormatting_ElementStructure GetFormattingOfUnit();
        IFormatting_ElementStructure GetFormattingOfTitle();
        void LoadFormattingOfUnit(IFormatting_ElementStructure s);
        void LoadFormattingOfTitle(IFormatting_ElementStructure s);
    }

    public interface IMetricsSettingsView
    {
        bool WithoutFormatting { get; set; }
        Formatting_ElementStructure.ElementTypes ElementType { get; set; }

        IFormatting_ElementStructure GetFormatting();
        void LoadFormatting(IFormatting_ElementStructure s);
    }

    public interface ISettingsView
    {
        Formatting_ElementStructure.ElementTypes ElementType { get; set; }
        string DisplaySymbol { get; set; }
        float FontSize { get; set; }
        string FontName { get; set; }
        Paragraph_Alignment.AlignmentType Alignment { get; set; }
        FormattingSettings.FontStyle FontStyle { get; set; }
        float FontSpacing { get; set; }
        IParagraph_LineSpacingRule LineSpacing { get; set; }
        float SpaceBefore { get; set; }
        float SpaceAfter { get; set; }
        RangeFormat.UpperCaseType UpperCaseType { get; set; }
        float FirstLineIdentInCm { get; set; }
        float LeftIdentInCm { get; set; }

        IFormatting_ElementStructure GetFormatting();
        void LoadFormatting(IFormatting_ElementStructure s);
    }

    /// <summary>
    /// Exposes the same four values that SetUnitProperties applies besides UnitBolded: alignment,
    /// line spacing, and space before and after.
    /// </summary>
    public interface IUnitSettingsView
    {
        Formatting_ElementStructure.ElementTypes ElementType { get; set; }
        Paragraph_Alignment.AlignmentType Alignment { get; set; }
        IParagraph_LineSpacingRule LineSpacing { get; set; }
        float SpaceBefore { get; set; }
        float SpaceAfter { get; set; }

        IFormatting_ElementStructure GetFormatting();
        void LoadFormatting(IFormatting_ElementStructure s);
    }
}
