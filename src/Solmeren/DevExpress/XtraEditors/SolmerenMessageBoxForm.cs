/*
 * Shows a modal error dialog with a message above a read-only report built from caller data and an
 * exception. A send button mails the report together with the configuration and log files.
 * Initialize must be called before showing the dialog to fill the report. Sending leaves the
 * dialog open; only Ok closes it, with an OK result.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Text;
using Solmeren.Common;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Okno dialogowe zastępuje MessageBox z możliwością zgłoszenia błędu do producenta
    /// </summary>
    internal class SolmerenMessageBoxForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel table;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblMessage;
        private MemoEdit txtReport;
        private SimpleButton btnSend;
        private SimpleButton btnOk;

        public SolmerenMessageBoxForm()
        {
            InitializeComponent();
            // This is set after InitializeComponent so the product name replaces the designer
            // caption.
            this.Text = Application.ProductName;
        }

        public void Initialize(string message, string dataToSent, Exception exception)
        {
            txtReport.Text = string.Empty;

            // The report is the caller data plus a newline, then a blank line and the exception's
            // ToString; each part is skipped when it is empty or null.
            if (!string.IsNullOrEmpty(dataToSent))          
                txtReport.Text += dataToSent + Environment.NewLine;

            if (exception != null)
                txtReport.Text += Environment.NewLine + exception.ToString();

            lblMessage.Text = message;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Solmeren.CommonClasses.Networking.MailMessageData mailData = new Solmeren.CommonClasses.Networking.MailMessageData();
            mailData.BodyEncoding = System.Text.Encoding.UTF8;
            mailData.IsBodyHtml = false;
            mailData.Kind = Solmeren.CommonClasses.Networking.MailMessageKind.MessageBox;
            mailData.Priority = System.Net.Mail.MailPriority.High;
            mailData.Title = "Zgłoszenie błędu Edytora Aktów Prawnych XML";
            mailData.BodyText = txtReport.Text;

            // The config and log files are attached only when their paths are non-null.
            string configPath = Solmeren.Common.Utils.GetConfigFilePath();

            if (configPath != null)
                mailData.AddAttachment(configPath);

            string logPath = Solmeren.Common.Utils.GetLogFilePath();
            if (logPath != null)
                mailData.AddAttachment(logPath);

            try
            {
                // A false return from Send shows nothing; only an exception produces the failure
                // message with its text.
                if (Solmeren.CommonClasses.Networking.MailMessageHelper.Send(mailData))
                    XtraMessageBox.Show("Zgłoszenie błędu zostało wysłane do producenta.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Nie udało się wysłać zgłoszenia błędu do producenta.\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Lays out a 3x3 table: icon in the first cell, message beside it, the report spanning two
        /// columns in the stretching middle row, and Send and Ok on the bottom row.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmerenMessageBoxForm));
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtReport = new DevExpress.XtraEditors.MemoEdit();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReport.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.AutoSize = true;
            this.table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.table.ColumnCount = 3;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.Controls.Add(this.pictureBox1, 0, 0);
            this.table.Controls.Add(this.lblMessage, 1, 0);
            this.table.Controls.Add(this.txtReport, 1, 1);
            this.table.Controls.Add(this.btnSend, 1, 2);
            this.table.Controls.Add(this.btnOk, 2, 2);
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Name = "table";
            this.table.Padding = new System.Windows.Forms.Padding(5);
            this.table.RowCount = 3;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.Size = new System.Drawing.Size(522, 295);
            this.table.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(62, 5);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 13);
            this.lblMessage.TabIndex = 1;
            // 
            // txtReport
            // 
            this.txtReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.table.SetColumnSpan(this.txtReport, 2);
            this.txtReport.Location = new System.Drawing.Point(62, 62);
            this.txtReport.Name = "txtReport";
            this.txtReport.Properties.ReadOnly = true;
            this.txtReport.Size = new System.Drawing.Size(452, 196);
            this.txtReport.TabIndex = 2;
            this.txtReport.TabStop = false;
            // 
            // btnSend
            // 
            this.btnSend.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSend.Image = ((System.Drawing.Image)(resources.GetObject("btnSend.Image")));
            this.btnSend.Location = new System.Drawing.Point(296, 264);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(137, 23);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "Wyślij do producenta";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(439, 264);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            // 
            // SolmerenMessageBoxForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(522, 295);
            this.Controls.Add(this.table);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolmerenMessageBoxForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SolmerenMessageBox";
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReport.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
