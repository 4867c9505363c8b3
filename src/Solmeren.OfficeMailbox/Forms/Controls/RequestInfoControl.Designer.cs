namespace Solmeren.OfficeMailbox.Forms.Controls
{
    partial class RequestInfoControl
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
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.btnSaveSenderSettings = new DevExpress.XtraEditors.SimpleButton();
            this.lblPositionError = new DevExpress.XtraEditors.LabelControl();
            this.txtPosition = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.txtRecipientPlaceNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtRecipientStreetNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtRecipientStreet = new DevExpress.XtraEditors.TextEdit();
            this.txtRecipientStreetPrefix = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.txtRecipientTown = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.txtRecipientPostcode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.txtRecipientName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.txtSenderDistrict = new DevExpress.XtraEditors.TextEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderPlaceNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtSenderStreetNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtSenderStreet = new DevExpress.XtraEditors.TextEdit();
            this.txtSenderStreetPrefix = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderTown = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderPostOffice = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderPostcode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderCommune = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderProvince = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderCountry = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderTaxpayerId = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtSenderName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.lblRequestDateError = new DevExpress.XtraEditors.LabelControl();
            this.lblRequestIdError = new DevExpress.XtraEditors.LabelControl();
            this.dateRequestDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtRequestId = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lblProposalDataText = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientPlaceNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientStreetNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientStreetPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientTown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientPostcode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderDistrict.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderPlaceNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderStreetNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderStreetPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderTown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderPostOffice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderPostcode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderCommune.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderProvince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderTaxpayerId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequestDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequestDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRequestId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.btnSaveSenderSettings);
            this.panelControl6.Controls.Add(this.lblPositionError);
            this.panelControl6.Controls.Add(this.txtPosition);
            this.panelControl6.Controls.Add(this.labelControl1);
            this.panelControl6.Controls.Add(this.labelControl22);
            this.panelControl6.Controls.Add(this.labelControl21);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 319);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(635, 94);
            this.panelControl6.TabIndex = 15;
            // 
            // btnSaveSenderSettings
            // 
            this.btnSaveSenderSettings.Location = new System.Drawing.Point(371, 57);
            this.btnSaveSenderSettings.Name = "btnSaveSenderSettings";
            this.btnSaveSenderSettings.Size = new System.Drawing.Size(124, 23);
            this.btnSaveSenderSettings.TabIndex = 10;
            this.btnSaveSenderSettings.Text = "Zapisz w ustawieniach";
            this.btnSaveSenderSettings.Visible = false;
            this.btnSaveSenderSettings.Click += new System.EventHandler(this.btnSaveSenderSettings_Click);
            // 
            // lblPositionError
            // 
            this.lblPositionError.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPositionError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblPositionError.Appearance.Options.UseFont = true;
            this.lblPositionError.Appearance.Options.UseForeColor = true;
            this.lblPositionError.Location = new System.Drawing.Point(362, 38);
            this.lblPositionError.Name = "lblPositionError";
            this.lblPositionError.Size = new System.Drawing.Size(7, 13);
            this.lblPositionError.TabIndex = 9;
            this.lblPositionError.Text = "*";
            // 
            // txtPosition
            // 
            this.txtPosition.Location = new System.Drawing.Point(170, 35);
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.Size = new System.Drawing.Size(186, 20);
            this.txtPosition.TabIndex = 7;
            this.txtPosition.EditValueChanged += new System.EventHandler(this.txtPosition_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(11, 38);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(135, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Funkcja np: wójt, burmistrz.";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(173, 12);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(183, 13);
            this.labelControl22.TabIndex = 4;
            this.labelControl22.Text = "Pobierane z certyfikatu podpisującego";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(73, 12);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(71, 13);
            this.labelControl21.TabIndex = 2;
            this.labelControl21.Text = "Imię i nazwisko";
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl4.LineVisible = true;
            this.labelControl4.Location = new System.Drawing.Point(0, 306);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(635, 13);
            this.labelControl4.TabIndex = 14;
            this.labelControl4.Text = "Dane osoby wysyłającej wniosek";
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.txtRecipientPlaceNumber);
            this.panelControl5.Controls.Add(this.txtRecipientStreetNumber);
            this.panelControl5.Controls.Add(this.txtRecipientStreet);
            this.panelControl5.Controls.Add(this.txtRecipientStreetPrefix);
            this.panelControl5.Controls.Add(this.labelControl20);
            this.panelControl5.Controls.Add(this.txtRecipientTown);
            this.panelControl5.Controls.Add(this.labelControl19);
            this.panelControl5.Controls.Add(this.txtRecipientPostcode);
            this.panelControl5.Controls.Add(this.labelControl18);
            this.panelControl5.Controls.Add(this.txtRecipientName);
            this.panelControl5.Controls.Add(this.labelControl17);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl5.Location = new System.Drawing.Point(0, 215);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(635, 91);
            this.panelControl5.TabIndex = 13;
            // 
            // txtRecipientPlaceNumber
            // 
            this.txtRecipientPlaceNumber.Location = new System.Drawing.Point(436, 59);
            this.txtRecipientPlaceNumber.Name = "txtRecipientPlaceNumber";
            this.txtRecipientPlaceNumber.Properties.Mask.EditMask = "###-##-##-###";
            this.txtRecipientPlaceNumber.Properties.ReadOnly = true;
            this.txtRecipientPlaceNumber.Size = new System.Drawing.Size(47, 20);
            this.txtRecipientPlaceNumber.TabIndex = 29;
            this.txtRecipientPlaceNumber.TabStop = false;
            // 
            // txtRecipientStreetNumber
            // 
            this.txtRecipientStreetNumber.Location = new System.Drawing.Point(383, 59);
            this.txtRecipientStreetNumber.Name = "txtRecipientStreetNumber";
            this.txtRecipientStreetNumber.Properties.Mask.EditMask = "###-##-##-###";
            this.txtRecipientStreetNumber.Properties.ReadOnly = true;
            this.txtRecipientStreetNumber.Size = new System.Drawing.Size(47, 20);
            this.txtRecipientStreetNumber.TabIndex = 28;
            this.txtRecipientStreetNumber.TabStop = false;
            // 
            // txtRecipientStreet
            // 
            this.txtRecipientStreet.Location = new System.Drawing.Point(150, 59);
            this.txtRecipientStreet.Name = "txtRecipientStreet";
            this.txtRecipientStreet.Properties.Mask.EditMask = "###-##-##-###";
            this.txtRecipientStreet.Properties.ReadOnly = true;
            this.txtRecipientStreet.Size = new System.Drawing.Size(226, 20);
            this.txtRecipientStreet.TabIndex = 27;
            this.txtRecipientStreet.TabStop = false;
            // 
            // txtRecipientStreetPrefix
            // 
            this.txtRecipientStreetPrefix.Location = new System.Drawing.Point(97, 59);
            this.txtRecipientStreetPrefix.Name = "txtRecipientStreetPrefix";
            this.txtRecipientStreetPrefix.Properties.Mask.EditMask = "###-##-##-###";
            this.txtRecipientStreetPrefix.Properties.ReadOnly = true;
            this.txtRecipientStreetPrefix.Size = new System.Drawing.Size(47, 20);
            this.txtRecipientStreetPrefix.TabIndex = 26;
            this.txtRecipientStreetPrefix.TabStop = false;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(63, 62);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(28, 13);
            this.labelControl20.TabIndex = 25;
            this.labelControl20.Text = "Adres";
            // 
            // txtRecipientTown
            // 
            this.txtRecipientTown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecipientTown.Location = new System.Drawing.Point(238, 33);
            this.txtRecipientTown.Name = "txtRecipientTown";
            this.txtRecipientTown.Properties.Mask.EditMask = "###-##-##-###";
            this.txtRecipientTown.Properties.ReadOnly = true;
            this.txtRecipientTown.Size = new System.Drawing.Size(387, 20);
            this.txtRecipientTown.TabIndex = 21;
            this.txtRecipientTown.TabStop = false;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(173, 36);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(59, 13);
            this.labelControl19.TabIndex = 20;
            this.labelControl19.Text = "Miejscowość";
            // 
            // txtRecipientPostcode
            // 
            this.txtRecipientPostcode.Location = new System.Drawing.Point(97, 33);
            this.txtRecipientPostcode.Name = "txtRecipientPostcode";
            this.txtRecipientPostcode.Properties.Mask.EditMask = "###-##-##-###";
            this.txtRecipientPostcode.Properties.ReadOnly = true;
            this.txtRecipientPostcode.Size = new System.Drawing.Size(66, 20);
            this.txtRecipientPostcode.TabIndex = 17;
            this.txtRecipientPostcode.TabStop = false;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(73, 36);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(18, 13);
            this.labelControl18.TabIndex = 16;
            this.labelControl18.Text = "Kod";
            // 
            // txtRecipientName
            // 
            this.txtRecipientName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecipientName.Location = new System.Drawing.Point(97, 7);
            this.txtRecipientName.Name = "txtRecipientName";
            this.txtRecipientName.Properties.ReadOnly = true;
            this.txtRecipientName.Size = new System.Drawing.Size(528, 20);
            this.txtRecipientName.TabIndex = 5;
            this.txtRecipientName.TabStop = false;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(11, 10);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(80, 13);
            this.labelControl17.TabIndex = 4;
            this.labelControl17.Text = "Nazwa Instytucji";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new System.Drawing.Point(0, 202);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(635, 13);
            this.labelControl3.TabIndex = 12;
            this.labelControl3.Text = "Adresat winosku";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.txtSenderDistrict);
            this.panelControl4.Controls.Add(this.labelControl25);
            this.panelControl4.Controls.Add(this.txtSenderPlaceNumber);
            this.panelControl4.Controls.Add(this.txtSenderStreetNumber);
            this.panelControl4.Controls.Add(this.txtSenderStreet);
            this.panelControl4.Controls.Add(this.txtSenderStreetPrefix);
            this.panelControl4.Controls.Add(this.labelControl16);
            this.panelControl4.Controls.Add(this.txtSenderTown);
            this.panelControl4.Controls.Add(this.labelControl15);
            this.panelControl4.Controls.Add(this.txtSenderPostOffice);
            this.panelControl4.Controls.Add(this.labelControl14);
            this.panelControl4.Controls.Add(this.txtSenderPostcode);
            this.panelControl4.Controls.Add(this.labelControl13);
            this.panelControl4.Controls.Add(this.txtSenderCommune);
            this.panelControl4.Controls.Add(this.labelControl12);
            this.panelControl4.Controls.Add(this.txtSenderProvince);
            this.panelControl4.Controls.Add(this.labelControl11);
            this.panelControl4.Controls.Add(this.txtSenderCountry);
            this.panelControl4.Controls.Add(this.labelControl10);
            this.panelControl4.Controls.Add(this.txtSenderEmail);
            this.panelControl4.Controls.Add(this.labelControl9);
            this.panelControl4.Controls.Add(this.txtSenderTaxpayerId);
            this.panelControl4.Controls.Add(this.labelControl8);
            this.panelControl4.Controls.Add(this.txtSenderName);
            this.panelControl4.Controls.Add(this.labelControl7);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl4.Location = new System.Drawing.Point(0, 60);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(635, 142);
            this.panelControl4.TabIndex = 11;
            // 
            // txtSenderDistrict
            // 
            this.txtSenderDistrict.Location = new System.Drawing.Point(527, 85);
            this.txtSenderDistrict.Name = "txtSenderDistrict";
            this.txtSenderDistrict.Properties.Mask.EditMask = "###-##-##-###";
            this.txtSenderDistrict.Properties.ReadOnly = true;
            this.txtSenderDistrict.Size = new System.Drawing.Size(98, 20);
            this.txtSenderDistrict.TabIndex = 26;
            this.txtSenderDistrict.TabStop = false;
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(489, 88);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(32, 13);
            this.labelControl25.TabIndex = 25;
            this.labelControl25.Text = "Powiat";
            // 
            // txtSenderPlaceNumber
            // 
            this.txtSenderPlaceNumber.Location = new System.Drawing.Point(436, 85);
            this.txtSenderPlaceNumber.Name = "txtSenderPlaceNumber";
            this.txtSenderPlaceNumber.Properties.ReadOnly = true;
            this.txtSenderPlaceNumber.Size = new System.Drawing.Size(47, 20);
            this.txtSenderPlaceNumber.TabIndex = 24;
            this.txtSenderPlaceNumber.TabStop = false;
            // 
            // txtSenderStreetNumber
            // 
            this.txtSenderStreetNumber.Location = new System.Drawing.Point(383, 85);
            this.txtSenderStreetNumber.Name = "txtSenderStreetNumber";
            this.txtSenderStreetNumber.Properties.Mask.EditMask = "###-##-##-###";
            this.txtSenderStreetNumber.Properties.ReadOnly = true;
            this.txtSenderStreetNumber.Size = new System.Drawing.Size(47, 20);
            this.txtSenderStreetNumber.TabIndex = 23;
            this.txtSenderStreetNumber.TabStop = false;
            // 
            // txtSenderStreet
            // 
            this.txtSenderStreet.Location = new System.Drawing.Point(150, 85);
            this.txtSenderStreet.Name = "txtSenderStreet";
            this.txtSenderStreet.Properties.Mask.EditMask = "###-##-##-###";
            this.txtSenderStreet.Properties.ReadOnly = true;
            this.txtSenderStreet.Size = new System.Drawing.Size(226, 20);
            this.txtSenderStreet.TabIndex = 22;
            this.txtSenderStreet.TabStop = false;
            // 
            // txtSenderStreetPrefix
            // 
            this.txtSenderStreetPrefix.Location = new System.Drawing.Point(97, 85);
            this.txtSenderStreetPrefix.Name = "txtSenderStreetPrefix";
            this.txtSenderStreetPrefix.Properties.ReadOnly = true;
            this.txtSenderStreetPrefix.Size = new System.Drawing.Size(47, 20);
            this.txtSenderStreetPrefix.TabIndex = 21;
            this.txtSenderStreetPrefix.TabStop = false;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(63, 88);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(28, 13);
            this.labelControl16.TabIndex = 20;
            this.labelControl16.Text = "Adres";
            // 
            // txtSenderTown
            // 
            this.txtSenderTown.Location = new System.Drawing.Point(395, 59);
            this.txtSenderTown.Name = "txtSenderTown";
            this.txtSenderTown.Properties.ReadOnly = true;
            this.txtSenderTown.Size = new System.Drawing.Size(230, 20);
            this.txtSenderTown.TabIndex = 19;
            this.txtSenderTown.TabStop = false;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(330, 62);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(59, 13);
            this.labelControl15.TabIndex = 18;
            this.labelControl15.Text = "Miejscowość";
            // 
            // txtSenderPostOffice
            // 
            this.txtSenderPostOffice.Location = new System.Drawing.Point(218, 59);
            this.txtSenderPostOffice.Name = "txtSenderPostOffice";
            this.txtSenderPostOffice.Properties.Mask.EditMask = "###-##-##-###";
            this.txtSenderPostOffice.Properties.ReadOnly = true;
            this.txtSenderPostOffice.Size = new System.Drawing.Size(102, 20);
            this.txtSenderPostOffice.TabIndex = 17;
            this.txtSenderPostOffice.TabStop = false;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(173, 62);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(32, 13);
            this.labelControl14.TabIndex = 16;
            this.labelControl14.Text = "Poczta";
            // 
            // txtSenderPostcode
            // 
            this.txtSenderPostcode.Location = new System.Drawing.Point(97, 59);
            this.txtSenderPostcode.Name = "txtSenderPostcode";
            this.txtSenderPostcode.Properties.ReadOnly = true;
            this.txtSenderPostcode.Size = new System.Drawing.Size(66, 20);
            this.txtSenderPostcode.TabIndex = 15;
            this.txtSenderPostcode.TabStop = false;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(68, 62);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(18, 13);
            this.labelControl13.TabIndex = 14;
            this.labelControl13.Text = "Kod";
            // 
            // txtSenderCommune
            // 
            this.txtSenderCommune.Location = new System.Drawing.Point(477, 33);
            this.txtSenderCommune.Name = "txtSenderCommune";
            this.txtSenderCommune.Properties.Mask.EditMask = "###-##-##-###";
            this.txtSenderCommune.Properties.ReadOnly = true;
            this.txtSenderCommune.Size = new System.Drawing.Size(148, 20);
            this.txtSenderCommune.TabIndex = 13;
            this.txtSenderCommune.TabStop = false;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(442, 36);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(29, 13);
            this.labelControl12.TabIndex = 12;
            this.labelControl12.Text = "Gmina";
            // 
            // txtSenderProvince
            // 
            this.txtSenderProvince.Location = new System.Drawing.Point(268, 111);
            this.txtSenderProvince.Name = "txtSenderProvince";
            this.txtSenderProvince.Properties.Mask.EditMask = "###-##-##-###";
            this.txtSenderProvince.Properties.ReadOnly = true;
            this.txtSenderProvince.Size = new System.Drawing.Size(357, 20);
            this.txtSenderProvince.TabIndex = 11;
            this.txtSenderProvince.TabStop = false;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(194, 114);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(68, 13);
            this.labelControl11.TabIndex = 10;
            this.labelControl11.Text = "Województwo";
            // 
            // txtSenderCountry
            // 
            this.txtSenderCountry.Location = new System.Drawing.Point(97, 111);
            this.txtSenderCountry.Name = "txtSenderCountry";
            this.txtSenderCountry.Properties.Mask.EditMask = "###-##-##-###";
            this.txtSenderCountry.Properties.ReadOnly = true;
            this.txtSenderCountry.Size = new System.Drawing.Size(82, 20);
            this.txtSenderCountry.TabIndex = 9;
            this.txtSenderCountry.TabStop = false;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(63, 114);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(19, 13);
            this.labelControl10.TabIndex = 8;
            this.labelControl10.Text = "Kraj";
            // 
            // txtSenderEmail
            // 
            this.txtSenderEmail.Location = new System.Drawing.Point(248, 33);
            this.txtSenderEmail.Name = "txtSenderEmail";
            this.txtSenderEmail.Properties.Mask.EditMask = "###-##-##-###";
            this.txtSenderEmail.Properties.ReadOnly = true;
            this.txtSenderEmail.Size = new System.Drawing.Size(188, 20);
            this.txtSenderEmail.TabIndex = 7;
            this.txtSenderEmail.TabStop = false;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(218, 36);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(24, 13);
            this.labelControl9.TabIndex = 6;
            this.labelControl9.Text = "Email";
            // 
            // txtSenderTaxpayerId
            // 
            this.txtSenderTaxpayerId.Location = new System.Drawing.Point(97, 33);
            this.txtSenderTaxpayerId.Name = "txtSenderTaxpayerId";
            this.txtSenderTaxpayerId.Properties.ReadOnly = true;
            this.txtSenderTaxpayerId.Size = new System.Drawing.Size(112, 20);
            this.txtSenderTaxpayerId.TabIndex = 5;
            this.txtSenderTaxpayerId.TabStop = false;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(74, 36);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(17, 13);
            this.labelControl8.TabIndex = 4;
            this.labelControl8.Text = "NIP";
            // 
            // txtSenderName
            // 
            this.txtSenderName.Location = new System.Drawing.Point(97, 7);
            this.txtSenderName.Name = "txtSenderName";
            this.txtSenderName.Properties.ReadOnly = true;
            this.txtSenderName.Size = new System.Drawing.Size(528, 20);
            this.txtSenderName.TabIndex = 3;
            this.txtSenderName.TabStop = false;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(11, 10);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(80, 13);
            this.labelControl7.TabIndex = 2;
            this.labelControl7.Text = "Nazwa Instytucji";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl2.LineVisible = true;
            this.labelControl2.Location = new System.Drawing.Point(0, 47);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(635, 13);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Dane urzędu składającego wniosek";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.lblRequestDateError);
            this.panelControl3.Controls.Add(this.lblRequestIdError);
            this.panelControl3.Controls.Add(this.dateRequestDate);
            this.panelControl3.Controls.Add(this.labelControl6);
            this.panelControl3.Controls.Add(this.txtRequestId);
            this.panelControl3.Controls.Add(this.labelControl5);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 13);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(635, 34);
            this.panelControl3.TabIndex = 9;
            // 
            // lblRequestDateError
            // 
            this.lblRequestDateError.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblRequestDateError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblRequestDateError.Appearance.Options.UseFont = true;
            this.lblRequestDateError.Appearance.Options.UseForeColor = true;
            this.lblRequestDateError.Location = new System.Drawing.Point(436, 10);
            this.lblRequestDateError.Name = "lblRequestDateError";
            this.lblRequestDateError.Size = new System.Drawing.Size(7, 13);
            this.lblRequestDateError.TabIndex = 4;
            this.lblRequestDateError.Text = "*";
            // 
            // lblRequestIdError
            // 
            this.lblRequestIdError.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblRequestIdError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblRequestIdError.Appearance.Options.UseFont = true;
            this.lblRequestIdError.Appearance.Options.UseForeColor = true;
            this.lblRequestIdError.Location = new System.Drawing.Point(268, 10);
            this.lblRequestIdError.Name = "lblRequestIdError";
            this.lblRequestIdError.Size = new System.Drawing.Size(7, 13);
            this.lblRequestIdError.TabIndex = 3;
            this.lblRequestIdError.Text = "*";
            // 
            // dateRequestDate
            // 
            this.dateRequestDate.EditValue = null;
            this.dateRequestDate.Location = new System.Drawing.Point(310, 7);
            this.dateRequestDate.Name = "dateRequestDate";
            this.dateRequestDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateRequestDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateRequestDate.Size = new System.Drawing.Size(120, 20);
            this.dateRequestDate.TabIndex = 1;
            this.dateRequestDate.EditValueChanged += new System.EventHandler(this.txtRequestDate_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(281, 10);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(23, 13);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "Data";
            // 
            // txtRequestId
            // 
            this.txtRequestId.Location = new System.Drawing.Point(97, 7);
            this.txtRequestId.Name = "txtRequestId";
            this.txtRequestId.Size = new System.Drawing.Size(165, 20);
            this.txtRequestId.TabIndex = 0;
            this.txtRequestId.EditValueChanged += new System.EventHandler(this.txtRequestId_EditValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(39, 10);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 13);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "Nr wniosku";
            // 
            // lblProposalDataText
            // 
            this.lblProposalDataText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblProposalDataText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProposalDataText.LineVisible = true;
            this.lblProposalDataText.Location = new System.Drawing.Point(0, 0);
            this.lblProposalDataText.Name = "lblProposalDataText";
            this.lblProposalDataText.Size = new System.Drawing.Size(635, 13);
            this.lblProposalDataText.TabIndex = 8;
            this.lblProposalDataText.Text = "Dane wniosku o publikację";
            // 
            // RequestInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl6);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.panelControl5);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.lblProposalDataText);
            this.Name = "RequestInfoControl";
            this.Size = new System.Drawing.Size(635, 413);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientPlaceNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientStreetNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientStreetPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientTown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientPostcode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipientName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderDistrict.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderPlaceNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderStreetNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderStreetPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderTown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderPostOffice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderPostcode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderCommune.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderProvince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderTaxpayerId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenderName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequestDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRequestDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRequestId.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.LabelControl lblPositionError;
        private DevExpress.XtraEditors.TextEdit txtPosition;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.TextEdit txtRecipientPlaceNumber;
        private DevExpress.XtraEditors.TextEdit txtRecipientStreetNumber;
        private DevExpress.XtraEditors.TextEdit txtRecipientStreet;
        private DevExpress.XtraEditors.TextEdit txtRecipientStreetPrefix;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit txtRecipientTown;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.TextEdit txtRecipientPostcode;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.TextEdit txtRecipientName;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.TextEdit txtSenderDistrict;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.TextEdit txtSenderPlaceNumber;
        private DevExpress.XtraEditors.TextEdit txtSenderStreetNumber;
        private DevExpress.XtraEditors.TextEdit txtSenderStreet;
        private DevExpress.XtraEditors.TextEdit txtSenderStreetPrefix;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit txtSenderTown;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit txtSenderPostOffice;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit txtSenderPostcode;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit txtSenderCommune;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit txtSenderProvince;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit txtSenderCountry;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtSenderEmail;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtSenderTaxpayerId;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtSenderName;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl lblRequestDateError;
        private DevExpress.XtraEditors.LabelControl lblRequestIdError;
        private DevExpress.XtraEditors.DateEdit dateRequestDate;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtRequestId;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl lblProposalDataText;
        private DevExpress.XtraEditors.SimpleButton btnSaveSenderSettings;
    }
}
