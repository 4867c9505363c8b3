/*
 * Reads the metadata of a legal act from a signed .zipx package or a .zip archive, shows it in
 * read-only fields, and produces the text and XML that describe it as a request attachment. The
 * constructor records the request type and additional receiver, stores the file name and then
 * calls LoadData, which fills the fields or throws when the file is unsigned or malformed.
 * SetMinimize switches to a compact one-row layout in which the attachment number can be edited.
 * AttachmentNo decides whether ToString, ToHtmlString and GetXml describe the full act or a
 * numbered attachment. The trash icon raises DeleteButtonClicked, and edits to the attachment
 * number raise Modified.
 */
using Solmeren.Common.Attributes;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.OfficeMailbox.Common;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Zipx;
using Ionic.Zip;

namespace Legislator.ePUAP.UI.Controls
{
    /// <summary>
    /// Kontrolka dodawania załączników
    /// </summary>
    internal partial class ZipxFileControl : XtraUserControl, IFileControl
    {
        #region Zmienne prywatne

        /// <summary>
        /// Holds the full path as given; the label shows only the name that FileGetName extracts,
        /// while LoadData and GetXml use the full path.
        /// </summary>
        private string m_FileName;

        #endregion

        #region Właściwości

        public bool IsMinimized { get; set; }

        public int AttachmentNo
        {
            // The spin editor starts at 0 from the designer, and 0 means the main document:
            // ToString, ToHtmlString and GetXml then describe the whole act and use format "ZIPX".
            // Any other value, e.g. 3, yields "Załącznik nr 3" and "NonXmlAttachment".
            get => ((decimal)this.txtAttachmentNo.Value).ToInt();
            set => this.txtAttachmentNo.Value = value;
        }

        public RequestTypes RequestType { get; set; }

        /// <summary>
        /// This control never represents a supervision letter, so it always reports None.
        /// </summary>
        public SupervisionLetterType LetterType { get { return SupervisionLetterType.None; } }

        /// <summary>
        /// Nazwa pliku
        /// </summary>
        public string FileName
        {
            get => this.m_FileName;
            set
            {
                this.m_FileName = value;
                this.lblFileName.Text = value.FileGetName();
            }
        }
        public event EventHandler DeleteButtonClicked;
        public event EventHandler Modified;
        /// <summary>
        /// Odbiorca dodatkowy
        /// </summary>
        public string AdditionalReciver { get; set; }
        /// <summary>
        /// Rodzaj aktu prawnego
        /// </summary>
        public LegalActType LegalActType
        {
            // The enum value is kept in Tag while Text shows only its description, so the getter
            // returns the exact value instead of parsing the displayed text.
            get => ((LegalActType)this.txtLegalActType.Tag);
            set
            {
                this.txtLegalActType.Tag = value;
                this.txtLegalActType.Text = value.GetDescription();
            }
        }

        /// <summary>
        /// Numer aktu prawnego
        /// </summary>
        public string Number
        {
            get => this.txtNumber.Text;
            set => this.txtNumber.Text = value;
        }

        /// <summary>
        /// Organ wydajacy
        /// </summary>
        public MarkLegislativeBody LegislativeBody
        {
            get => this.txtLegislativeBody.Tag as MarkLegislativeBody;
            set
            {
                this.txtLegislativeBody.Tag = value;
                // With a null body, Tag is cleared but the displayed text is left unchanged.
                if (value.IsNotNull())
                {
                    this.txtLegislativeBody.Text = value.Genetive;
                }
            }
        }

        /// <summary>
        /// Data wydania aktu prawnego
        /// </summary>
        public DateTime Date
        {
            get => this.txtDate.DateTime;
            set => this.txtDate.DateTime = value;
        }

        /// <summary>
        /// Przedmiot regulacji
        /// </summary>
        public string Title
        {
            get => this.txtTitle.Text;
            set => this.txtTitle.Text = value;
        }

        public string FileGroupId { get; set; }
        public bool IsSupervisionRedirected { get; set; }

        /// <summary>
        /// Forwards to the control's own Tag. LoadData stores the act id there, and GetXml appends
        /// it as the "Id" entry of the description.
        /// </summary>
        object IFileControl.Tag
        {
            get => base.Tag;
            set => base.Tag = value;
        }

        #endregion

        #region Konsturuktor

        public ZipxFileControl()
        {
            this.InitializeComponent();
        }

        public ZipxFileControl(string fileName, RequestTypes requestType) : this()
        {
            this.RequestType = requestType;
            // A failed lookup is swallowed, leaving AdditionalReciver null; GetXml still writes it
            // as the AdditionalReceiver attribute.
            try
            {
                this.AdditionalReciver = requestType.GetMineroRequestVariables().BaseType.GetSymbolValue();
            }
            catch (Exception) { }

            // Must come before LoadData, which reads the path from FileName.
            this.FileName = fileName;

            this.LoadData();
        }

