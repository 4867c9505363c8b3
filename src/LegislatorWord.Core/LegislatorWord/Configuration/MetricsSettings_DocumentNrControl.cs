/*
 * Edits formatting for a document number element through ISettingsView, with only font name, size,
 * style, letter spacing and a display symbol really editable. Alignment, line spacing, space
 * before and after, and indents return fixed values and ignore writes. The captions of the three
 * radio buttons are themselves the symbol values that DisplaySymbol returns and matches.
 * Checkboxes gate values: "font from document settings" yields a null name and zero size, and an
 * unchecked spacing box yields zero spacing. GetFormatting collects the getters only when
 * formatting is enabled, and LoadFormatting writes them back, then sets the gating checkboxes from
 * the loaded values.
 */
using LegislatorWord.DocTree.Logic.Paragraph;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LegislatorWord.Configuration
{
    public partial class MetricsSettings_DocumentNrControl : UserControl, ISettingsView
    {
        /// <summary>
        /// Only stored here; GetFormatting passes it to the Formatting_ElementStructure
        /// constructor.
        /// </summary>
        Formatting_ElementStructure.ElementTypes elemType;

        public string DisplaySymbol
        {
            // Checked in order rdUppALL, then rdUCFirstLetter, otherwise rdUCNone, which the
            // designer checks by default.
            get => rdUppALL.Checked ? rdUppALL.Text : rdUCFirstLetter.Checked ? rdUCFirstLetter.Text : rdUCNone.Text; 
            set 
            {
                // A value matching no caption, null included, leaves the current selection
                // unchanged.
                if (value == rdUppALL.Text)
                    rdUppALL.Checked = true;
                else if (value == rdUCFirstLetter.Text)
                    rdUCFirstLetter.Checked = true;
                else if (value == rdUCNone.Text)
                    rdUCNone.Checked = true;
            }
        
        }

        public bool WithoutFormatting { get => !chkFormatting.Checked; set => chkFormatting.Checked = !value; }

        public string PanelName { get => groupBox.Text; set => groupBox.Text = value; }

        public MetricsSettings_DocumentNrControl()
        {
            InitializeComponent();
        }

        #region ISettingsView Members

        public Formatting_ElementStructure.ElementTypes ElementType
        {   
            get
            {
                return elemType;
            }
            set { elemType = value; }
        }

        public float FontSize
        {
            get
            {
                // Zero size pairs with a null FontName below to mean the document's font.
                if (chkFont.Checked) 
                    return 0;
                else
                    return (float)numSize.Value;
            }
            set
            {
                // NumericUpDown throws when the value is outside Minimum to Maximum; numSize keeps
                // the default range of 0 to 100.
                numSize.Value = (decimal)value;
            }
        }

        public string FontName
        {
            get
            {
                if (chkFont.Checked)
                    return null;
                else
                    return cmbFont.Text;
            }
            set
            {
                cmbFont.Text = value;
            }
        }

        public Paragraph_Alignment.AlignmentType Alignment
        {
            get
            {
                // Always left; the setter drops whatever is assigned.
                return Paragraph_Alignment.AlignmentType.left;
            }
            set
            {
                //do nothing 
            }
        }

        private void chkFont_CheckedChanged(object sender, EventArgs e)
        {
            pnlFont.Visible = !chkFont.Checked;
        }

        public FormattingSettings.FontStyle FontStyle
        {
            get
            {
                return cbFontStyle.FontStyle;
            }
            set
            {
                cbFontStyle.FontStyle = value;
            }
        }

        public float FontSpacing
        {
            get
            {
                // An unchecked box reports 0 even if the field holds a number; LoadFormatting
                // checks the box only for values above 0, so the two agree on a round trip.
                if (chkFontIndent.Checked)
                    return (float)numFontSpacing.Value;
                else
                    return 0;
            }
            set
            {
                numFontSpacing.Value = (decimal)value;
            }
        }

        public IParagraph_LineSpacingRule LineSpacing
        {
            get
            {
                return null;
            }
            set
            {
                //do nothing 
            }
        }

        public float SpaceBefore
        {
            get
            {
                return 0;
            }
            set
            {
                //do nothing 
            }
        }

        public float SpaceAfter
        {
            get
            {
                return 0;
            }
            set
            {
                //do nothing 
            }
        }

        public RangeFormat.UpperCaseType UpperCaseType
        {
            get
            {
                // Always none; the radio choice is reported through DisplaySymbol instead.
                return RangeFormat.UpperCaseType.none;
            }
            set
            {
                // Only all and firstLetter select a button; none or any other value keeps the
                // current selection.
                switch (value)
                {
                    case RangeFormat.UpperCaseType.all:
                        rdUppALL.Checked = true;
                        break;
                    case RangeFormat.UpperCaseType.firstLetter:
                        rdUCFirstLetter.Checked = true;
                        break;
                }
            }
        }

        public float FirstLineIdentInCm
        {
            get
            {
                return 0;
            }
            set
            {
                //do nothing 
            }
        }

        public float LeftIdentInCm
        {
            get
            {
                return 0;
            }
            set
            {
                //do nothing 
            }
        }

        public IFormatting_ElementStructure GetFormatting()
        {
            IFormatting_ElementStructure s = new Formatting_ElementStructure(elemType);
            s.WithoutFormatting = WithoutFormatting;
            // With formatting off, the structure carries just the element type and the flag, and
            // every other field keeps its constructor default.
            if (!s.WithoutFormatting)
            {
                s.FontSize = FontSize;
                s.FontName = FontName;
                s.Alignment = Alignment;
                s.FontStyle = FontStyle;
                s.FontSpacing = FontSpacing;
                s.LineSpacing = LineSpacing; 
                s.SpaceBefore = SpaceBefore; 
                s.SpaceAfter = SpaceAfter;
                s.UpperCaseType = UpperCaseType;
                s.FirstLineIdentInCm = FirstLineIdentInCm; 
                s.LeftIdentInCm = LeftIdentInCm;
                s.DisplaySymbol = DisplaySymbol;
            }
            return s;
        }

        public void LoadFormatting(IFormatting_ElementStructure s)
        {
            FontSize = s.FontSize;
            FontName = s.FontName;
            Alignment = s.Alignment; 
            FontStyle = s.FontStyle;
            FontSpacing = s.FontSpacing; 
            LineSpacing = s.LineSpacing; 
            SpaceBefore = s.SpaceBefore; 
            SpaceAfter = s.SpaceAfter;
            // Runs before DisplaySymbol, so a matching symbol wins: UpperCaseType all with
            // DisplaySymbol "nr" ends with rdUCFirstLetter checked.
            UpperCaseType = s.UpperCaseType; 
            FirstLineIdentInCm = s.FirstLineIdentInCm; 
            LeftIdentInCm = s.LeftIdentInCm;
            WithoutFormatting = s.WithoutFormatting;
            DisplaySymbol = s.DisplaySymbol;

            // Set after the values so the CheckedChanged handlers show or hide the right fields;
            // FontSpacing 0.5 checks the spacing box and shows numFontSpacing, and a null FontName
            // checks chkFont and hides pnlFont.
            chkFontIndent.Checked = s.FontSpacing > 0;
            chkFont.Checked = s.FontName == null;

        }

        #endregion

        private void chkFontIndent_CheckedChanged(object sender, EventArgs e)
        {
            // The spacing field and its "pkt" unit label are shown and hidden together.
            label7.Visible = numFontSpacing.Visible = chkFontIndent.Checked;
        }

        private void chkFormatting_CheckedChanged(object sender, EventArgs e)
        {
            // chkFormatting sits outside panel2, so it stays usable while the options it controls
            // are disabled.
            panel2.Enabled = chkFormatting.Checked;
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }
    }

}
