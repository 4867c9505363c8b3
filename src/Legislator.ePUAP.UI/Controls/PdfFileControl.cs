/*
 * Builds a DevExpress panel in which the user describes one non-XML file attached to a request:
 * its legal act type, issuing body, number, title, date and attachment number. The constructor
 * fills both combo boxes, from LegalActTypeInfo and from the configured legislative bodies, and
 * then applies defaults for the request type from its MineroRequestVariables attribute. GetXml
 * checks the entries against that same attribute and produces a Zalacznik element with the file
 * name, hash, group id and a semicolon-separated description. ToString and ToHtmlString give a
 * one-line caption, and SetMinimize shrinks the panel to one row. Edits to the fields raise
 * Modified, and the trash icon raises DeleteButtonClicked.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Solmeren.Common;
using Solmeren.Common.Attributes;
using Solmeren.Common.Extensions;

using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;

using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.MarkElements;

using Solmeren.OfficeMailbox.Common;

using Legislator.Configuration.Models;
using Legislator.Configuration.Controllers;

using Legislator.DependencyInjection;

namespace Legislator.ePUAP.UI.Controls
{
    internal class PdfFileControl : XtraUserControl,IFileControl
    {
        #region Fields

        /// <summary>
        /// Full path of the file; the label shows only the name part.
        /// </summary>
        private string m_FileName;
        private bool _IsSupervisionRedirected;

        private System.ComponentModel.IContainer components;
        private LabelControl lblRequiredLabel;
        private LabelControl lblLegalActType;
        private LabelControl lblLegislativeBody;
        private TextEdit txtNumber;
        private LabelControl lblNumber;
        private TextEdit txtTitle;
        private LabelControl lblTitle;
        private DateEdit txtDate;
        private LabelControl lblDate;
        private PictureBox picFileName;
        private LabelControl lblFileName;
        private PictureBox btnDelete;
        private ComboBoxEdit txtLegalActType;
        private ComboBoxEdit txtLegislativeBody;
        private LabelControl lblAttachmentNo;
        private SpinEdit txtAttachmentNo;

        #endregion

        #region Properties

        public bool IsMinimized { get; set; }

        public RequestTypes RequestType { get; set; }

        /// <summary>
        /// Always NonSupervisionLetter, whatever the fields hold.
        /// </summary>
        public SupervisionLetterType LetterType
        {
            get
            {
                return SupervisionLetterType.NonSupervisionLetter;
            }
        }

        public string FileName
        {
            get
            {
                return m_FileName;
            }
            // RequestType-dependent code never reads this, but LoadData does, so the constructor
            // assigns it before calling LoadData.
            set
            {
                m_FileName = value;
                lblFileName.Text = value.FileGetName();
            }
        }

        public event EventHandler DeleteButtonClicked;

        public event EventHandler Modified;

        public string FileGroupId { get; set; }

        public string AdditionalReciver { get; set; }

        public bool IsSupervisionRedirected
        {
            get
            {
                return _IsSupervisionRedirected;
            }
            // Redirection disables the issuing-body combo and label, and GetXml then skips its
            // missing-body check. Setting false re-enables them even if the request type does not
            // require a body. For the voting-intentions request type, the act type is forced to
            // ZaproszenieDoZlozeniaDeklaracji, so a missing title is reported as a missing
            // document title.
            set
            {
                _IsSupervisionRedirected = value;
                if (!_IsSupervisionRedirected)
                {
                    txtLegislativeBody.Enabled = true;
                    lblLegislativeBody.Enabled = true;
                }
                else
                {
                    txtLegislativeBody.Enabled = false;
                    lblLegislativeBody.Enabled = false;
                }
                if (RequestType == RequestTypes.AnnouncementOfTheVotingIntentionsOfGroupOfDeputies)
                {
                    LegalActType = LegalActType.ZaproszenieDoZlozeniaDeklaracji;
                }
            }
        }

        public LegalActType LegalActType
        {
            get
            {
                // Reads SelectedItem through a direct cast. The constructor preselects Pismo, so
                // an item is normally present.
                return (txtLegalActType.SelectedItem as LegalActTypeInfo).Type;
            }
            set
            {
                // Scans every item, so the last match wins; if nothing matches, the current
                // selection stays.
                foreach (LegalActTypeInfo item in txtLegalActType.Properties.Items)
                {
                    if (item.Type == value)
                    {
                        txtLegalActType.EditValue = item;
                    }
                }
            }
        }

        public string Number
        {
            get
            {
                return this.txtNumber.Text;
            }
            set
            {
                this.txtNumber.Text = value;
            }
        }

        public MarkLegislativeBody LegislativeBody
        {
            // Builds a new MarkLegislativeBody from the selected entry on each call, or returns
            // null when nothing is selected. GetXml therefore reads it once into a local.
            get
            {
                LegislativeBodyData LegislativeBody = txtLegislativeBody.SelectedItem as LegislativeBodyData;
                if (LegislativeBody.IsNotNull())
                {
                    return new MarkLegislativeBody()
                    {
                        Genetive = LegislativeBody.NameGenitive,
                        Nominative = LegislativeBody.NameNominative
                    };
                }
                return null;
            }
            set
            {
                // A null value is ignored. An item matches on either its nominative or its
                // genitive name, and the last match wins.
                if (value.IsNotNull())
                {
                    foreach (LegislativeBodyData item in txtLegislativeBody.Properties.Items)
                    {
                        if (item.NameNominative == value.Nominative || item.NameGenitive == value.Genetive)
                        {
                            txtLegislativeBody.EditValue = item;
                        }
                    }
                }
            }
        }

        public string Title
        {
            get
            {
                return this.txtTitle.Text;
            }
            set
            {
                this.txtTitle.Text = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return this.txtDate.DateTime;
            }
            set
            {
                this.txtDate.DateTime = value;
            }
        }

        /// <summary>
        /// Zero marks the main document. Any other value makes GetXml emit NonXmlAttachment and
        /// makes the captions read "Załącznik nr N".
        /// </summary>
        public int AttachmentNo
        {
            get
            {
                return this.txtAttachmentNo.Value.ToInt();
            }
            set
            {
                this.txtAttachmentNo.Value = value;
            }
        }

        #endregion

        #region Constructors

        public PdfFileControl()
        {
            // Must come first, because it creates the combo boxes that the following lines fill
            // and select.
            this.InitializeComponent();
            this.txtLegalActType.Properties.Items.AddRange(LegalActTypeInfo.GetList().ToArray());
            IConfigFileControllerSingleton configController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            this.txtLegislativeBody.Properties.Items.AddRange(configController.ConfigFile.LegislativeBodies.ToArray());
            this.txtLegalActType.SelectedItem = this.txtLegalActType.Properties.Items.Cast<LegalActTypeInfo>().Where(x => x.Type == LegalActType.Pismo).FirstOrDefault();
            // If no configured body has IsDefault set, FirstOrDefault gives null and no body is
            // selected.
            this.txtLegislativeBody.SelectedItem = this.txtLegislativeBody.Properties.Items.Cast<LegislativeBodyData>().Where(x => x.IsDefault).FirstOrDefault();
            this.txtDate.DateTime = DateTime.Now;
        }

        /// <summary>
        /// Chains to this() so both lists exist before the defaults are applied. RequestType is set
        /// before IsSupervisionRedirected because that setter checks it.
        /// </summary>
        public PdfFileControl(string fileName, RequestTypes requestType, bool isSupervisionRedirected)
            : this()
        {
            this.RequestType = requestType;
            this.FileName = fileName;
            
            MineroRequestVariablesAttribute mineroRequestVariables = requestType.GetMineroRequestVariables();
            this.LegalActType = mineroRequestVariables.DefaultLegalActType;
            this.AdditionalReciver = mineroRequestVariables.BaseType.GetSymbolValue();
            // The request type decides whether the body can be edited; a redirection below
            // overrides this to disabled.
            this.txtLegislativeBody.Enabled = mineroRequestVariables.LegislativeBodyRequired;
            this.lblLegislativeBody.Enabled = mineroRequestVariables.LegislativeBodyRequired;

            // Only true triggers the setter, so false keeps the enable state taken from the
            // attribute.
            if (isSupervisionRedirected)
            {
                this.IsSupervisionRedirected = isSupervisionRedirected;
            }

            // Shows Path.GetFileName only when the file exists on disk; otherwise the label keeps
            // the FileGetName text.
            this.LoadData();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Throws an Exception with a Polish message when a required field is missing. The body is
        /// checked before the title, so only the first problem is reported.
        /// </summary>
        public XElement GetXml()
        {
            MarkLegislativeBody LegislativeBody = this.LegislativeBody;

            MineroRequestVariablesAttribute mineroRequest = this.RequestType.GetMineroRequestVariables();

            if (LegislativeBody.IsNull() && mineroRequest.LegislativeBodyRequired && !this.IsSupervisionRedirected)
            {
                throw new Exception("Nie wybrano organu wydającego!");
            }

            // The message depends on the act type: oswiadczenie and
            // ZaproszenieDoZlozeniaDeklaracji ask for a document title, all others for the subject
            // of regulation.
            if (Title.IsNullOrEmpty() && mineroRequest.TitleRequired)
            {
                if (this.LegalActType == LegalActType.oswiadczenie || this.LegalActType == LegalActType.ZaproszenieDoZlozeniaDeklaracji)
                {
                    throw new Exception("Nie wpisano tytułu dokumentu!");
                }
                else
                {
                    throw new Exception("Nie wpisano przedmiotu regulacji!");
                }
            }

            // The description uses ';' between fields and '|' between key and value, so semicolons
            // in the title become commas. For example, "A;B" becomes "A,B".
            string strTitle = this.Title.Replace(";", ",");

            // With number "12" and a body named X (genitive Y), the result is
            // "Numer|12;Organ|X;OrganDopelniacz|Y;Data|…;Tytul|…;Id|…". Without a body, both Organ
            // pairs are left out. Each call gets a fresh Id from GenerateId.
            string description =
                "Numer|" + this.Number +
                (LegislativeBody.IsNotNull() ?
                ";Organ|" + LegislativeBody.Nominative +
                ";OrganDopelniacz|" + LegislativeBody.Genetive : string.Empty) +
                ";Data|" + this.Date.ToShortDateStringPL() +
                ";Tytul|" + strTitle +
                ";Id|" + string.Empty.GenerateId();

            // The element and both children share one namespace. The organ attribute is empty when
            // no body is selected, and a zero AttachmentNo selects NonXmlMain.
            return new XElement(XName.Get("Zalacznik", "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/"),
                new XAttribute("rodzajZalacznika", this.LegalActType.ToString()),
                new XAttribute("format", ((this.AttachmentNo == 0) ? "NonXmlMain" : "NonXmlAttachment")),
                new XAttribute("kodowanie", "URI"),
                new XAttribute("nazwaPliku", this.FileName.FileGetName()),
                new XAttribute("Grupa", this.FileGroupId),
                new XAttribute("AdditionalReceiver", this.AdditionalReciver),
                new XAttribute("AttachmentTitle", strTitle),
                new XAttribute("AttachmentNr", this.AttachmentNo),
                new XAttribute("HashAlgoritm", "SH512"),
                new XAttribute("Sh1Code", this.FileName.GetHash()),
                new XAttribute("data", this.Date.ToShortDateStringPL()),
                new XAttribute("numer", this.Number),
                new XAttribute("organ", LegislativeBody.IsNotNull() ? LegislativeBody.Nominative : string.Empty),
                new XElement(XName.Get("DaneZalacznika", "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/"), new XText(this.FileName.FileGetName())),
                new XElement(XName.Get("OpisZalacznika", "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/"), new XText(description)));
        }

        /// <summary>
        /// Hides the header label and moves the file icon and name to the top row. It reveals the
        /// attachment-number spinner. The 32-pixel height leaves the fields placed at y 34 and
        /// below outside the visible area. Nothing here restores the full layout.
        /// </summary>
        public void SetMinimize()
        {
            this.lblRequiredLabel.Visible = false;
            this.picFileName.Location = new System.Drawing.Point(11, 5);
            this.lblFileName.Location = new System.Drawing.Point(33, 5);
            this.txtAttachmentNo.Visible = true;
            this.lblAttachmentNo.Visible = true;
            this.Height = 32;
            this.IsMinimized = true;
        }

        #endregion

        #region Private Methods

        private void LoadData()
        {
            if (File.Exists(FileName))
            {
                this.lblFileName.Text = Path.GetFileName(FileName);
            }
        }

        /// <summary>
        /// Passes this control, not the picture box, as sender, so a subscriber can tell which
        /// attachment to remove.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (DeleteButtonClicked.IsNotNull())
            {
                DeleteButtonClicked(this, e);
            }
        }

        /// <summary>
        /// Shared by both combo boxes. It forwards the editor that changed as sender, not this
        /// control.
        /// </summary>
        private void txtLegalActType_SelectedValueChanged(object sender, EventArgs e)
        {
            if (Modified.IsNotNull())
            {
                Modified(sender, e);
            }
        }

        /// <summary>
        /// Also wired to the title and date editors; the attachment-number spinner raises no
        /// Modified.
        /// </summary>
        private void txtNumber_EditValueChanged(object sender, EventArgs e)
        {
            if (Modified.IsNotNull())
            {
                Modified(sender, e);
            }
        }
        #endregion

        /// <summary>
        /// For the main document, with number "5" and a body whose genitive is G, it gives "&lt;act
        /// description&gt; Nr 5 G &lt;GetDateName result&gt; &lt;title&gt;". The number and body
        /// parts drop out when they are empty or null. A nonzero AttachmentNo gives "Załącznik nr
        /// N".
        /// </summary>
        public override string ToString()
        {
            if (this.AttachmentNo == 0)
            {
                return LegalActType.GetDescription() + (Number.IsNotNullOrEmpty() ? " Nr " + Number : "") + " " + (LegislativeBody.IsNotNull() ? LegislativeBody.Genetive + " " : string.Empty) + Date.GetDateName("z dnia") + " " + Title;
            }
            return "Załącznik nr " + this.AttachmentNo.ToString();
        }

        /// <summary>
        /// Same text as ToString, except that everything before the title is wrapped in bold tags.
        /// </summary>
        public string ToHtmlString()
        {
            if (this.AttachmentNo == 0)
            {
                return "<b>" + LegalActType.GetDescription() + (Number.IsNotNullOrEmpty() ? " Nr " + Number : "") + " " + (LegislativeBody.IsNotNull() ? LegislativeBody.Genetive + " " : string.Empty) + Date.GetDateName("z dnia") + "</b> " + Title;
            }
            return "<b>Załącznik nr " + this.AttachmentNo.ToString();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The attachment-number label and spinner start hidden until SetMinimize
        /// runs, and the event hookups route title and date edits through
        /// txtNumber_EditValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRequiredLabel = new LabelControl();
            this.lblLegalActType = new LabelControl();
            this.lblLegislativeBody = new LabelControl();
            this.txtNumber = new TextEdit();
            this.lblNumber = new LabelControl();
            this.txtTitle = new TextEdit();
            this.lblTitle = new LabelControl();
            this.txtDate = new DateEdit();
            this.lblDate = new LabelControl();
            this.picFileName = new PictureBox();
            this.lblFileName = new LabelControl();
            this.btnDelete = new PictureBox();
            this.txtLegalActType = new ComboBoxEdit();
            this.txtLegislativeBody = new ComboBoxEdit();
            this.lblAttachmentNo = new LabelControl();
            this.txtAttachmentNo = new SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachmentNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRequiredLabel
            // 
            this.lblRequiredLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblRequiredLabel.Appearance.Options.UseFont = true;
            this.lblRequiredLabel.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblRequiredLabel.Dock = DockStyle.Top;
            this.lblRequiredLabel.LineLocation = LineLocation.Bottom;
            this.lblRequiredLabel.LineVisible = true;
            this.lblRequiredLabel.Location = new System.Drawing.Point(0, 0);
            this.lblRequiredLabel.Name = "lblRequiredLabel";
            this.lblRequiredLabel.Padding = new Padding(10, 0, 0, 0);
            this.lblRequiredLabel.Size = new System.Drawing.Size(545, 26);
            this.lblRequiredLabel.TabIndex = 0;
            this.lblRequiredLabel.Text = "Dokument w innym formacie ";
            // 
            // lblLegalActType
            // 
            this.lblLegalActType.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblLegalActType.Appearance.Options.UseFont = true;
            this.lblLegalActType.Location = new System.Drawing.Point(11, 34);
            this.lblLegalActType.Name = "lblLegalActType";
            this.lblLegalActType.Size = new System.Drawing.Size(88, 16);
            this.lblLegalActType.TabIndex = 1;
            this.lblLegalActType.Text = "Typ dokumentu";
            // 
            // lblLegislativeBody
            // 
            this.lblLegislativeBody.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblLegislativeBody.Appearance.Options.UseFont = true;
            this.lblLegislativeBody.Location = new System.Drawing.Point(221, 34);
            this.lblLegislativeBody.Name = "lblLegislativeBody";
            this.lblLegislativeBody.Size = new System.Drawing.Size(92, 16);
            this.lblLegislativeBody.TabIndex = 3;
            this.lblLegislativeBody.Text = "Organ wydający";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(431, 56);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(99, 20);
            this.txtNumber.TabIndex = 6;
            this.txtNumber.EditValueChanged += new EventHandler(this.txtNumber_EditValueChanged);
            // 
            // lblNumber
            // 
            this.lblNumber.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblNumber.Appearance.Options.UseFont = true;
            this.lblNumber.Location = new System.Drawing.Point(431, 34);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(38, 16);
            this.lblNumber.TabIndex = 5;
            this.lblNumber.Text = "Numer";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(11, 110);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(414, 20);
            this.txtTitle.TabIndex = 8;
            this.txtTitle.EditValueChanged += new EventHandler(this.txtNumber_EditValueChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(11, 88);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(96, 16);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "Tytuł dokumentu";
            // 
            // txtDate
            // 
            this.txtDate.EditValue = null;
            this.txtDate.Location = new System.Drawing.Point(431, 110);
            this.txtDate.Name = "txtDate";
            this.txtDate.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.txtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.txtDate.Size = new System.Drawing.Size(100, 20);
            this.txtDate.TabIndex = 9;
            this.txtDate.EditValueChanged += new EventHandler(this.txtNumber_EditValueChanged);
            // 
            // lblDate
            // 
            this.lblDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblDate.Appearance.Options.UseFont = true;
            this.lblDate.Location = new System.Drawing.Point(431, 88);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(26, 16);
            this.lblDate.TabIndex = 10;
            this.lblDate.Text = "Data";
            // 
            // picFileName
            // 
            this.picFileName.Location = new System.Drawing.Point(11, 147);
            this.picFileName.Name = "picFileName";
            this.picFileName.Size = new System.Drawing.Size(16, 16);
            this.picFileName.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picFileName.TabIndex = 11;
            this.picFileName.TabStop = false;
            // 
            // lblFileName
            // 
            this.lblFileName.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblFileName.Appearance.Options.UseFont = true;
            this.lblFileName.Location = new System.Drawing.Point(33, 147);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(68, 16);
            this.lblFileName.TabIndex = 12;
            this.lblFileName.Text = "Nazwa pliku";
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDelete.Cursor = Cursors.Hand;
            this.btnDelete.Image = Legislator.ePUAP.UI.Properties.Resources.Trash16;
            this.btnDelete.Location = new System.Drawing.Point(515, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(16, 16);
            this.btnDelete.SizeMode = PictureBoxSizeMode.AutoSize;
            this.btnDelete.TabIndex = 13;
            this.btnDelete.TabStop = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // txtLegalActType
            // 
            this.txtLegalActType.Location = new System.Drawing.Point(11, 56);
            this.txtLegalActType.Name = "txtLegalActType";
            this.txtLegalActType.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.txtLegalActType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.txtLegalActType.Size = new System.Drawing.Size(204, 20);
            this.txtLegalActType.TabIndex = 2;
            this.txtLegalActType.SelectedValueChanged += new EventHandler(this.txtLegalActType_SelectedValueChanged);
            // 
            // txtLegislativeBody
            // 
            this.txtLegislativeBody.Location = new System.Drawing.Point(221, 56);
            this.txtLegislativeBody.Name = "txtLegislativeBody";
            this.txtLegislativeBody.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.txtLegislativeBody.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.txtLegislativeBody.Size = new System.Drawing.Size(204, 20);
            this.txtLegislativeBody.TabIndex = 4;
            this.txtLegislativeBody.SelectedValueChanged += new EventHandler(this.txtLegalActType_SelectedValueChanged);
            // 
            // lblAttachmentNo
            // 
            this.lblAttachmentNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblAttachmentNo.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblAttachmentNo.Appearance.Options.UseFont = true;
            this.lblAttachmentNo.Location = new System.Drawing.Point(321, 5);
            this.lblAttachmentNo.Name = "lblAttachmentNo";
            this.lblAttachmentNo.Size = new System.Drawing.Size(106, 16);
            this.lblAttachmentNo.TabIndex = 14;
            this.lblAttachmentNo.Text = "Numer załącznika:";
            this.lblAttachmentNo.Visible = false;
            // 
            // txtAttachmentNo
            // 
            this.txtAttachmentNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtAttachmentNo.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtAttachmentNo.Location = new System.Drawing.Point(433, 5);
            this.txtAttachmentNo.Name = "txtAttachmentNo";
            this.txtAttachmentNo.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.txtAttachmentNo.Properties.IsFloatValue = false;
            this.txtAttachmentNo.Properties.Mask.EditMask = "N00";
            this.txtAttachmentNo.Size = new System.Drawing.Size(64, 20);
            this.txtAttachmentNo.TabIndex = 15;
            this.txtAttachmentNo.Visible = false;
            // 
            // PdfFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtAttachmentNo);
            this.Controls.Add(this.lblAttachmentNo);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.picFileName);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.lblLegislativeBody);
            this.Controls.Add(this.lblLegalActType);
            this.Controls.Add(this.lblRequiredLabel);
            this.Controls.Add(this.txtLegalActType);
            this.Controls.Add(this.txtLegislativeBody);
            this.Margin = new Padding(0, 3, 0, 0);
            this.Name = "PdfFileControl";
            this.Size = new System.Drawing.Size(545, 187);
            ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachmentNo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
