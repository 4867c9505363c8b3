/*
 * Enumerations for the project mark: status, global act status, number kind with Polish labels,
 * source system and title mode.
 */
using System.ComponentModel;
using Solmeren.Common.Interfeces;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Solmeren.Xml.Linq;
using Solmeren.Xml.Descriptors;
using Newtonsoft.Json;

namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    public enum MarkStatusType
    {
        Created,
        InForce,
        PendingForPublishing,
        PendingEntryIntoForce,
        Archival
    }

    public enum LegalActGlobalStatus
    {
        Reference,
        Recommended,
        Withdrawn,
        /// <summary>
        /// None is declared last, so its value is 3; an unset LegalActGlobalStatus field holds 0,
        /// which is Reference.
        /// </summary>
        None
    }

    public enum MarkNumberType
    {
        [Description("Numer dokumentu")]
        Default,
        [Description("Znak sprawy")]
        CaseMark,
        [Description("Sygnatura akt")]
        FilesSignature,
        [Description("Teza")]
        Thesis,
    }

    public enum LegalActSource
    {
        /// <summary>
        /// Source system of an act, matching sollalorLegalActId elsewhere.
        /// </summary>
        SOLLALOR,

        BELTETO
    }

    /// <summary>
    /// Auto is first, so it is the default title mode.
    /// </summary>
    public enum MarkTitleType
    {
        Auto,
        JournalEditors
    }
}
