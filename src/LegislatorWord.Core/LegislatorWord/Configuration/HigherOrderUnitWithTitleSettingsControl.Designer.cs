using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Configuration
{
    partial class HigherOrderUnitWithTitleSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule lineSpacingRule1 = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule();
            LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule lineSpacingRule2 = new LegislatorWord.DocTree.Logic.Paragraph.Paragraph_LineSpacingRule();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.lblName = new System.Windows.Forms.Label();
            this.chkFormatting = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.mUnit = new HighOrderUnitSettingsControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.mTitle = new SettingsControl();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Padding = new System.Windows.Forms.Padding(5);
            this.lblName.Size = new System.Drawing.Size(635, 22);
            this.lblName.TabIndex = 36;
            this.lblName.Text = "NAZWA";
            // 
            // chkFormatting
            // 
            this.chkFormatting.Checked = true;
            this.chkFormatting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFormatting.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFormatting.Location = new System.Drawing.Point(0, 22);
            this.chkFormatting.Name = "chkFormatting";
            this.chkFormatting.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.chkFormatting.Size = new System.Drawing.Size(635, 24);
            this.chkFormatting.TabIndex = 37;
            this.chkFormatting.Text = "zastosuj formatowanie";
            this.chkFormatting.UseVisualStyleBackColor = true;
            this.chkFormatting.CheckedChanged += new System.EventHandler(this.chkFormatting_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 46);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(635, 197);
            this.tabControl1.TabIndex = 38;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.mUnit);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(627, 171);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Jednostka";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // mUnit
            // 
            this.mUnit.Alignment = default(Paragraph_Alignment.AlignmentType);
            this.mUnit.DisplaySymbol = "Księga";
            this.mUnit.DisplaySymbols = "Księga;KSIĘGA;księga";
            this.mUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mUnit.ElementType = Formatting_ElementStructure.ElementTypes.typDokumentu;
            this.mUnit.FirstLineIdentInCm = 0F;
            this.mUnit.FontName = null;
            this.mUnit.FontSize = 0F;
            this.mUnit.FontSpacing = 0F;
            this.mUnit.FontStyle = FormattingSettings.FontStyle.regular;
            this.mUnit.LeftIdentInCm = 0F;
            lineSpacingRule1.Type = Paragraph_LineSpacingRule.SpacingType.One;
            lineSpacingRule1.ValueInPoints = 0F;
            this.mUnit.LineSpacing = lineSpacingRule1;
            this.mUnit.Location = new System.Drawing.Point(3, 3);
            this.mUnit.Name = "mUnit";
            this.mUnit.Size = new System.Drawing.Size(621, 165);
            this.mUnit.SpaceAfter = 0F;
            this.mUnit.SpaceBefore = 0F;
            this.mUnit.TabIndex = 0;
            this.mUnit.UpperCaseType = RangeFormat.UpperCaseType.none;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.mTitle);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(627, 171);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Tytuł";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // mTitle
            // 
            this.mTitle.Alignment = default(Paragraph_Alignment.AlignmentType);
            this.mTitle.DisplaySymbol = null;
            this.mTitle.DisplaySymbols = "brak;WSZYSTKO WIELKĄ LITERĄ;Początek zdania wielką literą";
            this.mTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTitle.ElementType = Formatting_ElementStructure.ElementTypes.typDokumentu;
            this.mTitle.FirstLineIdentInCm = 0F;
            this.mTitle.FontName = null;
            this.mTitle.FontSize = 0F;
            this.mTitle.FontSpacing = 0F;
            this.mTitle.FontStyle = FormattingSettings.FontStyle.regular;
            this.mTitle.LeftIdentInCm = 0F;
            lineSpacingRule2.Type = Paragraph_LineSpacingRule.SpacingType.One;
            lineSpacingRule2.ValueInPoints = 0F;
            this.mTitle.LineSpacing = lineSpacingRule2;
            this.mTitle.Location = new System.Drawing.Point(3, 3);
            this.mTitle.Name = "mTitle";
            this.mTitle.Size = new System.Drawing.Size(621, 165);
            this.mTitle.SpaceAfter = 0F;
            this.mTitle.SpaceBefore = 0F;
            this.mTitle.TabIndex = 0;
            this.mTitle.UpperCaseType = RangeFormat.UpperCaseType.none;
            // 
            // HigherOrderUnitWithTitleSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.chkFormatting);
            this.Controls.Add(this.lblName);
            this.Name = "HigherOrderUnitWithTitleSettingsControl";
            this.Size = new System.Drawing.Size(635, 243);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.CheckBox chkFormatting;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private SettingsControl mTitle;
        private HighOrderUnitSettingsControl mUnit;
    }
}
