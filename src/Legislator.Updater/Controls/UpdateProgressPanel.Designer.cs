namespace Legislator.Updater.Controls
{
    partial class UpdateProgressPanel
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel = new Legislator.Updater.Controls.CustomPanel();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.lblUpdateInfoLink = new System.Windows.Forms.LinkLabel();
            this.lblVersionInfoLink = new System.Windows.Forms.LinkLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblMessageText = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblInfo = new System.Windows.Forms.Label();
            this.labelCompany = new System.Windows.Forms.Label();
            this.lblMainInfo = new System.Windows.Forms.Label();
            this.lblTickCount = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BackgroundImage = global::Legislator.Updater.Properties.Resources.bg;
            this.panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel.BorderColor = System.Drawing.Color.Gray;
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.BorderWidth = 1;
            this.panel.Controls.Add(this.lblTickCount);
            this.panel.Controls.Add(this.picClose);
            this.panel.Controls.Add(this.lblUpdateInfoLink);
            this.panel.Controls.Add(this.lblVersionInfoLink);
            this.panel.Controls.Add(this.btnClose);
            this.panel.Controls.Add(this.lblMessageText);
            this.panel.Controls.Add(this.progressBar);
            this.panel.Controls.Add(this.lblInfo);
            this.panel.Controls.Add(this.labelCompany);
            this.panel.Controls.Add(this.lblMainInfo);
            this.panel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(700, 400);
            this.panel.TabIndex = 0;
            this.panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_MouseDown);
            // 
            // picClose
            // 
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose.Image = global::Legislator.Updater.Properties.Resources.Dark_Close;
            this.picClose.Location = new System.Drawing.Point(653, 3);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(45, 27);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picClose.TabIndex = 11;
            this.picClose.TabStop = false;
            this.picClose.Visible = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // lblUpdateInfoLink
            // 
            this.lblUpdateInfoLink.AutoSize = true;
            this.lblUpdateInfoLink.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lblUpdateInfoLink.Location = new System.Drawing.Point(23, 378);
            this.lblUpdateInfoLink.Name = "lblUpdateInfoLink";
            this.lblUpdateInfoLink.Size = new System.Drawing.Size(163, 13);
            this.lblUpdateInfoLink.TabIndex = 9;
            this.lblUpdateInfoLink.TabStop = true;
            this.lblUpdateInfoLink.Text = "Informacje dotyczące aktualizacji";
            this.lblUpdateInfoLink.Visible = false;
            this.lblUpdateInfoLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblUpdateInfoLink_LinkClicked);
            // 
            // lblVersionInfoLink
            // 
            this.lblVersionInfoLink.AutoSize = true;
            this.lblVersionInfoLink.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.lblVersionInfoLink.Location = new System.Drawing.Point(23, 355);
            this.lblVersionInfoLink.Name = "lblVersionInfoLink";
            this.lblVersionInfoLink.Size = new System.Drawing.Size(124, 13);
            this.lblVersionInfoLink.TabIndex = 10;
            this.lblVersionInfoLink.TabStop = true;
            this.lblVersionInfoLink.Text = "Wykaz zmian w tej wersji";
            this.lblVersionInfoLink.Visible = false;
            this.lblVersionInfoLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblVersionInfoLink_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(417, 305);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "OK";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblMessageText
            // 
            this.lblMessageText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(108)))), ((int)(((byte)(181)))));
            this.lblMessageText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblMessageText.Location = new System.Drawing.Point(23, 220);
            this.lblMessageText.Name = "lblMessageText";
            this.lblMessageText.Size = new System.Drawing.Size(469, 82);
            this.lblMessageText.TabIndex = 7;
            this.lblMessageText.Text = ".....";
            this.lblMessageText.Visible = false;
            this.lblMessageText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_MouseDown);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(26, 305);
            this.progressBar.MarqueeAnimationSpeed = 20;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(385, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 6;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(108)))), ((int)(((byte)(181)))));
            this.lblInfo.Location = new System.Drawing.Point(23, 282);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(86, 13);
            this.lblInfo.TabIndex = 5;
            this.lblInfo.Text = "Proszę czekać...";
            // 
            // labelCompany
            // 
            this.labelCompany.AutoSize = true;
            this.labelCompany.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(108)))), ((int)(((byte)(181)))));
            this.labelCompany.Location = new System.Drawing.Point(586, 378);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(102, 13);
            this.labelCompany.TabIndex = 4;
            this.labelCompany.Text = "Example Soft Sp. z o.o.";
            // 
            // lblMainInfo
            // 
            this.lblMainInfo.AutoSize = true;
            this.lblMainInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(108)))), ((int)(((byte)(181)))));
            this.lblMainInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblMainInfo.Location = new System.Drawing.Point(21, 20);
            this.lblMainInfo.Name = "lblMainInfo";
            this.lblMainInfo.Size = new System.Drawing.Size(325, 25);
            this.lblMainInfo.TabIndex = 1;
            this.lblMainInfo.Text = "Aktualizacja programu Legislator";
            // 
            // lblTickCount
            // 
            this.lblTickCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(108)))), ((int)(((byte)(181)))));
            this.lblTickCount.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblTickCount.Location = new System.Drawing.Point(308, 289);
            this.lblTickCount.Name = "lblTickCount";
            this.lblTickCount.Size = new System.Drawing.Size(184, 13);
            this.lblTickCount.TabIndex = 12;
            this.lblTickCount.Text = "To okno zostanie zamknięte za 30 s";
            this.lblTickCount.Visible = false;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // UpdateProgressPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(108)))), ((int)(((byte)(181)))));
            this.Controls.Add(this.panel);
            this.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UpdateProgressPanel";
            this.Size = new System.Drawing.Size(700, 400);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CustomPanel panel;
        private System.Windows.Forms.Label lblMainInfo;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblMessageText;
        private System.Windows.Forms.LinkLabel lblVersionInfoLink;
        private System.Windows.Forms.LinkLabel lblUpdateInfoLink;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.Label lblTickCount;
        private System.Windows.Forms.Timer timer;
    }
}
