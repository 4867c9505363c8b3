/*
 * Keyword tagging for a legal act. The read-only view exposes all keywords, leaf keywords and
 * leaves without merged ones. The writable section adds, removes, renames and merges keywords by
 * Guid.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using DALDADOR.Common.LegalActs.Model;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public interface ILegalActKeywordsReadOnlySection
    {
        bool IsEmpty { get; }

        ReadOnlyCollection<LegalActSectionKeyword> Keywords { get; }
        ReadOnlyCollection<LegalActSectionKeyword> Leafs { get; }
        ReadOnlyCollection<LegalActSectionKeyword> LeavesWithoutMerged { get; }
    }

    public interface ILegalActKeywordsSection : ILegalActKeywordsReadOnlySection, ILegalActSectionBase
    {
        /// <summary>
        /// A null parentGuid adds a keyword without a parent.
        /// </summary>
        void Add(Guid guid, string name, Guid? parentGuid);
        void Remove(Guid guid);
        void Update(Guid guid, string name);
        /// <summary>
        /// Takes the parent XML element along with both Guids.
        /// </summary>
        void MergeKeywords(Guid mergingGuid, string mergingName, Guid mergedGuid, XElement parentElement);
    }
}
