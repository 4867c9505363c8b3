namespace Solmeren.WindowsForms.Splash.Controls
{
  partial class SolmerenButton
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label;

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
      this.label = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label
      // 
      this.label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
      this.label.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label.ForeColor = System.Drawing.Color.White;
      this.label.Location = new System.Drawing.Point(0, 0);
      this.label.Margin = new System.Windows.Forms.Padding(0);
      this.label.Name = "label";
      this.label.Size = new System.Drawing.Size(109, 36);
      this.label.TabIndex = 0;
      this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.label.Click += new System.EventHandler(this.label1_Click);
      this.label.Paint += new System.Windows.Forms.PaintEventHandler(this.label1_Paint);
      this.label.MouseLeave += new System.EventHandler(this.label1_MouseLeave);
      this.label.MouseHover += new System.EventHandler(this.label1_MouseHover);
      this.label.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
      // 
      // SolmerenButton
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label);
      this.DoubleBuffered = true;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "SolmerenButton";
      this.Size = new System.Drawing.Size(109, 36);
      this.ResumeLayout(false);
      this.Cursor = System.Windows.Forms.Cursors.Hand;
    }
  }
}
