using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solmeren.Crm.NotifyClient.UI
{
    /// <summary>
    /// Formularz wiadomości
    /// </summary>
    partial class NewCorespondenceForm
    {
        /// <summary>
        /// Etykieta: Temat wiadomości
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl6;

        /// <summary>
        /// Pole edycji: Temat wiadomości
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtSubject;

        /// <summary>
        /// Lista załączników
        /// </summary>
        private System.Windows.Forms.ListView lvAttachments;

        /// <summary>
        /// Kolumna listy załączników: Ścieżka pliku
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader1;

        /// <summary>
        /// Przycisk: Dodaj załącznik
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnAppendAttachment;

        /// <summary>
        /// Przycisk: Wyślij
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnSend;

        /// <summary>
        /// Etykieta: Treść wiadomości
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl3;

        /// <summary>
        /// Pole edycji: Treść wiadomości
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit txtText;

        /// <summary>
        /// Przycisk: Usuń załącznik
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnRemoveAttachment;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            txtSubject = new DevExpress.XtraEditors.TextEdit();
            lvAttachments = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            btnAppendAttachment = new DevExpress.XtraEditors.SimpleButton();
            btnSend = new DevExpress.XtraEditors.SimpleButton();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            txtText = new DevExpress.XtraEditors.MemoEdit();
            btnRemoveAttachment = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)(txtSubject.Properties)).BeginInit();
            ((ISupportInitialize)(txtText.Properties)).BeginInit();
            SuspendLayout();
            // 
            // labelControl6
            // 
            labelControl6.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            labelControl6.Location = new Point(11, 15);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(91, 13);
            labelControl6.TabIndex = 52;
            labelControl6.Text = "Temat wiadomości:";
            // 
            // txtSubject
            // 
            txtSubject.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            txtSubject.Location = new Point(108, 12);
            txtSubject.Name = "txtSubject";
            txtSubject.Size = new Size(585, 20);
            txtSubject.TabIndex = 51;
            // 
            // lvAttachments
            // 
            lvAttachments.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            lvAttachments.Columns.AddRange(new ColumnHeader[] { columnHeader1 });
            lvAttachments.Location = new Point(108, 239);
            lvAttachments.Name = "lvAttachments";
            lvAttachments.Size = new Size(585, 110);
            lvAttachments.TabIndex = 55;
            lvAttachments.TabStop = false;
            lvAttachments.UseCompatibleStateImageBehavior = false;
            lvAttachments.View = View.Details;
            lvAttachments.SelectedIndexChanged += lvAttachments_SelectedIndexChanged;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Ścieżka pliku";
            columnHeader1.Width = 400;
            // 
            // btnAppendAttachment
            // 
            btnAppendAttachment.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            btnAppendAttachment.Image = Properties.Resources.addfile_16x16;
            btnAppendAttachment.Location = new Point(11, 239);
            btnAppendAttachment.Name = "btnAppendAttachment";
            btnAppendAttachment.Size = new Size(94, 23);
            btnAppendAttachment.TabIndex = 54;
            btnAppendAttachment.Text = "Dodaj plik";
            btnAppendAttachment.Click += btnAppendAttachment_Click;
            // 
            // btnSend
            // 
            btnSend.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnSend.Location = new Point(618, 355);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(75, 23);
            btnSend.TabIndex = 56;
            btnSend.Text = "Wyślij";
            btnSend.Click += btnSend_Click;
            // 
            // labelControl3
            // 
            labelControl3.Location = new Point(11, 41);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(87, 13);
            labelControl3.TabIndex = 57;
            labelControl3.Text = "Treść wiadomości:";
            // 
            // txtText
            // 
            txtText.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            txtText.Location = new Point(108, 38);
            txtText.Name = "txtText";
            txtText.Size = new Size(585, 195);
            txtText.TabIndex = 53;
            // 
            // btnRemoveAttachment
            // 
            btnRemoveAttachment.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            btnRemoveAttachment.Enabled = false;
            btnRemoveAttachment.Image = Properties.Resources.removeitem_16x16;
            btnRemoveAttachment.Location = new Point(12, 268);
            btnRemoveAttachment.Name = "btnRemoveAttachment";
            btnRemoveAttachment.Size = new Size(93, 23);
            btnRemoveAttachment.TabIndex = 58;
            btnRemoveAttachment.TabStop = false;
            btnRemoveAttachment.Text = "Usuń z listy";
            btnRemoveAttachment.Click += btnRemoveAttachment_Click;
            // 
            // NewCorespondenceForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(705, 390);
            Controls.Add(btnRemoveAttachment);
            Controls.Add(lvAttachments);
            Controls.Add(btnAppendAttachment);
            Controls.Add(btnSend);
            Controls.Add(labelControl3);
            Controls.Add(txtText);
            Controls.Add(labelControl6);
            Controls.Add(txtSubject);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NewCorespondenceForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wyślij wiadomość";
            ((ISupportInitialize)(txtSubject.Properties)).EndInit();
            ((ISupportInitialize)(txtText.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
