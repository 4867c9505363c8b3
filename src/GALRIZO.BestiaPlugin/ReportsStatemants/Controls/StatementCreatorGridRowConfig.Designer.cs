using System.ComponentModel;
using System.Windows.Forms;


namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls
{
    public class StatementCreatorGridRowConfig : UserControl
    {
        private IContainer components;
        private Label lblReportName;
        private TextBox txtTitle;
        private RadioButton rbAttachment;
        private RadioButton rbParagraph;
        public StatementCreatorGridRowConfig()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblReportName = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.rbAttachment = new System.Windows.Forms.RadioButton();
            this.rbParagraph = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblReportName
            // 
            this.lblReportName.AutoSize = true;
            this.lblReportName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblReportName.Location = new System.Drawing.Point(8, 4);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(97, 13);
            this.lblReportName.TabIndex = 12;
            this.lblReportName.Text = "Domyślny raport";
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTitle.Location = new System.Drawing.Point(11, 20);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(432, 20);
            this.txtTitle.TabIndex = 9;
            // 
            // rbAttachment
            // 
            this.rbAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbAttachment.AutoSize = true;
            this.rbAttachment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbAttachment.Location = new System.Drawing.Point(464, 21);
            this.rbAttachment.Name = "rbAttachment";
            this.rbAttachment.Size = new System.Drawing.Size(71, 17);
            this.rbAttachment.TabIndex = 10;
            this.rbAttachment.TabStop = true;
            this.rbAttachment.Text = "Zalącznik";
            this.rbAttachment.UseVisualStyleBackColor = true;
            // 
            // rbParagraph
            // 
            this.rbParagraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbParagraph.AutoSize = true;
            this.rbParagraph.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbParagraph.Location = new System.Drawing.Point(541, 21);
            this.rbParagraph.Name = "rbParagraph";
            this.rbParagraph.Size = new System.Drawing.Size(65, 17);
            this.rbParagraph.TabIndex = 11;
            this.rbParagraph.TabStop = true;
            this.rbParagraph.Text = "Paragraf";
            this.rbParagraph.UseVisualStyleBackColor = true;
            // 
            // StatementCreatorGridRowConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblReportName);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.rbAttachment);
            this.Controls.Add(this.rbParagraph);
            this.Name = "StatementCreatorGridRowConfig";
            this.Size = new System.Drawing.Size(614, 44);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
