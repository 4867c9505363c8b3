/*
 * Exposes history entries read-only, on top of the common section members.
 */
using System.Collections.ObjectModel;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActHistorySection : ILegalActSectionBase
    {
        ReadOnlyCollection<Model.LegalActSectionHistoryEntry> Entries { get; }
    }
}
