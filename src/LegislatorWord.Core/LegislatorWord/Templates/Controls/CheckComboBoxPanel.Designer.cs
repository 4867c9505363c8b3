using System;
using System.Windows.Forms;

namespace LegislatorWord.Templates.Controls {
   partial class CheckComboBoxPanel {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.btnClose = new System.Windows.Forms.PictureBox();
         this.panel = new System.Windows.Forms.TableLayoutPanel();
         this.panelBottom = new System.Windows.Forms.Panel();
         this.panelContent = new System.Windows.Forms.Panel();
         ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
         this.panelBottom.SuspendLayout();
         this.panelContent.SuspendLayout();
         this.SuspendLayout();
         // 
         // btnClose
         // 
         this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnClose.Image = global::LegislatorWord.Templates.Properties.Resources.Close16;
         this.btnClose.Location = new System.Drawing.Point(466, 3);
         this.btnClose.Name = "btnClose";
         this.btnClose.Size = new System.Drawing.Size(24, 24);
         this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
         this.btnClose.TabIndex = 2;
         this.btnClose.TabStop = false;
         this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
         this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);
         this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);        
         this.btnClose.MouseHover += new System.EventHandler(this.btnClose_MouseHover);        
         this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseMove);
         // 
         // panel
         // 
         this.panel.AutoSize = true;
         this.panel.BackColor = System.Drawing.Color.Transparent;
         this.panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.panel.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel.Location = new System.Drawing.Point(0, 0);
         this.panel.Margin = new System.Windows.Forms.Padding(0);
         this.panel.Name = "panel";
         this.panel.RowCount = 1;
         this.panel.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
         this.panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
         this.panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
         this.panel.Size = new System.Drawing.Size(493, 0);
         this.panel.TabIndex = 3;
         // 
         // panelBottom
         // 
         this.panelBottom.BackColor = System.Drawing.Color.Transparent;
         this.panelBottom.Controls.Add(this.btnClose);
         this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panelBottom.Location = new System.Drawing.Point(1, 286);
         this.panelBottom.Name = "panelBottom";
         this.panelBottom.Padding = new System.Windows.Forms.Padding(3);
         this.panelBottom.Size = new System.Drawing.Size(493, 30);
         this.panelBottom.TabIndex = 4;
         this.panelBottom.Click += new System.EventHandler(this.btnClose_Click);
         // 
         // panelContent
         // 
         this.panelContent.AutoScroll = true;
         this.panelContent.Controls.Add(this.panel);
         this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelContent.Location = new System.Drawing.Point(1, 1);
         this.panelContent.Name = "panelContent";
         this.panelContent.Size = new System.Drawing.Size(493, 285);
         this.panelContent.TabIndex = 5;
         // 
         // CheckComboBoxPanel
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.panelContent);
         this.Controls.Add(this.panelBottom);
         this.Name = "CheckComboBoxPanel";
         this.Padding = new System.Windows.Forms.Padding(1);
         this.Size = new System.Drawing.Size(495, 317);
         ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
         this.panelBottom.ResumeLayout(false);
         this.panelContent.ResumeLayout(false);
         this.panelContent.PerformLayout();
         this.ResumeLayout(false);

      }

      private PictureBox btnClose;
      private TableLayoutPanel panel;
      private Panel panelBottom;
      private Panel panelContent;
      #endregion
   }
}
