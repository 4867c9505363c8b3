namespace GALRIZO.BestiaPlugin.WordAddIn {
    partial class FmOptionsControllContainer {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.pluginOptionsControl1 = new GALRIZO.BestiaPlugin.Controls.PluginOptionsControl();
            this.SuspendLayout();

            this.pluginOptionsControl1.BackColor = System.Drawing.Color.FromArgb(253, 253, 249);
            this.pluginOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.pluginOptionsControl1.Name = "pluginOptionsControl1";
            this.pluginOptionsControl1.Size = new System.Drawing.Size(664, 474);
            this.pluginOptionsControl1.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 474);
            this.Controls.Add(this.pluginOptionsControl1);
            this.MinimumSize = new System.Drawing.Size(680, 513);
            this.Name = "FmOptionsControllContainer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Opcje dodatku Besti@";
            this.ResumeLayout(false);
        }

        private GALRIZO.BestiaPlugin.Controls.PluginOptionsControl pluginOptionsControl1;
    }
}
