using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonShared;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Configuration
{
    public class DocumentSettingsControl : UserControl, IFormatting_DocumentView
    {
        public DocumentSettingsControl()
        {
            this.InitializeComponent();

            cbLineSpacing.SelectedIndexChanged += new System.EventHandler(this.cbLineSpacing_SelectedIndexChanged);
        }

        private void cbLineSpacing_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            label15.Visible = label16.Visible = numLineSpacing.Visible = cbLineSpacing.LineSpacingType == Paragraph_LineSpacingRule.SpacingType.Exactly;
        }

        public float FontSize { get { return (float)numSize.Value; } set { numSize.Value = (decimal)value; } }

        public string FontName { get { return cmbFont.Text; } set { cmbFont.Text = value; } }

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
                if (value != null)
                {
                    cbLineSpacing.LineSpacingType = value.Type;
                    if (value.Type == Paragraph_LineSpacingRule.SpacingType.Exactly)
                    {
                        numLineSpacing.Value = (decimal)value.ValueInPoints;
                    }
                }
                else
                {
                    cbLineSpacing.LineSpacingType = Paragraph_LineSpacingRule.SpacingType.One;
                    numLineSpacing.Value = 0;
                }
            }

        }

        public IFormatting_Document GetFormatting()
        {
            IFormatting_Document form = new Formatting_Document();
            form.Alignment = this.Alignment;
            form.FontName = this.FontName;
            form.FontSize = this.FontSize;
            form.LineSpacing = this.LineSpacing;
            return form;
        }

        public void LoadFormatting(IFormatting_Document s)
        {
            this.Alignment = s.Alignment;
            this.FontName = s.FontName;
            this.FontSize = s.FontSize;
            this.LineSpacing = s.LineSpacing;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentSettingsControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numSize = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cbAlignment = new AlignmentControl();
            this.cmbFont = new FontControl();
            this.cbLineSpacing = new LineSpacingMainControl();
            this.label5 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.numLineSpacing = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.numSize.BeginInit();
            this.numLineSpacing.BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Czcionka:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Rozmiar:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Wyrównanie:";
            // 
            // numSize
            // 
            this.numSize.Location = new System.Drawing.Point(150, 34);
            this.numSize.Name = "numSize";
            this.numSize.Size = new System.Drawing.Size(36, 20);
            this.numSize.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(192, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "pt";
            // 
            // cbAlignment
            // 
            this.cbAlignment.Alignment = Paragraph_Alignment.AlignmentType.none;
            this.cbAlignment.Location = new System.Drawing.Point(150, 60);
            this.cbAlignment.Name = "cbAlignment";
            this.cbAlignment.Size = new System.Drawing.Size(191, 21);
            this.cbAlignment.TabIndex = 6;
            // 
            // cmbFont
            // 
            this.cmbFont.Location = new System.Drawing.Point(150, 7);
            this.cmbFont.Name = "cmbFont";
            this.cmbFont.Size = new System.Drawing.Size(191, 21);
            this.cmbFont.TabIndex = 7;
            // 
            // cbLineSpacing
            // 
            this.cbLineSpacing.LineSpacingType = Paragraph_LineSpacingRule.SpacingType.One;
            this.cbLineSpacing.Location = new System.Drawing.Point(150, 87);
            this.cbLineSpacing.Name = "cbLineSpacing";
            this.cbLineSpacing.Size = new System.Drawing.Size(102, 21);
            this.cbLineSpacing.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Interlinia:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(322, 91);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(22, 13);
            this.label16.TabIndex = 33;
            this.label16.Text = "pkt";
            this.label16.Visible = false;
            // 
            // numLineSpacing
            // 
            this.numLineSpacing.Location = new System.Drawing.Point(283, 87);
            this.numLineSpacing.Name = "numLineSpacing";
            this.numLineSpacing.Size = new System.Drawing.Size(36, 20);
            this.numLineSpacing.TabIndex = 32;
            this.numLineSpacing.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(255, 91);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(22, 13);
            this.label15.TabIndex = 31;
            this.label15.Text = "co:";
            this.label15.Visible = false;
            // 
            // DocumentSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label16);
            this.Controls.Add(this.numLineSpacing);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cbLineSpacing);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbFont);
            this.Controls.Add(this.cbAlignment);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numSize);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "DocumentSettingsControl";
            this.Size = new System.Drawing.Size(347, 119);
            this.numSize.EndInit();
            this.numLineSpacing.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numSize;
        private System.Windows.Forms.Label label4;
        private AlignmentControl cbAlignment;
        private FontControl cmbFont;
        private LineSpacingMainControl cbLineSpacing;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numLineSpacing;
        private System.Windows.Forms.Label label15;
    }
}
