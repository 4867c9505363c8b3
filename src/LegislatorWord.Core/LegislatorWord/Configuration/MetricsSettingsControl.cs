/*
 * Shows one structure element's formatting editor under a group box whose caption is PanelName,
 * with a check box above the editor. The inner SettingsControl holds every formatting value and
 * the element type. This control forwards ElementType to it and wraps its GetFormatting and
 * LoadFormatting, adding only the WithoutFormatting flag taken from the check box. Unticking the
 * box disables the inner editor but leaves its values in place, so GetFormatting still returns
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using static LegislatorWord.Configuration.Formatting_ElementStructure;

namespace LegislatorWord.Configuration
{
    /// <summary>
    /// Wraps a SettingsControl with a check box that turns this element's own formatting on or off.
    /// The box's checked state is the inverse of WithoutFormatting.
    /// </summary>
    public class MetricsSettingsControl : UserControl, IMetricsSettingsView
    {
        public MetricsSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stored only in mSettings, which stamps it on the structure it builds in GetFormatting;
        /// LoadFormatting also overwrites it from the loaded structure.
        /// </summary>
        public Formatting_ElementStructure.ElementTypes ElementType
        {
            get { return mSettings.ElementType; }
            set { mSettings.ElementType = value; }
        }

        public bool WithoutFormatting
        {
            get { return !chkFormatting.Checked; }
            set { chkFormatting.Checked = !value; }
        }

        public string PanelName
        {
            get { return groupBox.Text; }
            set { groupBox.Text = value; }
        }

        /// <summary>
        /// CheckedChanged fires only on a real change, so the designer's initial Checked = true
        /// leaves mSettings enabled by default.
        /// </summary>
        private void chkFormatting_CheckedChanged(object sender, EventArgs e)
        {
            mSettings.Enabled = chkFormatting.Checked;
        }

        public IFormatting_ElementStructure GetFormatting()
        {
            IFormatting_ElementStructure form = mSettings.GetFormatting();
            // Overwrites whatever mSettings put in this flag, so the check box alone decides it.
            form.WithoutFormatting = WithoutFormatting;
            return form;
        }

        public void LoadFormatting(IFormatting_ElementStructure s)
        {
            mSettings.LoadFormatting(s);

            // Set after mSettings is loaded, so the check box has the final say on whether
            // mSettings is enabled.
            WithoutFormatting = s.WithoutFormatting;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the check box docked at the top of the group box and lets mSettings fill the rest.
        /// The check box starts checked, so a new control reports WithoutFormatting as false until
        /// a load says otherwise.
        /// </summary>
        private void InitializeComponent()
        {
            Paragraph_LineSpacingRule paragraph_LineSpacingRule1 = new Paragraph_LineSpacingRule();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.chkFormatting = new System.Windows.Forms.CheckBox();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.mSettings = new SettingsControl();
            this.fileSystemWatcher1.BeginInit();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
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
            this.chkFormatting.Size = new System.Drawing.Size(608, 25);
            this.chkFormatting.TabIndex = 37;
            this.chkFormatting.Text = "zastosuj formatowanie";
            this.chkFormatting.UseVisualStyleBackColor = true;
            this.chkFormatting.CheckedChanged += new System.EventHandler(this.chkFormatting_CheckedChanged);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.mSettings);
            this.groupBox.Controls.Add(this.chkFormatting);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBox.Location = new System.Drawing.Point(0, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox.Size = new System.Drawing.Size(618, 255);
            this.groupBox.TabIndex = 39;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "NAZWA";
            // 
            // mSettings
            // 
            this.mSettings.Alignment = Paragraph_Alignment.AlignmentType.left;
            this.mSettings.DisplaySymbol = null;
            this.mSettings.DisplaySymbols = "brak;WSZYSTKO WIELKĄ LITERĄ;Początek zdania wielką literą";
            this.mSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSettings.ElementType = Formatting_ElementStructure.ElementTypes.typDokumentu;
            this.mSettings.FirstLineIdentInCm = 0F;
            this.mSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.mSettings.FontName = null;
            this.mSettings.FontSize = 0F;
            this.mSettings.FontSpacing = 0F;
            this.mSettings.FontStyle = FormattingSettings.FontStyle.regular;
            this.mSettings.LeftIdentInCm = 0F;
            paragraph_LineSpacingRule1.Type = Paragraph_LineSpacingRule.SpacingType.One;
            paragraph_LineSpacingRule1.ValueInPoints = 0F;
            this.mSettings.LineSpacing = paragraph_LineSpacingRule1;
            this.mSettings.Location = new System.Drawing.Point(5, 43);
            this.mSettings.Name = "mSettings";
            this.mSettings.Size = new System.Drawing.Size(608, 207);
            this.mSettings.SpaceAfter = 0F;
            this.mSettings.SpaceBefore = 0F;
            this.mSettings.TabIndex = 38;
            this.mSettings.UpperCaseType = default(RangeFormat.UpperCaseType);
            // 
            // MetricsSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Name = "MetricsSettingsControl";
            this.Size = new System.Drawing.Size(618, 255);
            this.fileSystemWatcher1.EndInit();
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.Windows.Forms.CheckBox chkFormatting;
        private SettingsControl mSettings;
        private System.Windows.Forms.GroupBox groupBox;
    }
}
