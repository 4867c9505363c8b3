/*
 * A modal dialog for editing formatting settings: it copies an IFormattingSettings into its editor
 * controls and builds a new one back from them. LoadSettings fills the checkboxes, the indent
 * spinner, the document-wide control and one editor control per element type. GetFormatting reads
 * the same controls into a fresh FormattingSettings. Save passes that result to FormattingSaved
 * subscribers and closes the form only when at least one handler is attached, while Cancel closes
 * without raising anything. Each attachment checkbox shows or hides its section-break checkbox,
 * and a break flag counts only while its attachment flag is set.
 */
using LegislatorWord.DocTree.Logic.Paragraph;
using System;
using System.Windows.Forms;
using LegislatorWord.DocTree.Utils;

namespace LegislatorWord.Configuration
{
    public partial class frmFormattingSettings : Form
    {
        /// <summary>
        /// Raised by btnSave_Click with the settings from GetFormatting. With no subscriber,
        /// pressing Save builds the settings, then discards them and leaves the form open.
        /// </summary>
        public event EventHandler<EventArgs<IFormattingSettings>> FormattingSaved; 


        /// <summary>
        /// Until LoadSettings is called, the controls hold the defaults set in InitializeComponent.
        /// </summary>
        public frmFormattingSettings()
        {
            InitializeComponent();
        }

      
        /// <summary>
        /// Copies s into the controls in a fixed order. Any exception, including the
        /// NullReferenceException from a null s, is rethrown wrapped with this method's name.
        /// </summary>
        public void LoadSettings(IFormattingSettings s)
        {
            try
            {
                // Assigning a value outside the spinner's Minimum..Maximum range throws
                // ArgumentOutOfRangeException, which the catch below wraps.
                numGlobalLeftIndent.Value = (decimal)s.GlobalLeftIndentInCm;
                // Setting Checked raises chkAttachment_CheckedChanged, which updates the
                // visibility of the matching break checkbox.
                chkAttachment.Checked = s.AutoAttachment;
                chkAttachments.Checked = s.AutoAttachments;
                // Must run after the attachment line above, since it reads the new
                // chkAttachment.Checked. For example, with AutoAttachmentBreak true and
                // AutoAttachment false, the break box loads unchecked.
                chkAttachmentBreak.Checked = s.AutoAttachmentBreak && chkAttachment.Checked;
                chkAttachmentsBreak.Checked = s.AutoAttachmentsBreak && chkAttachments.Checked;
                chkUnitErrors.Checked = s.FormatUnitErrors;
                chkWidows.Checked = s.RemoveOrphansAndWidows;


                documentSettingsControl1.LoadFormatting(s.DocumentSettings);
           
                mDokType.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.typDokumentu));
                mOrgan.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.organWydajacy));
                mData.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.dataDokumentu));
                mPrzedmiotRegulacji.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.przedmiotRegulacji));

                // Each higher-order unit control edits two element structures, the unit heading
                // and its title, and each is looked up and loaded on its own.
                mCzesc.LoadFormattingOfUnit(s.GetSettings(Formatting_ElementStructure.ElementTypes.czesc));
                mCzesc.LoadFormattingOfTitle(s.GetSettings(Formatting_ElementStructure.ElementTypes.czescTytul));
                mKsiega.LoadFormattingOfUnit(s.GetSettings(Formatting_ElementStructure.ElementTypes.ksiega));
                mKsiega.LoadFormattingOfTitle(s.GetSettings(Formatting_ElementStructure.ElementTypes.ksiegaTytul));
                mTytul.LoadFormattingOfUnit(s.GetSettings(Formatting_ElementStructure.ElementTypes.tytul));
                mTytul.LoadFormattingOfTitle(s.GetSettings(Formatting_ElementStructure.ElementTypes.tytulTytul));
                mDzial.LoadFormattingOfUnit(s.GetSettings(Formatting_ElementStructure.ElementTypes.dzial));
                mDzial.LoadFormattingOfTitle(s.GetSettings(Formatting_ElementStructure.ElementTypes.dzialTytul));
                mRozdzial.LoadFormattingOfUnit(s.GetSettings(Formatting_ElementStructure.ElementTypes.rozdzial));
                mRozdzial.LoadFormattingOfTitle(s.GetSettings(Formatting_ElementStructure.ElementTypes.rozdzialTytul));
                mOddzial.LoadFormattingOfUnit(s.GetSettings(Formatting_ElementStructure.ElementTypes.oddzial));
                mOddzial.LoadFormattingOfTitle(s.GetSettings(Formatting_ElementStructure.ElementTypes.oddzialTytul));

                mArt.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.artykul));
                mPar.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.paragraf));
                mUstep.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.ustep));
                mPunkt.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.punkt));
                mLitera.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.litera));
                mTiret.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.tiret));

                mPodstawa.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.podstawaPrawna));
                mPreambula.LoadFormatting(s.GetSettings(Formatting_ElementStructure.ElementTypes.preambula));
               
            }

            catch (Exception exc)
            {
                // The original exception is kept as InnerException, and its message is prefixed
                // with the method name.
                throw new Exception("LoadSettings() (FormattingSettings): " + exc.Message, exc);
            }
        }

        /// <summary>
        /// Builds a new FormattingSettings from the current control state. It appends 24 element
        /// structures in the same order LoadSettings reads them: four title-of-act entries, then
        /// unit and title for each of six higher-order units, six editorial units, and finally
        /// legal basis and preamble.
        /// </summary>
        public IFormattingSettings GetFormatting()
        {
            try
            {
                IFormattingSettings dto = new FormattingSettings();

                dto.DocumentSettings = documentSettingsControl1.GetFormatting();

                // The decimal spinner value is narrowed to float for the settings object.
                dto.GlobalLeftIndentInCm = (float)numGlobalLeftIndent.Value;
                dto.AutoAttachment = chkAttachment.Checked;
                dto.AutoAttachments = chkAttachments.Checked;
                // Mirrors the guard in LoadSettings. A break box hidden by an unchecked attachment
                // box may still be Checked, and the && keeps that hidden state from being saved as
                // true.
                dto.AutoAttachmentBreak = chkAttachmentBreak.Checked && chkAttachment.Checked;
                dto.AutoAttachmentsBreak = chkAttachmentsBreak.Checked && chkAttachments.Checked;
                dto.FormatUnitErrors = chkUnitErrors.Checked;
                dto.RemoveOrphansAndWidows = chkWidows.Checked;

                // One variable is reused for every control's result, and each result is added
                // right after it is fetched. When inserting a new control, keep its fetch and Add
                // together in the intended position.
                IFormatting_ElementStructure mDokTypSettings = mDokType.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mOrgan.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mData.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mPrzedmiotRegulacji.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);

                mDokTypSettings = mCzesc.GetFormattingOfUnit();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mCzesc.GetFormattingOfTitle();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mKsiega.GetFormattingOfUnit();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mKsiega.GetFormattingOfTitle();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mTytul.GetFormattingOfUnit();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mTytul.GetFormattingOfTitle();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mDzial.GetFormattingOfUnit();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mDzial.GetFormattingOfTitle();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mRozdzial.GetFormattingOfUnit();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mRozdzial.GetFormattingOfTitle();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mOddzial.GetFormattingOfUnit();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mOddzial.GetFormattingOfTitle();
                dto.ElementsSettings.Add(mDokTypSettings);

                mDokTypSettings = mArt.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mPar.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mUstep.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mPunkt.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mLitera.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mTiret.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mPodstawa.GetFormatting();
                dto.ElementsSettings.Add(mDokTypSettings);
                mDokTypSettings = mPreambula.GetFormatting();

                dto.ElementsSettings.Add(mDokTypSettings);

                return dto;
            }
            catch (Exception exc)
            {
                throw new Exception("GetFormatting() (FormattingSettings): " + exc.Message, exc);
            }
        }

      

        /// <summary>
        /// The Save button is passed as sender to the handlers. The form closes only after the
        /// handlers return.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A failure here surfaces with nested prefixes, for example "btnSave_Click():
                // GetFormatting() (FormattingSettings): …".
                IFormattingSettings dto = GetFormatting();
                if (FormattingSaved != null)
                {
                    // Exceptions thrown by subscribers are also caught below and wrapped. In that
                    // case Close is skipped and the form stays open.
                    FormattingSaved(sender, new EventArgs<IFormattingSettings>(dto));
                    this.Close();
                }

            }

            catch (Exception exc)
            {
                throw new Exception("btnSave_Click(): " + exc.Message, exc);

            }
        }

        /// <summary>
        /// Closes without raising FormattingSaved, so edits made in the controls are dropped.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Changes only visibility. The break box keeps its Checked state while hidden, and
        /// GetFormatting masks that state instead.
        /// </summary>
        private void chkAttachment_CheckedChanged(object sender, EventArgs e)
        {
            chkAttachmentBreak.Visible = chkAttachment.Checked;
        }

        /// <summary>
        /// Same pairing as above, for the attachments checkbox and its break checkbox.
        /// </summary>
        private void chkAttachments_CheckedChanged(object sender, EventArgs e)
        {
            chkAttachmentsBreak.Visible = chkAttachments.Checked;
        }

        /// <summary>
        /// These control fields are declared here rather than beside the other designer fields.
        /// InitializeComponent still creates and assigns every one of them.
        /// </summary>
        private MetricsSettingsControl mPrzedmiotRegulacji;
        private MetricsSettingsControl mData;
        private MetricsSettingsControl mOrgan;
        private MetricsSettingsControl mDokType;
        private Button btnCancel;
        private Button btnSave;
        private TabPage tabPage3;
        private Panel panel2;
        private HigherOrderUnitWithTitleSettingsControl mKsiega;
        private HigherOrderUnitWithTitleSettingsControl mCzesc;
        private HigherOrderUnitWithTitleSettingsControl mTytul;
        private HigherOrderUnitWithTitleSettingsControl mDzial;
        private HigherOrderUnitWithTitleSettingsControl mRozdzial;
        private HigherOrderUnitWithTitleSettingsControl mOddzial;
        private TabPage tabPage4;
        private Panel panel3;
        private UnitSettingsControl mArt;
        private Label label1;
        private NumericUpDown numGlobalLeftIndent;
        private Label label5;
        private UnitSettingsControl mTiret;
        private UnitSettingsControl mLitera;
        private UnitSettingsControl mPunkt;
        private UnitSettingsControl mUstep;
        private UnitSettingsControl mPar;
        private DocumentSettingsControl documentSettingsControl1;
        private TabPage tabPage5;
        private MetricsSettingsControl mPodstawa;
        private MetricsSettingsControl mPreambula;
        private Panel panel;
        private CheckBox chkAttachments;
        private CheckBox chkAttachment;
        private CheckBox chkAttachmentsBreak;
        private CheckBox chkAttachmentBreak;
        private CheckBox chkUnitErrors;
        private CheckBox chkWidows;
    }
}
