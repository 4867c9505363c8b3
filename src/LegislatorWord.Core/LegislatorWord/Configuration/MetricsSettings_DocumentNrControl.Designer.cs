using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Configuration
{
    partial class MetricsSettings_DocumentNrControl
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
            this.label2 = new System.Windows.Forms.Label();
            this.numSize = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkFontIndent = new System.Windows.Forms.CheckBox();
            this.numFontSpacing = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkFont = new System.Windows.Forms.CheckBox();
            this.pnlFont = new System.Windows.Forms.Panel();
            this.cmbFont = new FontControl();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdUCNone = new System.Windows.Forms.RadioButton();
            this.rdUppALL = new System.Windows.Forms.RadioButton();
            this.rdUCFirstLetter = new System.Windows.Forms.RadioButton();
            this.cbFontStyle = new FontStyleControl();
            this.chkFormatting = new System.Windows.Forms.CheckBox();
            this.groupBox = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSpacing)).BeginInit();
            this.pnlFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(221, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "rozmiar:";
            // 
            // numSize
            // 
            this.numSize.Location = new System.Drawing.Point(270, 0);
            this.numSize.Name = "numSize";
            this.numSize.Size = new System.Drawing.Size(36, 20);
            this.numSize.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(311, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "pt";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Styl czcionki:";
            // 
            // chkFontIndent
            // 
            this.chkFontIndent.AutoSize = true;
            this.chkFontIndent.Location = new System.Drawing.Point(269, 5);
            this.chkFontIndent.Name = "chkFontIndent";
            this.chkFontIndent.Size = new System.Drawing.Size(105, 17);
            this.chkFontIndent.TabIndex = 13;
            this.chkFontIndent.Text = "rozstrzelenie co: ";
            this.chkFontIndent.UseVisualStyleBackColor = true;
            this.chkFontIndent.CheckedChanged += new System.EventHandler(this.chkFontIndent_CheckedChanged);
            // 
            // numFontSpacing
            // 
            this.numFontSpacing.DecimalPlaces = 2;
            this.numFontSpacing.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numFontSpacing.Location = new System.Drawing.Point(376, 4);
            this.numFontSpacing.Name = "numFontSpacing";
            this.numFontSpacing.Size = new System.Drawing.Size(50, 20);
            this.numFontSpacing.TabIndex = 14;
            this.numFontSpacing.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(432, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(22, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "pkt";
            this.label7.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 39);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Symbol:";
            // 
            // chkFont
            // 
            this.chkFont.AutoSize = true;
            this.chkFont.Checked = true;
            this.chkFont.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFont.Location = new System.Drawing.Point(11, 70);
            this.chkFont.Name = "chkFont";
            this.chkFont.Size = new System.Drawing.Size(187, 17);
            this.chkFont.TabIndex = 27;
            this.chkFont.Text = "czcionka wg ustawień dokumentu";
            this.chkFont.UseVisualStyleBackColor = true;
            this.chkFont.CheckedChanged += new System.EventHandler(this.chkFont_CheckedChanged);
            // 
            // pnlFont
            // 
            this.pnlFont.Controls.Add(this.cmbFont);
            this.pnlFont.Controls.Add(this.label2);
            this.pnlFont.Controls.Add(this.numSize);
            this.pnlFont.Controls.Add(this.label4);
            this.pnlFont.Location = new System.Drawing.Point(216, 67);
            this.pnlFont.Name = "pnlFont";
            this.pnlFont.Size = new System.Drawing.Size(333, 25);
            this.pnlFont.TabIndex = 31;
            this.pnlFont.Visible = false;
            // 
            // cmbFont
            // 
            this.cmbFont.Location = new System.Drawing.Point(1, 0);
            this.cmbFont.Name = "cmbFont";
            this.cmbFont.Size = new System.Drawing.Size(183, 21);
            this.cmbFont.TabIndex = 8;
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.cbFontStyle);
            this.panel2.Controls.Add(this.pnlFont);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.chkFontIndent);
            this.panel2.Controls.Add(this.numFontSpacing);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.chkFont);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.panel2.Location = new System.Drawing.Point(5, 39);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(666, 114);
            this.panel2.TabIndex = 35;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdUCNone);
            this.panel1.Controls.Add(this.rdUppALL);
            this.panel1.Controls.Add(this.rdUCFirstLetter);
            this.panel1.Location = new System.Drawing.Point(110, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(145, 27);
            this.panel1.TabIndex = 34;
            // 
            // rdUCNone
            // 
            this.rdUCNone.AutoSize = true;
            this.rdUCNone.Checked = true;
            this.rdUCNone.Location = new System.Drawing.Point(3, 3);
            this.rdUCNone.Name = "rdUCNone";
            this.rdUCNone.Size = new System.Drawing.Size(41, 17);
            this.rdUCNone.TabIndex = 4;
            this.rdUCNone.TabStop = true;
            this.rdUCNone.Text = "NR";
            this.rdUCNone.UseVisualStyleBackColor = true;
            // 
            // rdUppALL
            // 
            this.rdUppALL.AutoSize = true;
            this.rdUppALL.Location = new System.Drawing.Point(49, 3);
            this.rdUppALL.Name = "rdUppALL";
            this.rdUppALL.Size = new System.Drawing.Size(36, 17);
            this.rdUppALL.TabIndex = 1;
            this.rdUppALL.Text = "Nr";
            this.rdUppALL.UseVisualStyleBackColor = true;
            // 
            // rdUCFirstLetter
            // 
            this.rdUCFirstLetter.AutoSize = true;
            this.rdUCFirstLetter.Location = new System.Drawing.Point(93, 3);
            this.rdUCFirstLetter.Name = "rdUCFirstLetter";
            this.rdUCFirstLetter.Size = new System.Drawing.Size(34, 17);
            this.rdUCFirstLetter.TabIndex = 2;
            this.rdUCFirstLetter.Text = "nr";
            this.rdUCFirstLetter.UseVisualStyleBackColor = true;
            // 
            // cbFontStyle
            // 
            this.cbFontStyle.FontStyle = FormattingSettings.FontStyle.regular;
            this.cbFontStyle.Location = new System.Drawing.Point(110, 4);
            this.cbFontStyle.Name = "cbFontStyle";
            this.cbFontStyle.Size = new System.Drawing.Size(145, 21);
            this.cbFontStyle.TabIndex = 33;
            // 
            // chkFormatting
            // 
            this.chkFormatting.Checked = true;
            this.chkFormatting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFormatting.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFormatting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chkFormatting.Location = new System.Drawing.Point(5, 18);
            this.chkFormatting.Name = "chkFormatting";
            this.chkFormatting.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.chkFormatting.Size = new System.Drawing.Size(666, 21);
            this.chkFormatting.TabIndex = 37;
            this.chkFormatting.Text = "zastosuj formatowanie";
            this.chkFormatting.UseVisualStyleBackColor = true;
            this.chkFormatting.CheckedChanged += new System.EventHandler(this.chkFormatting_CheckedChanged);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.panel2);
            this.groupBox.Controls.Add(this.chkFormatting);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBox.Location = new System.Drawing.Point(0, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox.Size = new System.Drawing.Size(676, 158);
            this.groupBox.TabIndex = 35;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "NAZWA";
            // 
            // MetricsSettings_DocumentNrControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Name = "MetricsSettings_DocumentNrControl";
            this.Size = new System.Drawing.Size(676, 158);
            ((System.ComponentModel.ISupportInitialize)(this.numSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSpacing)).EndInit();
            this.pnlFont.ResumeLayout(false);
            this.pnlFont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkFontIndent;
        private System.Windows.Forms.NumericUpDown numFontSpacing;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkFont;
        private System.Windows.Forms.Panel pnlFont;
        private FontControl cmbFont;
        private FontStyleControl cbFontStyle;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkFormatting;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdUCNone;
        private System.Windows.Forms.RadioButton rdUppALL;
        private System.Windows.Forms.RadioButton rdUCFirstLetter;
        private System.Windows.Forms.GroupBox groupBox;
    }
}
