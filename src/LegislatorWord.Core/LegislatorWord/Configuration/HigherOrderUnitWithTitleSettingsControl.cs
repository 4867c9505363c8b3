/*
 * Combines two nested settings editors, one for the unit and one for its title, under a shared
 * name label and one "apply formatting" checkbox. Element types set here are stored and also
 * pushed to the matching nested editor. Reading formatting asks the nested editor, then overwrites
 * its WithoutFormatting with the shared checkbox. Loading sets that checkbox from the given
 * structure, so when unit and title are loaded in turn, the later call decides the checkbox state.
 */
using LegislatorWord.DocTree.Logic.Paragraph;
using System;
using System.Windows.Forms;

namespace LegislatorWord.Configuration
{
    public partial class HigherOrderUnitWithTitleSettingsControl : UserControl, IHigherOrderUnitWithTitleView
    {
        Formatting_ElementStructure.ElementTypes elemTypeOfUnit;
        Formatting_ElementStructure.ElementTypes elemTypeOfTitle;

        public HigherOrderUnitWithTitleSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the unit editor's symbol list is exposed; the title editor keeps the list given in
        /// the designer.
        /// </summary>
        public string DisplaySymbols { get => mUnit.DisplaySymbols; set => mUnit.DisplaySymbols = value; }
        public bool WithoutFormatting { get => !chkFormatting.Checked; set => chkFormatting.Checked = !value; }
        public string PanelName { get => lblName.Text; set => lblName.Text=value; }

        public Formatting_ElementStructure.ElementTypes ElementTypeOfUnit 
        { 
            get => elemTypeOfUnit; 
            set 
            { 
                elemTypeOfUnit = value;
                mUnit.ElementType = value;
            }
        }
        public Formatting_ElementStructure.ElementTypes ElementTypeOfTitle
        {
            get => elemTypeOfTitle;
            set
            {
                elemTypeOfTitle = value;
                mTitle.ElementType = value;
            }
        }

        public IFormatting_ElementStructure GetFormattingOfUnit()
        {
            var s = mUnit.GetFormatting();
            // The shared flag replaces whatever the nested editor reported, so unit and title
            // always come back with the same WithoutFormatting value.
            s.WithoutFormatting = WithoutFormatting;
            return s;
        }

        public IFormatting_ElementStructure GetFormattingOfTitle()
        {
            var s = mTitle.GetFormatting();
            s.WithoutFormatting = WithoutFormatting;
            return s;
        }

        public void LoadFormattingOfUnit(IFormatting_ElementStructure s)
        {
            WithoutFormatting = s.WithoutFormatting;
            mUnit.LoadFormatting(s);
        }

        public void LoadFormattingOfTitle(IFormatting_ElementStructure s)
        {
            // Overwrites the flag set by LoadFormattingOfUnit if that ran first.
            WithoutFormatting = s.WithoutFormatting;
            mTitle.LoadFormatting(s);
        }

        private void chkFormatting_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the tabs only blocks editing; GetFormattingOfUnit and GetFormattingOfTitle
            // still read the nested editors.
            tabControl1.Enabled = chkFormatting.Checked;
        }
    }
}
