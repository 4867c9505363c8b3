/*
 * Recipient list for a legal act. A read-only view exposes the recipients, and a writable section
 * adds one recipient per call from tree element, institution, person and contact fields.
 */
using DALDADOR.Common.LegalActs.Model;
using System.Collections.ObjectModel;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActRecipientsReadOnlySection
    {
        bool IsEmpty { get; }

        ReadOnlyCollection<LegalActSectionRecipient> Recipients { get; }
    }

    public interface ILegalActRecipientsSection : ILegalActRecipientsReadOnlySection, ILegalActSectionBase
    {
        void Add(int treeElementId, int institutionId, string firstName, string lastName, string position, bool isExternal, string email);
    }
}
