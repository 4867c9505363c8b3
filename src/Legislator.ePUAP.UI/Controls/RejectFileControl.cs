/*
 * Shows the metadata of one rejected attachment (document type, issuing body, number, title, date,
 * file name) in mostly read-only editors and turns it back into a "Zalacznik" XML element. The
 * control can be built from an IssueAttachmentData or from a "Zalacznik" XElement. Both paths
 * first run the parameterless constructor, which fills the combo lists, and then call LoadData.
 * GetXml writes the values out again, packing the description as "key|value" pairs joined by
 * semicolons. SetMinimize switches to a one-line layout with an attachment number, and a nonzero
 * number turns ToString and ToHtmlString into a short label.
 */
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.OfficeMailbox.Common;
using Solmeren.Common.Extensions;
using Solmeren.Common.Enumerations.LegalAct;

namespace Legislator.ePUAP.UI.Controls
{
    partial class RejectFileControl : DevExpress.XtraEditors.XtraUserControl, IFileControl
    {
        #region Variables

        /// <summary>
        /// Backing store for FileName; the setter also copies the value into lblFileName.
        /// </summary>
        private string m_FileName;

        #endregion

        #region Properties
        public bool IsMinimized { get; set; }

        public RequestTypes RequestType { get; set; }

        public SupervisionLetterType LetterType => SupervisionLetterType.Undefined;

        public string Id { get; private set; }

        public string FileName
        {
            get
            {
                return this.m_FileName;
            }
            set
            {
                this.m_FileName = value;
                this.lblFileName.Text = value;
            }
        }

        public string FileGroupId { get; set; }

        public string AdditionalReciver { get; set; }

        public LegalActType LegalActType
        {
            get
            {
                // Expects a LegalActTypeInfo item to be selected in the combo.
                return (txtLegalActType.SelectedItem as LegalActTypeInfo).Type;
            }
            set
            {
                // Compares against every item, so the last match wins; if nothing matches, the
                // editor keeps its previous value.
                foreach (LegalActTypeInfo type in txtLegalActType.Properties.Items)
                {
                    if (type.Type == value)
                        txtLegalActType.EditValue = type;
                }
            }
        }

        public string Number
        {
            get
            {
                return txtNumber.Text;
            }
            set
            {
                txtNumber.Text = value;
            }
        }

        public MarkLegislativeBody LegislativeBody
        {
            get
            {
                // Builds a new MarkLegislativeBody on each read and returns null when no item is
                // selected.
                LegislativeBodyData legislativeBody = txtLegislativeBody.SelectedItem as LegislativeBodyData;
                if (legislativeBody.IsNotNull())
                    return new MarkLegislativeBody() { Genetive = legislativeBody.NameGenitive, Nominative = legislativeBody.NameNominative };

                return null;
            }
            set
            {
                foreach (LegislativeBodyData type in txtLegislativeBody.Properties.Items)
                {
                    // Matches on either the nominative or the genitive name, and the last match
                    // wins; value is dereferenced here, so it must not be null.
                    if (type.NameNominative == value.Nominative || type.NameGenitive == value.Genetive)
                        txtLegislativeBody.EditValue = type;
                }
                // Locks the combo once a body is matched and leaves it editable when nothing
                // matched, so the user can still pick one.
                txtLegislativeBody.Properties.ReadOnly = txtLegislativeBody.EditValue.IsNotNull();
            }
        }

        public string Title
        {
            get
            {
                return txtTitle.Text;
            }
            set
            {
                txtTitle.Text = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return txtDate.DateTime;
            }
            set
            {
                txtDate.DateTime = value;
            }
        }

        public int AttachmentNo
        {
            get
            {
                // SpinEdit keeps a decimal, which is converted to int here; the designer sets
                // IsFloatValue to false, so only whole numbers are expected.
                return txtAttachmentNo.Value.ToInt();
            }
            set
            {
                txtAttachmentNo.Value = value;
            }
        }

