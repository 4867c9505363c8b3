/*
 * Settable implementation of ILegalActTitleRelationInfo; LegalActTitleParser fills it and leaves
 * Relation null when the matched wording is not recognised.
 */
using CommonShared.Enumerations;

namespace Solmeren.Domain.LegalActs.Model
{
    public class LegalActTitleRelationInfo : ILegalActTitleRelationInfo
    {
        #region ILegalActTitleRelationInfo Members

        /// <summary>
        /// Type of relation
        /// </summary>
        public LegalActRelationType? Relation { get; set; }

        public ILegalActTitle Title { get; set; }

        #endregion ILegalActTitleRelationInfo Members
    }
}
