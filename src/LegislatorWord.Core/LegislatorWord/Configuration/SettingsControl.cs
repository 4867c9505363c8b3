/*
 * Three editors map on-screen controls to and from IFormatting_ElementStructure, keeping their
 * values only in those controls. LoadFormatting pushes a structure's fields into the controls
 * through the properties, and GetFormatting reads the properties back into a new
 * Formatting_ElementStructure built with the current ElementType, which no control shows.
 * SettingsControl edits the full set of fields, and HighOrderUnitSettingsControl inherits it
 * unchanged. UnitSettingsControl edits only alignment, line spacing and the two spacings, inside a
 * captioned group box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Configuration
{
    /// <summary>
    /// Edytor formatowania jednego elementu struktury (metryka, tytuł jednostki): czcionka, styl,
    /// rozstrzelenie, wyrównanie, interlinia, odstępy, wielkość liter i wcięcia. DisplaySymbols to
    /// lista wariantów do wyboru oddzielonych średnikiem; wybrany wariant jest DisplaySymbol.
    /// </summary>
    public class SettingsControl : UserControl, ISettingsView
    {
        private readonly FontControl cmbFont = new FontControl();
        /// <summary>
        /// Every numeric box has a fixed range, and NumericUpDown throws
        /// ArgumentOutOfRangeException when Value is set outside it, so loading a font size of 80
        /// into this 0–72 box fails inside LoadFormatting.
        /// </summary>
        private readonly NumericUpDown numSize = NewNumber(0, 72);
        private readonly FontStyleControl cbFontStyle = new FontStyleControl();
        private readonly NumericUpDown numFontSpacing = NewNumber(0, 20);
        private readonly AlignmentControl cbAlignment = new AlignmentControl();
        private readonly LineSpacingMainControl cbLineSpacing = new LineSpacingMainControl();
        private readonly NumericUpDown numLineSpacing = NewNumber(0, 200);
        private readonly NumericUpDown numSpaceBefore = NewNumber(0, 200);
        private readonly NumericUpDown numSpaceAfter = NewNumber(0, 200);
        /// <summary>
        /// The item index is cast straight to and from RangeFormat.UpperCaseType, so the four items
        /// added in the constructor must stay in the enum's value order.
        /// </summary>
        private readonly ComboBox cbUpperCase = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Filled only by the DisplaySymbols setter; the drop-down list style lets the user pick a
        /// listed variant but not type new text.
        /// </summary>
        private readonly ComboBox cbDisplaySymbol = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown numFirstLineIndent = NewNumber(-20, 20);
        private readonly NumericUpDown numLeftIndent = NewNumber(-20, 20);
        /// <summary>
        /// Holds the raw string last given to DisplaySymbols, so the getter returns it unchanged
        /// rather than rebuilding it from the items.
        /// </summary>
        private string displaySymbols;

        public SettingsControl()
        {
            cbUpperCase.Items.AddRange(new object[] { "brak", "wszystkie", "pierwsza litera", "pierwsze litery wyrazów" });
            cbUpperCase.SelectedIndex = 0;
            // With four columns, each full AddRow call fills one row (label, control, label,
            // control); AutoScroll lets the seven rows scroll when the control is smaller than the
            // table.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoScroll = true };
            AddRow(table, "Czcionka:", cmbFont, "Rozmiar:", numSize);
            AddRow(table, "Styl:", cbFontStyle, "Rozstrzelenie:", numFontSpacing);
            AddRow(table, "Wyrównanie:", cbAlignment, "Interlinia:", cbLineSpacing);
            AddRow(table, "Interlinia (pkt):", numLineSpacing, "Wielkość liter:", cbUpperCase);
            AddRow(table, "Odstęp przed:", numSpaceBefore, "Odstęp po:", numSpaceAfter);
            AddRow(table, "Wcięcie 1. wiersza (cm):", numFirstLineIndent, "Wcięcie z lewej (cm):", numLeftIndent);
            // control2 is null, so only two cells are added and the last row's right half stays
            // empty.
            AddRow(table, "Symbol:", cbDisplaySymbol, null, null);
            Controls.Add(table);
        }

        private static NumericUpDown NewNumber(int min, int max)
        {
            // Every box made here shows two decimals and steps by 0.5 on the arrows; for example,
            // NewNumber(0, 72) gives 0.00 to 72.00 in steps of 0.50.
            return new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = 2, Increment = 0.5M };
        }

        private static void AddRow(TableLayoutPanel table, string label1, Control control1, string label2, Control control2)
        {
            // The panel flows cells across its columns in the order they are added, so the order
            // of AddRow calls sets the row order; label2 is ignored when control2 is null.
            table.Controls.Add(new Label { Text = label1, AutoSize = true });
            table.Controls.Add(control1);
            if (control2 != null)
            {
                table.Controls.Add(new Label { Text = label2, AutoSize = true });
                table.Controls.Add(control2);
            }
        }

        public Formatting_ElementStructure.ElementTypes ElementType { get; set; }

        public string DisplaySymbols
        {
            get { return displaySymbols; }
            set
            {
                displaySymbols = value;
                // Clearing first makes each assignment replace the list, and it also drops any
                // selection, so DisplaySymbol reads null until set again. Split keeps empty parts,
                // so "a;;b" gives three items, one of them empty; null or empty input leaves the
                // list empty.
                cbDisplaySymbol.Items.Clear();
                if (!string.IsNullOrEmpty(value))
                    cbDisplaySymbol.Items.AddRange(value.Split(';'));
            }
        }

        /// <summary>
        /// Wybrany wariant z DisplaySymbols; tekst spoza listy zostawia bieżący wybór.
        /// </summary>
        public string DisplaySymbol
        {
            get { return cbDisplaySymbol.SelectedItem as string; }
            set
            {
                // The null check keeps IndexOf from being given null; with items brak, A and B,
                // setting "A" selects index 1.
                int i = value == null ? -1 : cbDisplaySymbol.Items.IndexOf(value);
                if (i >= 0)
                    cbDisplaySymbol.SelectedIndex = i;
            }
        }

        public float FontSize { get { return (float)numSize.Value; } set { numSize.Value = (decimal)value; } }

        public string FontName { get { return cmbFont.Text; } set { cmbFont.Text = value; } }

        public Paragraph_Alignment.AlignmentType Alignment { get { return cbAlignment.Alignment; } set { cbAlignment.Alignment = value; } }

        public FormattingSettings.FontStyle FontStyle { get { return cbFontStyle.FontStyle; } set { cbFontStyle.FontStyle = value; } }

        public float FontSpacing { get { return (float)numFontSpacing.Value; } set { numFontSpacing.Value = (decimal)value; } }

        /// <summary>
        /// Wartość w punktach liczy się tylko dla interlinii "dokładnie".
        /// </summary>
        public IParagraph_LineSpacingRule LineSpacing
        {
            get
            {
                // Every read builds a new rule object from the type combo, so changing the
                // returned object does not change the controls.
                IParagraph_LineSpacingRule r = new Paragraph_LineSpacingRule(cbLineSpacing.LineSpacingType);
                if (r.Type == Paragraph_LineSpacingRule.SpacingType.Exactly)
                    r.ValueInPoints = (float)numLineSpacing.Value;
                return r;
            }
            set
            {
                // A null rule loads as single spacing. The point box is zeroed for every type but
                // Exactly, so Exactly 12 shows 12.00 and One shows 0.00, and no earlier value is
                // left behind.
                cbLineSpacing.LineSpacingType = value != null ? value.Type : Paragraph_LineSpacingRule.SpacingType.One;
                numLineSpacing.Value = value != null && value.Type == Paragraph_LineSpacingRule.SpacingType.Exactly ? (decimal)value.ValueInPoints : 0;
            }
        }

        public float SpaceBefore { get { return (float)numSpaceBefore.Value; } set { numSpaceBefore.Value = (decimal)value; } }

        public float SpaceAfter { get { return (float)numSpaceAfter.Value; } set { numSpaceAfter.Value = (decimal)value; } }

        public RangeFormat.UpperCaseType UpperCaseType
        {
            // Math.Max maps SelectedIndex -1 (no selection) to 0, the first enum value; the setter
            // throws when the value's number is past the last item.
            get { return (RangeFormat.UpperCaseType)Math.Max(0, cbUpperCase.SelectedIndex); }
            set { cbUpperCase.SelectedIndex = (int)value; }
        }

        public float FirstLineIdentInCm { get { return (float)numFirstLineIndent.Value; } set { numFirstLineIndent.Value = (decimal)value; } }

        public float LeftIdentInCm { get { return (float)numLeftIndent.Value; } set { numLeftIndent.Value = (decimal)value; } }

        public IFormatting_ElementStructure GetFormatting()
        {
            // The new structure gets the current ElementType, and then every edited property is
            // copied in from the controls.
            IFormatting_ElementStructure s = new Formatting_ElementStructure(ElementType);
            s.FontSize = FontSize;
            s.FontName = FontName;
            s.FontStyle = FontStyle;
            s.FontSpacing = FontSpacing;
            s.Alignment = Alignment;
            s.LineSpacing = LineSpacing;
            s.SpaceBefore = SpaceBefore;
            s.SpaceAfter = SpaceAfter;
            s.UpperCaseType = UpperCaseType;
            s.FirstLineIdentInCm = FirstLineIdentInCm;
            s.LeftIdentInCm = LeftIdentInCm;
            s.DisplaySymbol = DisplaySymbol;
            return s;
        }

        public void LoadFormatting(IFormatting_ElementStructure s)
        {
            // DisplaySymbol is applied last and can only select a variant already present in
            // DisplaySymbols, so the variant list must be set before loading; a symbol missing
            // from the list keeps the current selection.
            ElementType = s.ElementType;
            FontSize = s.FontSize;
            FontName = s.FontName;
            FontStyle = s.FontStyle;
            FontSpacing = s.FontSpacing;
            Alignment = s.Alignment;
            LineSpacing = s.LineSpacing;
            SpaceBefore = s.SpaceBefore;
            SpaceAfter = s.SpaceAfter;
            UpperCaseType = s.UpperCaseType;
            FirstLineIdentInCm = s.FirstLineIdentInCm;
            LeftIdentInCm = s.LeftIdentInCm;
            DisplaySymbol = s.DisplaySymbol;
        }
    }

    /// <summary>
    /// Edytor jednostki wyższego rzędu (część, księga, tytuł, dział, rozdział, oddział): jak
    /// SettingsControl, a DisplaySymbols to warianty nazwy jednostki, np. "Księga;KSIĘGA;księga".
    /// </summary>
    public class HighOrderUnitSettingsControl : SettingsControl
    {
    }

    /// <summary>
    /// Edytor jednostki redakcyjnej (artykuł, paragraf, ustęp, punkt, litera, tiret): wyrównanie,
    /// interlinia i odstępy; czcionkę jednostki wyznacza dokument.
    /// </summary>
    public class UnitSettingsControl : UserControl, IUnitSettingsView
    {
        private readonly GroupBox groupBox = new GroupBox { Dock = DockStyle.Fill, Text = "NAZWA" };
        private readonly AlignmentControl cbAlignment = new AlignmentControl();
        private readonly LineSpacingMainControl cbLineSpacing = new LineSpacingMainControl();
        /// <summary>
        /// These boxes keep NumericUpDown's default minimum of 0 and step of 1, unlike the boxes
        /// SettingsControl makes with NewNumber.
        /// </summary>
        private readonly NumericUpDown numLineSpacing = new NumericUpDown { Maximum = 200, DecimalPlaces = 2 };
        private readonly NumericUpDown numSpaceBefore = new NumericUpDown { Maximum = 200, DecimalPlaces = 2 };
        private readonly NumericUpDown numSpaceAfter = new NumericUpDown { Maximum = 200, DecimalPlaces = 2 };

        public UnitSettingsControl()
        {
            // Ten cells flow into four columns: alignment and line-spacing type on the first row,
            // the point value and space before on the second, and space after alone on the third.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4 };
            foreach (var c in new Control[] {
                new Label { Text = "Wyrównanie:", AutoSize = true }, cbAlignment,
                new Label { Text = "Interlinia:", AutoSize = true }, cbLineSpacing,
                new Label { Text = "Interlinia (pkt):", AutoSize = true }, numLineSpacing,
                new Label { Text = "Odstęp przed:", AutoSize = true }, numSpaceBefore,
                new Label { Text = "Odstęp po:", AutoSize = true }, numSpaceAfter })
                table.Controls.Add(c);
            groupBox.Controls.Add(table);
            Controls.Add(groupBox);
        }

        public string PanelName { get { return groupBox.Text; } set { groupBox.Text = value; } }

        /// <summary>
        /// Not shown in any control; it only carries the type from LoadFormatting to the structure
        /// GetFormatting builds.
        /// </summary>
        public Formatting_ElementStructure.ElementTypes ElementType { get; set; }

        public Paragraph_Alignment.AlignmentType Alignment { get { return cbAlignment.Alignment; } set { cbAlignment.Alignment = value; } }

        public IParagraph_LineSpacingRule LineSpacing
        {
            get
            {
                IParagraph_LineSpacingRule r = new Paragraph_LineSpacingRule(cbLineSpacing.LineSpacingType);
                if (r.Type == Paragraph_LineSpacingRule.SpacingType.Exactly)
                    r.ValueInPoints = (float)numLineSpacing.Value;
                return r;
            }
            set
            {
                cbLineSpacing.LineSpacingType = value != null ? value.Type : Paragraph_LineSpacingRule.SpacingType.One;
                numLineSpacing.Value = value != null && value.Type == Paragraph_LineSpacingRule.SpacingType.Exactly ? (decimal)value.ValueInPoints : 0;
            }
        }

        public float SpaceBefore { get { return (float)numSpaceBefore.Value; } set { numSpaceBefore.Value = (decimal)value; } }

        public float SpaceAfter { get { return (float)numSpaceAfter.Value; } set { numSpaceAfter.Value = (decimal)value; } }

        public IFormatting_ElementStructure GetFormatting()
        {
            // Only these four properties are assigned; the others stay as the new
            // Formatting_ElementStructure holds them.
            IFormatting_ElementStructure s = new Formatting_ElementStructure(ElementType);
            s.Alignment = Alignment;
            s.LineSpacing = LineSpacing;
            s.SpaceBefore = SpaceBefore;
            s.SpaceAfter = SpaceAfter;
            return s;
        }

        public void LoadFormatting(IFormatting_ElementStructure s)
        {
            // Fields of s other than these five are not read, so they do not reach the structure
            // that GetFormatting later returns.
            ElementType = s.ElementType;
            Alignment = s.Alignment;
            LineSpacing = s.LineSpacing;
            SpaceBefore = s.SpaceBefore;
            SpaceAfter = s.SpaceAfter;
        }
    }
}