        #endregion

        #region Metody prywatne

        /// <summary>
        /// Metoda pobiera dane z pliku ZIPX
        /// </summary>
        private void LoadData()
        {
            // A missing file, or an extension other than ".zipx" or ".zip", loads nothing and
            // raises no error, so the fields stay empty.
            if (File.Exists(this.FileName))
            {
                if (this.FileName.FileGetExt(false).Equals(".zipx")) // Zipx
                {
                    using (var z = ZipxFileController.Open(this.FileName))
                    {
                        // Unsigned packages are rejected; the exception leaves the two-argument
                        // constructor, so the caller gets no control.
                        if (!z.IsSigned)
                        {
                            throw new Exception($"Plik {Path.GetFileName(this.FileName)} nie jest podpisany bezpiecznym podpisem kwalifikowanym! Do wniosku mozna dodawać wyłącznie podpisane dokumenty.");
                        }
                        // The act metadata comes from the package configuration; only the first
                        // legislative body and the default number are shown.
                        var XmlConf = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>().LoadZipxConf(z);
                        this.Tag = XmlConf.Mark.Id;

                        this.LegalActType = XmlConf.Mark.FullTitle.Type;
                        this.LegislativeBody = XmlConf.Mark.FullTitle.LegislativeBodies.First;
                        this.Number = XmlConf.Mark.FullTitle.Numbers.Default.Number;
                        this.Title = XmlConf.Mark.FullTitle.Title;
                        this.Date = XmlConf.Mark.FullTitle.Date;

                        this.lblFileName.Text = this.FileName.FileGetName();
                    }
                }
                else if (this.FileName.FileGetExt(false).Equals(".zip"))
                {
                    if (ArchiveHelper.FileExists(this.FileName, ZipxFiles.XML.FileName))
                    {
                        XElement pathData = ArchiveHelper.GetFileData(this.FileName, "akt.xml").ToXElement();

                        if (pathData.IsNotNull())
                        {
                            // Only direct children of the root count, matched by local name, so a
                            // Signature element in any namespace is accepted.
                            if (pathData.Elements().Where(x => x.Name.LocalName == "Signature").Count() == 0)
                            {
                                throw new Exception($"Plik {Path.GetFileName(this.FileName)} nie jest podpisany bezpiecznym podpisem kwalifikowanym! Do wniosku mozna dodawać wyłącznie podpisane dokumenty.");
                            }

                            // Uses the root "id" attribute when it is non-empty; otherwise a new
                            // id is generated so that GetXml always has an Id value.
                            this.Tag = ((pathData.Attribute("id")?.Value).IsNotNullOrEmpty() ? pathData.Attribute("id").Value : string.Empty.GenerateId());
                            // The root element's local name is mapped to the enum member with that
                            // name.
                            this.LegalActType = pathData.Name.LocalName.GetEnumByName<LegalActType>();

                            // Either "metryczka" or "metryka" is accepted as the metadata element;
                            // the first match wins.
                            var title = pathData.Elements().Where(x => x.Name.LocalName == "metryczka" || x.Name.LocalName == "metryka").FirstOrDefault();

                            if (title.IsNull()) throw new Exception("W dokumencie XML brakuje metryki!");

                            // "organ-wydajacy-m" supplies the nominative form and "organ-wydajacy"
                            // the genitive; a missing attribute leaves that form null.
                            this.LegislativeBody = new MarkLegislativeBody()
                            {
                                Nominative = title.Attribute("organ-wydajacy-m")?.Value,
                                Genetive = title.Attribute("organ-wydajacy")?.Value
                            };

                            this.Number = title.Attribute("numer")?.Value;
                            this.Title = title.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault()?.Value.Trim();
                            // The "data" attribute text is parsed by XmlDateTime, and only its
                            // Date is shown.
                            var xmlDt = new XmlDateTime(title.Attribute("data")?.Value);
                            this.Date = xmlDt.Date;

                            this.lblFileName.Text = this.FileName.FileGetName();

                        }
                        else throw new Exception("Nie znaleziono prawidłowego dokumentu XML!");
                    }
                    else throw new Exception("Wskazany plik ZIP nie jest aktem prawnym!");
                }
            }
        }

        /// <summary>
        /// The event is raised only when it has subscribers; this control does not remove itself.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.DeleteButtonClicked.IsNotNull())
            {
                this.DeleteButtonClicked(this, e);
            }
        }

        #endregion

