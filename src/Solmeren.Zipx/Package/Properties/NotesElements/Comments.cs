/*
 * Groups the annotation types of a document package. Comments and Notes are collections of comment
 * and note entries. ParentElementInfo describes where in a legal act's structure an XML element
 * sits, as a chain of named, numbered units. DocumentAcceptances and DocumentAcceptance record
 * acceptance entries, and DocumentAcceptanceInfo carries display fields plus a lazily computed
 * colour. Of the older-format loaders here, only those of Notes and Note read any data.
 */
namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml.Linq;
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml;
    using Solmeren.Common.LegalActXml.Enumerations;
    using CommonShared.Extensions;

    public class Comments : ZipxXmlBaseCollection<Comment>
    {
        [PropertyVisibility(false)]
        protected override bool IsMainElement => true;

        public Comments() : base() { }

        public Comments(XElement xml) : base(xml) { }

        /// <summary>
        /// Nothing is read from the older XML form for comments.
        /// </summary>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
        }

        protected override XName N(string localName) => this.Get(localName, "comments");
    }

    public class Comment : ZipxXmlBase
    {
        public string TabName { get; set; }

        public string Text { get; set; }

        public string RtfText { get; set; }

        public string Author { get; set; }

        public string DisplayName { get; set; }

        public string Initials { get; set; }

        /// <summary>
        /// Write-only: setting it stores the value in the base class's ModifiedDate.
        /// </summary>
        [PropertyVisibility(false)]
        public System.DateTime Date
        {
            set
            {
                this.ModifiedDate = value;
            }
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
        }

        protected override XName N(string localName) => this.Get(localName, "comments");

        /// <summary>
        /// Walks up from e, recording name and nr attribute at each level. Climbing stops at
        /// paragraf, artykul and zalacznik, and before an ancestor that has no parent, so the top
        /// element is never included. Null input gives an entry with empty name and number.
        /// Example: a ustep inside an artykul gives ustep info whose Parent is the artykul info,
        /// which has no Parent.
        /// </summary>
        public static ParentElementInfo GetParentInfo(XElement e)
        {
            if (e.IsNotNull())
            {
                ParentElementInfo info = new ParentElementInfo
                {
                    Name = e.Name.LocalName,
                    Number = e.Attribute("nr").Value()
                };
                // The Parent check comes before reading e.Parent.Parent, so an element with no
                // parent never dereferences null.
                if (e.Parent.IsNotNull() && info.Name != "paragraf" && info.Name != "artykul" && info.Name != "zalacznik" && e.Parent.Parent.IsNotNull()) info.Parent = Comment.GetParentInfo(e.Parent);
                return info;
            }
            else return new ParentElementInfo { Name = string.Empty, Number = string.Empty, Parent = null };
        }
    }

    public class ParentElementInfo
    {
        public string Name { get; set; }

        public string Number { get; set; }

        public RedactionalUnit Unit
        {
            get
            {
                // An empty or null name maps to Undefined without attempting the lookup.
                if (this.Name.IsNotNullOrEmpty()) return this.Name.GetRedactionalUnit();
                else return RedactionalUnit.Undefined;
            }
        }

        public ParentElementInfo Parent { get; set; }

        /// <summary>
        /// Parent text is prepended, so the outermost unit comes first. Each defined unit adds its
        /// amendment name, or its description when the unit has no number format, then its number
        /// directly after it, then a space. Example: names A and B with numbers 5 and 2 give "A5 B2
        /// ", keeping the trailing space. Undefined units add nothing, but their ancestors are
        /// still printed.
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;
            if (this.Unit != RedactionalUnit.Undefined)
            {
                NumberFormatAttribute attr = this.Unit.GetNumberFormat();
                string name = string.Empty;
                // GetNumberFormat is called a second time here rather than reusing attr; both
                // calls receive the same unit.
                if (attr.IsNotNull()) name = this.Unit.GetNumberFormat().AmendmentName;
                else name = this.Unit.GetDescription();
                if (this.Number.IsNotNullOrEmpty()) name += this.Number;
                str = str + name + " ";
            }
            if (this.Parent.IsNotNull()) str = this.Parent.ToString() + str;
            return str;
        }
    }

    public class Notes : ZipxXmlBaseCollection<Note>
    {
        [PropertyVisibility(false)]
        protected override bool IsMainElement => true;

        public Notes() : base() { }

        public Notes(XElement xml) : base(xml) { }

        /// <summary>
        /// Each new Note stamps the current user, machine and time in its constructor; only author
        /// and text come from the caller.
        /// </summary>
        public Notes Add(string author, string text)
        {
            this.list.Add(new Note { Author = author, Text = text });
            return this;
        }

        public Notes Add(Note item)
        {
            this.list.Add(item);
            return this;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                this.Id = xml.Attribute("id").Value();
                // The collection's own id is read before its children, and every child element is
                // loaded as a Note in document order.
                foreach (XElement elem in xml.Elements())
                {
                    Note note = new Note();
                    note.LoadXml(elem);
                    this.list.Add(note);
                }
            }
        }

        protected override XName N(string localName) => this.Get(localName, "notes");
    }

    public class Note : ZipxXmlBase
    {
        public string Author { get; set; }

        public string UserName { get; private set; }

        public string ComputerName { get; private set; }

        public System.DateTime Date { get; private set; }

        public string Text { get; set; }

        /// <summary>
        /// These values describe where the note was created; ImportPreviousVersionXml overwrites
        /// all three with stored values.
        /// </summary>
        public Note()
        {
            this.UserName = System.Environment.UserName;
            this.ComputerName = System.Environment.MachineName;
            this.Date = System.DateTime.Now;
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                this.UserName = xml.Attribute("user-name").Value();
                this.ComputerName = xml.Attribute("computer-name").Value();
                // A missing date attribute becomes 1900-01-01 instead of the load time.
                this.Date = new XmlDateTime(xml.Attribute("date").Value("1900-01-01")).Date;
                this.Author = xml.Attribute("author").Value();
                // Same flattening as footnotes: text nodes are joined, nl elements become "\r\n",
                // and other elements are dropped.
                this.Text = string.Empty;
                foreach (XNode node in xml.Nodes())
                {
                    if (node is XText) this.Text += (node as XText).Value;
                    else if (node is XElement)
                    {
                        XElement elem = (node as XElement);
                        if (elem.Name.LocalName == "nl") this.Text += "\r\n";
                    }
                }
            }
        }

        protected override XName N(string localName) => this.Get(localName, "notes");
    }

    public class DocumentAcceptances : ZipxXmlBaseCollection<DocumentAcceptance>
    {
        protected override XName N(string localName) => this.Get(localName, "unit-trackingchanges");

        public DocumentAcceptances() { }

        /// <summary>
        /// Acceptances are not read from the older XML form.
        /// </summary>
        protected override void ImportPreviousVersionXml(XElement xml) { }
    }

    public class DocumentAcceptanceInfo
    {
        /// <summary>
        /// Caches for ChangeColorName; both stay unset until the getter first runs.
        /// </summary>
        private string changeColorName;

        private Color changeColor;

        [DisplayName("Kolor")]
        public string ChangeColorName
        {
            // On first read, the StartColor of the ColorsRange attribute is parsed as an HTML
            // colour and stored as hex text. Later reads return the cached string, so changing
            // ColorsRange afterwards does not change the name.
            get
            {
                if (changeColorName.IsNullOrEmpty())
                {
                    this.changeColor = ColorTranslator.FromHtml(CommonShared.Attributes.TrackingChangesColorNameAttributeExtensions.GetTrackingChangesColorNameAttribute(this.ColorsRange).StartColor);
                    this.changeColorName = this.changeColor.ToHex();
                }
                return this.changeColorName;
            }
        }

        [DisplayName("Autor")]
        public string AuthorName { get; set; }

        [DisplayName("Stanowisko")]
        public string AuthorFunction { get; set; }

        [DisplayName("Komórka organizacyjna")]
        public string AuthorOrganizationalUnit { get; set; }

        [DisplayName("Nazwa systemowa")]
        public string UserName { get; set; }

        [DisplayName("Data")]
        public System.DateTime Date { get; set; }

        [DisplayName("Typ słownikowy")]
        public string AcceptanceType { get; set; }

        /// <summary>
        /// Hidden from property grids and editor completion; it is used only to derive
        /// ChangeColorName.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CommonShared.Enumerations.TrackingChangesColorsRange ColorsRange { get; set; }
    }

    public class DocumentAcceptance : ZipxXmlBase
    {
        public UnitTrackingChangeStatus Kind { get; set; }

        public string AcceptanceType { get; set; }

        /// <summary>
        /// Zmienna String AuthorKey
        /// </summary>
        public string AuthorKey { get; set; } = string.Empty;

        /// <summary>
        /// Zmienna DateTime Date
        /// </summary>
        public System.DateTime Date { get; set; } = DateTime.MinValue;

        public string Description { get; set; }

        /// <summary>
        /// Zmienna String VersionName. Początkowo zawsze "Wersja 1"
        /// </summary>
        public string VersionName { get; set; } = "Wersja 1";

        protected override XName N(string localName) => this.Get(localName, "unit-trackingchanges");

        public DocumentAcceptance() { }

        protected override void ImportPreviousVersionXml(XElement xml) { }

        /// <summary>
        /// Builds an HTML fragment for display: underlined type, date, author key and description,
        /// each in a fixed colour and separated by br tags.
        /// </summary>
        public override string ToString()
        {
            return $"<u>{this.AcceptanceType}</u><br/><span style='color: #1B5B00'>Data: {this.Date.ToShortDateTimeStringPL()}</span><br/><span style='color: #404040'>{this.AuthorKey}</span><br/><span style='color: #004A7F'>Uzasadnienie: {this.Description}</span>";
        }
    }
}
