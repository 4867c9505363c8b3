namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.ComponentModel;
    using System.Xml.Linq;
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Extensions;
    using Solmeren.Common.Enumerations;

    public class UnitTrackingChange : ZipxXmlBase
    {
        #region Zmienne

        /// <summary>
        /// Zmienna String AttachmentId
        /// </summary>
        public string AttachmentId { get; set; }

        /// <summary>
        /// Zmienna String AfterRtfText
        /// </summary>
        public string AfterRtfText { get; set; }

        /// <summary>
        /// Zmienna String BeforeRtfText
        /// </summary>
        public string BeforeRtfText { get; set; }

        /// <summary>
        /// Zmienna UnitTrackingChangeRedactionalUnit Unit
        /// </summary>
        public UnitTrackingChangeRedactionalUnit Unit { get; set; }


        public UnitTrackingChangeItems Changes { get; set; }

        /// <summary>
        /// Zmienna Int ParagraphIndex
        /// </summary>
        public int ParagraphIndex { get; set; }

        /// <summary>
        /// Zmienna UsersTrackingChanges Users
        /// </summary>
        public UsersTrackingChanges Users { get; set; }

        /// <summary>
        /// Zmienna String VersionName. Początkowo zawsze "Wersja 1"
        /// </summary>
        public string VersionName { get; set; } = "Wersja 1";

        #endregion

        /// <summary>
        /// Users and Changes start as empty collections, so they are never null right after
        /// construction.
        /// </summary>
        public UnitTrackingChange()
        {
            this.Users = new UsersTrackingChanges();
            this.Changes = new UnitTrackingChangeItems();
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        protected override XName N(string localName) => this.Get(localName, "unit-trackingchanges");

        /// <summary>
        /// Label such as short name plus unit number. It falls back to the full amendment name when
        /// there is no short name, and gives an empty string when Unit is null.
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;
            if (this.Unit.IsNotNull())
            {
                NumberFormatAttribute attr = this.Unit.Unit.GetNumberFormat();
                if (attr.IsNotNull() && attr.HasAmendmentShortName) str += attr.AmendmentShortName;
                if (str.IsNullOrEmpty() && attr.IsNotNull() && attr.HasAmendmentName) str += attr.AmendmentName;
                str += this.Unit.UnitNumber;
            }
            return str;
        }
    }

    public class UnitTrackingChangeItems : ZipxXmlBaseCollection<UnitTrackingChangeItem>
    {
        protected override void ImportPreviousVersionXml(XElement xml) { }

        protected override XName N(string localName) => this.Get(localName, "unit-trackingchanges");
    }

    public class UnitTrackingChangeItem : ZipxXmlBase
    {
        #region Zmienne

        public string AcceptanceType { get; set; }

        public bool Added { get; set; }

        /// <summary>
        /// Zmienne String StatusAuthor. Domyślnie ustawiana jest pusta wartość. Gdy następna zostanie przypisana, to serwer zaktualizuje to pole
        /// </summary>
        public string StatusAuthor { get; set; } = string.Empty;

        /// <summary>
        /// Zmienne String AuthorKey. Domyślnie ustawiana jest pusta wartość. Gdy następna zostanie przypisana, to serwer zaktualizuje to pole
        /// </summary>
        public string AuthorKey { get; set; } = string.Empty;

        /// <summary>
        /// Zmienna bool Deleted
        /// </summary>
        public bool Deleted { get; set; }

        public bool Modified { get; set; }

        public bool IsInTable { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PropertyVisibility(false)]
        public System.Drawing.Color ColorText => this.TextColor.FromHex();

        /// <summary>
        /// Zmienna DateTime Date. Domyślnie ustawiana jest wartość MinValue. Gdy następna zostanie przypisana, to serwer zaktualizuje to pole
        /// </summary>
        public System.DateTime Date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Zmienne DateTime StatusDate. Domyślnie ustawiana jest wartość MinValue. Gdy następna zostanie przypisana, to serwer zaktualizuje to pole
        /// </summary>
        public System.DateTime StatusDate { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Zmienne String RemoveChangeUser. Domyślnie ustawiana jest pusta wartość. Gdy następna zostanie przypisana, to serwer zaktualizuje to pole
        /// </summary>
        public string RemoveChangeUser { get; set; } = string.Empty;

        /// <summary>
        /// Zmienna String RtfText. Domyślnie ustawiana jest pusta wartość. Gdy następna zostanie przypisana, to serwer zaktualizuje to pole
        /// </summary>
        public string RtfText { get; set; } = string.Empty;

        /// <summary>
        /// Zmienna String Text. Domyślnie ustawiana jest pusta wartość. Gdy następna zostanie przypisana, to serwer zaktualizuje to pole
        /// </summary>
        public string Text { get; set; } = string.Empty;

        public string TextColor { get; set; }

        public string UnderlineColor { get; set; }

        /// <summary>
        /// Zmienna UnitTrackingChangeStatus Status
        /// </summary>
        public UnitTrackingChangeStatus Status { get; set; }

        /// <summary>
        /// Zmienna String StatusDescription. Domyślnie ustawiana jest pusta wartość. Gdy następna zostanie przypisana, to serwer zaktualizuje to pole
        /// </summary>
        public string StatusDescription { get; set; } = string.Empty;

        #endregion

        /// <summary>
        /// Nothing is imported, so older-format XML leaves every property at its default.
        /// </summary>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
        }

        protected override XName N(string localName) => this.Get(localName, "unit-trackingchanges");
    }
}
