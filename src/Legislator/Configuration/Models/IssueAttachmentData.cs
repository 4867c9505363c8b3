/*
 * Row model for one attachment of an issue, meant for a grid or property view where the Polish
 * DisplayName attributes give the captions; Id, LegalActType and AdditionalReceiver are hidden
 * from such views but still travel with the row.
 */
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.ComponentModel;

namespace Legislator.Configuration.Models
{
    public class IssueAttachmentData
    {
        [DisplayName("Do wycofania")]
        public bool Reject { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DisplayName("Id")]
        public string Id { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public LegalActType LegalActType { get; set; }

        /// <summary>
        /// Read-only caption derived from LegalActType through the GetDescription extension, so the
        /// view shows text instead of the raw enum value.
        /// </summary>
        [DisplayName("Rodzaj dokumentu")]
        public string LegalActTypeText => LegalActType.GetDescription();

        [DisplayName("Numer")]
        public string Number { get; set; }

        [DisplayName("Organ wydający")]
        public string LegislativeBodyNominative { get; set; }

        [DisplayName("Data")]
        public DateTime? Date { get; set; }

        [DisplayName("Przedmiot regulacji")]
        public string Title { get; set; }

        [DisplayName("Nazwa pliku")]
        public string Name { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AdditionalReceiver { get; set; }
    }
}
