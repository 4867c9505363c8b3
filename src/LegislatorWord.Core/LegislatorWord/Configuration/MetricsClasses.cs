/*
 * Defines drop-down lists whose constructors add a fixed set of entries in a set order, then
 * translate between that position (SelectedIndex) and an enum value. Each getter maps the selected
 * index to a value and returns a fallback for no selection (-1) or an unknown index. Each setter
 * does the reverse, but only once items exist, and leaves the selection as it was for a value that
 * has no case. The order of the Add calls must match the index mapping in both accessors, or
 * values will round-trip wrongly. The redeclared Items and DropDownStyle hide the base members
 * from designer serialization and pin the style to DropDownList, so users can only pick listed
 * entries.
 */
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Configuration
{
    using System.ComponentModel;
    using LegislatorWord.DocTree.Logic;
    using System.Drawing;
    using System.Windows.Forms;
    using CommonShared.Extensions;
    using static LegislatorWord.Configuration.Formatting_ElementStructure;

    /// <summary>
    /// Alignment picker with four entries, left, center, right and justified, at indexes 0 to 3.
    /// </summary>
    public class AlignmentControl : ComboBox
    {
        public Paragraph_Alignment.AlignmentType Alignment
        {
            get
            {
                // The constructor selects nothing, so a new control reports none until a value is
                // assigned or the user picks one.
                if (SelectedIndex == 0)
                    return Paragraph_Alignment.AlignmentType.left;
                else if (SelectedIndex == 1)
                    return Paragraph_Alignment.AlignmentType.center;
                else if (SelectedIndex == 2)
                    return Paragraph_Alignment.AlignmentType.right;
                else if (SelectedIndex == 3)
                    return Paragraph_Alignment.AlignmentType.justified;
                else
                    return Paragraph_Alignment.AlignmentType.none;
            }
            set
            {
                // Without this guard, setting SelectedIndex on an empty list would throw
                // ArgumentOutOfRangeException.
                if (base.Items.Count > 0)
                {
                    // The none value has no case, so it keeps the previous selection: assigning
                    // none after left leaves left selected, and the getter still returns left.
                    switch (value)
                    {
                        case Paragraph_Alignment.AlignmentType.left: SelectedIndex = 0; break;
                        case Paragraph_Alignment.AlignmentType.center: SelectedIndex = 1; break;
                        case Paragraph_Alignment.AlignmentType.right: SelectedIndex = 2; break;
                        case Paragraph_Alignment.AlignmentType.justified: SelectedIndex = 3; break;
                    }
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The getter returns base.Items, typed as object. The hidden attribute stops the designer
        /// from writing items into InitializeComponent, since the constructor already builds the
        /// list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        , RefreshProperties(RefreshProperties.None)]
        public new object Items { get { return base.Items; } }
        /// <summary>
        /// Read-only, so code that uses this type cannot change the style; it always reports
        /// DropDownList.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        , RefreshProperties(RefreshProperties.None)]
        public new ComboBoxStyle DropDownStyle { get { return ComboBoxStyle.DropDownList; } }

        public AlignmentControl()
        {
            // Clearing first keeps the list at exactly the four entries that the index mapping
            // expects.
            base.Items.Clear();
            base.Items.Add(Paragraph_Alignment.AlignmentType.left.GetDescription());
            base.Items.Add(Paragraph_Alignment.AlignmentType.center.GetDescription());
            base.Items.Add(Paragraph_Alignment.AlignmentType.right.GetDescription());
            base.Items.Add(Paragraph_Alignment.AlignmentType.justified.GetDescription());
            // This reads the hiding property above and hands its DropDownList value to the real
            // ComboBox, which blocks free-text entry.
            base.DropDownStyle = DropDownStyle;
        }
    }

    /// <summary>
    /// Line-spacing picker with five entries and no None entry: One, OneAndHalf, Two, Tree and
    /// Exactly at indexes 0 to 4.
    /// </summary>
    public class LineSpacingMainControl : ComboBox
    {
        public Paragraph_LineSpacingRule.SpacingType LineSpacingType
        {
            get
            {
                // Index 4 gives Exactly; no selection (-1) falls back to One rather than None.
                if (this.SelectedIndex == 0)
                    return Paragraph_LineSpacingRule.SpacingType.One;
                else if (this.SelectedIndex == 1)
                    return Paragraph_LineSpacingRule.SpacingType.OneAndHalf;
                else if (this.SelectedIndex == 2)
                    return Paragraph_LineSpacingRule.SpacingType.Two;
                else if (this.SelectedIndex == 3)
                    return Paragraph_LineSpacingRule.SpacingType.Tree;
                else if (this.SelectedIndex == 4)
                    return Paragraph_LineSpacingRule.SpacingType.Exactly;
                else
                    return Paragraph_LineSpacingRule.SpacingType.One;
            }
            set
            {
                if (base.Items.Count > 0)
                {
                    // None has no case here, so assigning it leaves the current entry selected.
                    switch (value)
                    {
                        case Paragraph_LineSpacingRule.SpacingType.One:
                            SelectedIndex = 0;
                            break;
                        case Paragraph_LineSpacingRule.SpacingType.OneAndHalf:
                            SelectedIndex = 1;
                            break;
                        case Paragraph_LineSpacingRule.SpacingType.Two:
                            SelectedIndex = 2;
                            break;
                        case Paragraph_LineSpacingRule.SpacingType.Tree:
                            SelectedIndex = 3;
                            break;
                        case Paragraph_LineSpacingRule.SpacingType.Exactly:
                            SelectedIndex = 4;
                            break;
                    }
                    this.Invalidate();
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        , RefreshProperties(RefreshProperties.None)]
        public new object Items { get { return base.Items; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        , RefreshProperties(RefreshProperties.None)]
        public new ComboBoxStyle DropDownStyle { get { return ComboBoxStyle.DropDownList; } }

        public LineSpacingMainControl()
        {
            base.Items.Clear();
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.One.GetDescription());
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.OneAndHalf.GetDescription());
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.Two.GetDescription());
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.Tree.GetDescription());
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.Exactly.GetDescription());
            base.DropDownStyle = DropDownStyle;
            // Starting at index 0 means a fresh control reports One and never shows an empty box.
            SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Same entries as LineSpacingMainControl, with None added at index 0, which shifts every other
    /// entry up by one. Two is index 3 here but index 2 in the main control, so the two controls'
    /// indexes cannot be swapped.
    /// </summary>
    public class LineSpacingControl : ComboBox
    {
        public Paragraph_LineSpacingRule.SpacingType LineSpacingType
        {
            get
            {
                // Both index 0 and no selection (-1) yield None.
                if (this.SelectedIndex == 1)
                    return Paragraph_LineSpacingRule.SpacingType.One;
                else if (this.SelectedIndex == 2)
                    return Paragraph_LineSpacingRule.SpacingType.OneAndHalf;
                else if (this.SelectedIndex == 3)
                    return Paragraph_LineSpacingRule.SpacingType.Two;
                else if (this.SelectedIndex == 4)
                    return Paragraph_LineSpacingRule.SpacingType.Tree;
                else if (this.SelectedIndex == 5)
                    return Paragraph_LineSpacingRule.SpacingType.Exactly;
                else
                    return Paragraph_LineSpacingRule.SpacingType.None;
            }
            set
            {
                if (base.Items.Count > 0)
                {
                    // Every spacing type named here has a case, so any of these six values moves
                    // the selection.
                    switch (value)
                    {
                        case Paragraph_LineSpacingRule.SpacingType.None:
                            SelectedIndex = 0;
                            break;
                        case Paragraph_LineSpacingRule.SpacingType.One:
                            SelectedIndex = 1;
                            break;
                        case Paragraph_LineSpacingRule.SpacingType.OneAndHalf:
                            SelectedIndex = 2;
                            break;
                        case Paragraph_LineSpacingRule.SpacingType.Two:
                            SelectedIndex = 3;
                            break;
                        case Paragraph_LineSpacingRule.SpacingType.Tree:
                            SelectedIndex = 4;
                            break;
                        case Paragraph_LineSpacingRule.SpacingType.Exactly:
                            SelectedIndex = 5;
                            break;
                    }
                    this.Invalidate();
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        , RefreshProperties(RefreshProperties.None)]
        public new object Items { get { return base.Items; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        , RefreshProperties(RefreshProperties.None)]
        public new ComboBoxStyle DropDownStyle { get { return ComboBoxStyle.DropDownList; } }

        public LineSpacingControl()
        {
            base.Items.Clear();
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.None.GetDescription());
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.One.GetDescription());
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.OneAndHalf.GetDescription());
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.Two.GetDescription());
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.Tree.GetDescription());
            base.Items.Add(Paragraph_LineSpacingRule.SpacingType.Exactly.GetDescription());
            base.DropDownStyle = DropDownStyle;
            // Index 0 is the None entry, so a new control reports None.
            SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Font style picker with regular, bold, italic and bold_italic at indexes 0 to 3.
    /// </summary>
    public class FontStyleControl : ComboBox
    {
        public FormattingSettings.FontStyle FontStyle
        {
            get
            {
                // No selection or an unknown index falls back to regular, the same value as index
                // 0.
                if (SelectedIndex == 0) return FormattingSettings.FontStyle.regular;
                else if (SelectedIndex == 1) return FormattingSettings.FontStyle.bold;
                else if (SelectedIndex == 2) return FormattingSettings.FontStyle.italic;
                else if (SelectedIndex == 3) return FormattingSettings.FontStyle.bold_italic;
                else return FormattingSettings.FontStyle.regular;
            }
            set
            {
                // Without this guard, setting SelectedIndex on an empty list would throw
                // ArgumentOutOfRangeException.
                if (base.Items.Count > 0)
                {
                    // Values with no case leave the current selection in place.
                    switch (value)
                    {
                        case FormattingSettings.FontStyle.regular: SelectedIndex = 0; break;
                        case FormattingSettings.FontStyle.bold: SelectedIndex = 1; break;
                        case FormattingSettings.FontStyle.italic: SelectedIndex = 2; break;
                        case FormattingSettings.FontStyle.bold_italic: SelectedIndex = 3; break;
                    }
                    this.Invalidate();
                }

            }
        }

        /// <summary>
        /// Unlike the other controls, these attributes carry no RefreshProperties setting;
        /// serialization is still hidden.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object Items { get { return base.Items; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ComboBoxStyle DropDownStyle { get { return ComboBoxStyle.DropDownList; } }

        public FontStyleControl()
        {
            // These entries are added without clearing first, so the list is whatever the base
            // ComboBox held plus these four.
            base.Items.Add(FormattingSettings.FontStyle.regular.GetDescription());
            base.Items.Add(FormattingSettings.FontStyle.bold.GetDescription());
            base.Items.Add(FormattingSettings.FontStyle.italic.GetDescription());
            base.Items.Add(FormattingSettings.FontStyle.bold_italic.GetDescription());
            base.DropDownStyle = DropDownStyle;
            // Starts at index 0, so a fresh control reports regular.
            SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Font picker listing installed font family names. Callers read and set the chosen font
    /// through Text, not through an index mapping.
    /// </summary>
    public class FontControl : ComboBox
    {
        /// <summary>
        /// Pins the reported style to DropDownList. Items is not redeclared here, so the designer
        /// still sees the base collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ComboBoxStyle DropDownStyle { get { return ComboBoxStyle.DropDownList; } }

        public FontControl()
        {
            // Items here is the inherited ComboBox collection, which this class does not hide.
            Items.Clear();

            // FontFamily.Families enumerates the families installed on the running machine, so the
            // list and its order depend on that machine.
            foreach (FontFamily f in FontFamily.Families)
                Items.Add(f.Name);

            // Applies the pinned DropDownList style to the real ComboBox.
            base.DropDownStyle = DropDownStyle;

            // In DropDownList style, assigning Text selects the entry with that name when the
            // family is installed. The FontName setter of DocumentSettingsControl relies on the
            // same behaviour.
            this.Text = "Times New Roman";
        }
    }

}
