/*
 * Splits collection membership into a read-only view with an emptiness flag and a writable section
 * that adds a collection by id and name and removes it by id.
 */
using DALDADOR.Common.LegalActs.Model;
using System.Collections.ObjectModel;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActCollectionsReadOnlySection
    {
        bool IsEmpty { get; }
        ReadOnlyCollection<LegalActSectionCollection> Collections { get; }
    }

    public interface ILegalActCollectionsSection : ILegalActCollectionsReadOnlySection, ILegalActSectionBase
    {
        void Add(int id, string name);
	    void Remove(int collectionId);
    }
}