        /// <summary>
        /// The header is hidden and the file icon and name move to the top row, next to the
        /// attachment number fields that become visible. The height shrinks to 32, and IsMinimized
        /// records the mode.
        /// </summary>
        public void SetMinimize()
        {
            this.lblRequiredLabel.Visible = false;

            this.picFileName.Location = new Point(11, 5);
            this.lblFileName.Location = new Point(33, 5);

            this.txtAttachmentNo.Visible = true;
            this.lblAttachmentNo.Visible = true;

            this.Height = 32;
            this.IsMinimized = true;
        }

        public override string ToString()
        {
            if (this.AttachmentNo == 0)
            {
                // Parts are dropped when they are empty: with no number the " Nr …" part is
                // omitted, and with no body its genitive is omitted. Line breaks in the title
                // become spaces so the result fits on one line.
                return $"{this.LegalActType.GetDescription()}{(this.Number.IsNotNullOrEmpty() ? " Nr " + this.Number : "")} {(this.LegislativeBody.IsNotNull() ? this.LegislativeBody.Genetive + " " : string.Empty)}{this.Date.GetDateName("z dnia")} {this.Title.Replace("\r\n", " ").Replace("\n", " ")}";
            }
            return $"Załącznik nr {this.AttachmentNo}";
        }

        public string ToHtmlString()
        {
            if (this.AttachmentNo == 0)
            {
                // Same layout as ToString, but only the act heading is bold, and the title keeps
                // its line breaks.
                return $"<b>{this.LegalActType.GetDescription()}{(this.Number.IsNotNullOrEmpty() ? " Nr " + this.Number : "")} {(this.LegislativeBody.IsNotNull() ? this.LegislativeBody.Genetive + " " : string.Empty)}{this.Date.GetDateName("z dnia")}</b> {this.Title}";
            }
            return $"<b>Załącznik nr {this.AttachmentNo}";
        }

        public XElement GetXml()
        {
            // The request type's variables decide which metadata is mandatory; validation throws
            // before any XML is built.
            Solmeren.Common.Attributes.MineroRequestVariablesAttribute rv = this.RequestType.GetMineroRequestVariables();
            // Walidacja elementu metryczki
            if (this.LegislativeBody.IsNull() && rv.LegislativeBodyRequired)
            {
                throw new Exception("Nie wybrano organu wydającego!");
            }
            if (this.Title.IsNullOrEmpty() && rv.TitleRequired)
            {
                throw new Exception("Nie wpisano przedmiotu regulacji!");
            }

            // The description uses ";" between entries and "|" between key and value, so
            // semicolons in the title become commas. For example, Number "12" and title "A; B"
            // give "Numer|12;…;Tytul|A, B;Id|…".
            string title = this.Title.Replace(";", ",");

            // The Organ and OrganDopelniacz entries appear only when a legislative body is set.
            string tag = $"Numer|{this.Number}{(this.LegislativeBody.IsNotNull() ? ";Organ|" + this.LegislativeBody.Nominative + ";OrganDopelniacz|" + this.LegislativeBody.Genetive : string.Empty)};Data|{this.Date.ToShortDateStringPL()};Tytul|{title};Id|" + this.Tag.ToString();

            string nsUrl = "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/";

            // The element carries both the flat attributes and the same data in the description
            // text. Sh1Code is computed from the file on disk at the time of the call.
            return new XElement(XName.Get("Zalacznik", nsUrl),
                new XAttribute("rodzajZalacznika", this.LegalActType.ToString()),
                new XAttribute("format",
                    this.AttachmentNo == 0 ? "ZIPX" : "NonXmlAttachment"),
                new XAttribute("kodowanie", "URI"),
                new XAttribute("nazwaPliku", this.FileName.FileGetName()),
                new XAttribute("Grupa", this.FileGroupId),
                new XAttribute("AdditionalReceiver", this.AdditionalReciver),
                new XAttribute("AttachmentTitle", title),
                new XAttribute("AttachmentNr", this.AttachmentNo),
                new XAttribute("HashAlgoritm", "SH512"),
                new XAttribute("Sh1Code", this.FileName.GetHash()),
                new XAttribute("data",
                  this.Date.ToShortDateStringPL()),
                new XAttribute("numer",
                  this.Number),
                new XAttribute("organ",
                  this.LegislativeBody.IsNotNull() ? this.LegislativeBody.Nominative : string.Empty),

                new XElement(XName.Get("DaneZalacznika", nsUrl),
                new XText(this.FileName.FileGetName())),
                new XElement(XName.Get("OpisZalacznika", nsUrl),
                new XText(tag)

                ));
        }

        /// <summary>
        /// Passes on the spin editor as sender, not this control.
        /// </summary>
        private void txtAttachmentNo_EditValueChanged(object sender, EventArgs e)
        {
            if (this.Modified.IsNotNull())
            {
                this.Modified(sender, e);
            }
        }
    }
}
