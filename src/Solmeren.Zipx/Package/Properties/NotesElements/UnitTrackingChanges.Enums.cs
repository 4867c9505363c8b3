/*
 * Status of a tracked change and the strategy for who accepts or rejects changes; both start with
 * None, value 0, with an empty description.
 */
using System.ComponentModel;
using CommonShared.Attributes;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Solmeren.Xml.Query;
using Solmeren.Xml.Descriptors;
using Solmeren.Xml.Linq;
using Newtonsoft.Json;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    public enum UnitTrackingChangeStatus
    {
        [Description("")]
        None,

        [Description("Zaakceptowana")]
        [Category("zaakceptował")]
        Accepted,

        [Description("Odrzucona")]
        [Category("odrzucił")]
        Rejected,
    }

    public enum UnitTrackingChangesStrategy
    {
        [Description("")]
        None,

        /// <summary>
        /// These descriptions hold HTML bold tags, which appear literally if shown as plain text.
        /// </summary>
        [Description("<b>Tylko autor dokumentu</b> - akceptacja dokonywana po zebraniu wszystkich uwag")]
        AuthorAcceptAndRejectChanges,

        [Description("<b>Każdy użytkownik</b> - akceptacja dokonywana ad hoc przez dowolnych użytkowników biorących udział w procesie")]
        EverybodyAcceptAndRejectChanges,
    }
}
