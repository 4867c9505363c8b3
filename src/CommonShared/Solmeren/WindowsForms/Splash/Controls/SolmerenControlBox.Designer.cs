namespace Solmeren.WindowsForms.Splash.Controls
{
  partial class SolmerenControlBox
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

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // SolmerenControlBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "SolmerenControlBox";
      this.Size = new System.Drawing.Size(105, 26);
      this.ResumeLayout(false);
    }
  }
}