        public bool IsSupervisionRedirected { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The item lists must be filled before LoadData runs, because the LegalActType setter and
        /// the body lookup search these lists. The issuing bodies come from the config file
        /// singleton, resolved through the dependency-injection controller.
        /// </summary>
        public RejectFileControl()
        {
            InitializeComponent();
            txtLegalActType.Properties.Items.AddRange(LegalActTypeInfo.GetList());
            var configFile = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            txtLegislativeBody.Properties.Items.AddRange(configFile.ConfigFile.LegislativeBodies);
        }

        public RejectFileControl(IssueAttachmentData attachment)
            : this()
        {
            LoadData(attachment);
        }

        public RejectFileControl(XElement xml)
            : this()
        {
            // Only elements whose local name is "Zalacznik" are loaded, in any namespace; for
            // anything else the control stays empty.
            if (xml.IsNotNull() && xml.Name.LocalName == "Zalacznik")
            {
                // If the type attribute converts to no value, the type falls back to nieokreslony
                // when the attachment is built below.
                var legalActType = (xml.Attribute("rodzajZalacznika")?.Value).ToLegalActType();
                // Only the first OpisZalacznika child is parsed. Its text is the packed
                // description that GetXml writes.
                var description = new AttachmentDesciption((from x in xml.Elements() where x.Name.LocalName == "OpisZalacznika" select x).FirstOrDefault()?.Value);
                // Only the nominative name of the body is carried over, so LoadData matches the
                // body by that form alone.
                IssueAttachmentData attachment = new IssueAttachmentData()
                {
                    Id = description.Id,
                    AdditionalReceiver = xml.Attribute("AdditionalReceiver")?.Value,
                    Date = description.Date.ToDateTime(),
                    LegalActType = legalActType.HasValue ? legalActType.Value : LegalActType.nieokreslony,
                    LegislativeBodyNominative = description.LegislativeBodyNominative,
                    Name = xml.Attribute("nazwaPliku")?.Value,
                    Number = description.Number,
                    Reject = true,
                    Title = description.Title
                };
                LoadData(attachment);
            }
        }
        #endregion

        #region Events
        public event EventHandler DeleteButtonClicked;

        public event EventHandler Modified;

        #endregion

        #region Methods

        /// <summary>
        /// Throws when no issuing body is selected but the current RequestType requires one.
        /// </summary>
        public XElement GetXml()
        {
            var legislativeBody = this.LegislativeBody;
            if (legislativeBody.IsNull() && RequestType.GetMineroRequestVariables().LegislativeBodyRequired)
                throw new Exception("Nie wybrano organu wydającego!");

            // Semicolons separate the description pairs, so any in the title become commas.
            // Example: Number "12", no body, title "a;b" gives
            // "Numer|12;Data|<date>;Tytul|a,b;Id|<Id>".
            var title = this.Title.Replace(";", ",");
            var desciption = "Numer|" + this.Number + (legislativeBody.IsNotNull() ? ";Organ|" + legislativeBody.Nominative + ";OrganDopelniacz|" + legislativeBody.Genetive : string.Empty) + ";Data|" + this.Date.ToShortDateStringPL() + ";Tytul|" + title + ";Id|" + this.Id;
            // When AdditionalReciver is null, the entry is null, and XElement skips null content,
            // so the attribute is left out. "format" is the file extension in upper case.
            return new XElement(XName.Get("Zalacznik", "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/"), new object[] {
                    new XAttribute("rodzajZalacznika", this.LegalActType.ToString()),
                    new XAttribute("format", this.FileName.FileGetExt(true).ToUpper()),
                    new XAttribute("kodowanie", "URI"),
                    new XAttribute("nazwaPliku", this.FileName),
                    new XAttribute("Grupa", this.FileGroupId),
                    this.AdditionalReciver != null ? new XAttribute("AdditionalReceiver", this.AdditionalReciver) : null,
                    new XAttribute("AttachmentTitle", title),
                    new XAttribute("AttachmentNr", this.AttachmentNo),
                    new XAttribute("HashAlgoritm", "NONE"),
                    new XAttribute("data", this.Date.ToShortDateStringPL()),
                    new XAttribute("numer", this.Number),
                    new XAttribute("organ", legislativeBody.IsNotNull() ? legislativeBody.Nominative : string.Empty),
                        new XElement(XName.Get("DaneZalacznika", "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/"), new XText(this.FileName)),
                        new XElement(XName.Get("OpisZalacznika", "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/"), new XText(desciption))});
        }

        /// <summary>
        /// Called only after the constructor has filled the combo lists. A missing date becomes
        /// DateTime.MinValue. The body is matched on its nominative name, and the loop stops at the
        /// first match. FileGroupId is set to the attachment Id.
        /// </summary>
        private void LoadData(IssueAttachmentData attachment)
        {
            this.Id = attachment.Id;
            this.FileName = attachment.Name;
            this.LegalActType = attachment.LegalActType;
            this.Date = attachment.Date.HasValue ? attachment.Date.Value : DateTime.MinValue;
            foreach (LegislativeBodyData type in txtLegislativeBody.Properties.Items)
            {
                if (type.NameNominative == attachment.LegislativeBodyNominative)
                {
                    txtLegislativeBody.EditValue = type;
                    break;
                }
            }
            txtLegislativeBody.Properties.ReadOnly = txtLegislativeBody.EditValue.IsNotNull();
            this.Title = attachment.Title;

            if (attachment.Date.HasValue)
                this.Date = attachment.Date.Value;
            this.Number = attachment.Number;
            this.AdditionalReciver = attachment.AdditionalReceiver;
            this.FileGroupId = attachment.Id;
        }

        /// <summary>
        /// The metadata editors sit at y = 45 or lower, so a height of 32 leaves only the top row
        /// visible: the file icon and name moved up, the attachment number and the delete button.
        /// </summary>
        public void SetMinimize()
        {
            this.lblRequiredLabel.Visible = false;
            this.picFileName.Location = new System.Drawing.Point(11, 5);
            this.lblFileName.Location = new System.Drawing.Point(33, 5);
            this.txtAttachmentNo.Visible = true;
            this.lblAttachmentNo.Visible = true;
            this.Height = 32;
            IsMinimized = true;
        }


        /// <summary>
        /// Re-raises the click with this control as the sender, so the host knows which attachment
        /// to remove.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.DeleteButtonClicked.IsNotNull())
                this.DeleteButtonClicked(this, e);
        }

        /// <summary>
        /// With AttachmentNo 0, builds a full caption: the type description, " Nr 12" only if a
        /// number is set, the body's genitive name if one is selected, the date phrase and the
        /// title. Otherwise it returns, for example, "Załącznik nr 3".
        /// </summary>
        public override string ToString()
        {
            if (AttachmentNo == 0)
                return (this.LegalActType.GetDescription()) +
                    (this.Number.IsNotNullOrEmpty() ? " Nr " + this.Number : "") + " " +
                    (this.LegislativeBody.IsNotNull() ? this.LegislativeBody.Genetive + " " : string.Empty)
                    + Date.GetDateName("z dnia") + " " + Title;
            else
                return "Załącznik nr " + AttachmentNo.ToString();
        }

        /// <summary>
        /// Same caption as ToString, with the type, number, body and date in bold.
        /// </summary>
        public string ToHtmlString()
        {
            if (AttachmentNo == 0)
                return "<b>" + (this.LegalActType.GetDescription()) +
                    (this.Number.IsNotNullOrEmpty() ? " Nr " + this.Number : "") + " " +
                    (this.LegislativeBody.IsNotNull() ? this.LegislativeBody.Genetive + " " : string.Empty) +
                    Date.GetDateName("z dnia") + "</b> " + Title;
            else
                return "<b>Załącznik nr " + AttachmentNo.ToString();
        }


        #endregion

        #region EventHandlers
        /// <summary>
        /// Passes the editor as the sender, so listeners can tell which field changed.
        /// </summary>
        private void txtLegislativeBody_EditValueChanged(object sender, EventArgs e)
        {
            if (this.Modified.IsNotNull())
                this.Modified(sender, e);
        }

        /// <summary>
        /// Any change to the attachment number is reported to the host through Modified.
        /// </summary>
        private void txtAttachmentNo_EditValueChanged(object sender, EventArgs e)
        {
            if (this.Modified.IsNotNull())
                this.Modified(sender, e);
        }

        #endregion

        /// <summary>
        /// Explicit interface member that maps to the control's own Tag.
        /// </summary>
        object IFileControl.Tag
        {
            get => Tag;
            set => Tag = value;
        }
    }
}
