using System;
using System.Collections.Generic;
using Solmeren.Common.DocumentsRepository.Recognition.Regulations;
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    /// <summary>
    /// One act cited as legal basis, with its units, journal reference and the matched text it came
    /// from.
    /// </summary>
    public interface ILegalBasisAct
    {
        bool IsInternal { get; set; }
        string OrginalString { get; set; }
        /// <summary>
        /// Read-only, so it is derived from other members rather than set directly.
        /// </summary>
        string OrginalText { get; }
        string Title { get; set; }
        string CalledTitle { get; set; }
		string ShortTitle { get; set; }
		string BeltetoShortTitle { get; set; }
        LegalActType Type { get; set; }
        List<ILegalBasisActUnit> Units { get; set; }
        LegalBasisJournalReference Journal { get; set; }
        /// <summary>
        /// Derogation marks an act cited as a derogation rather than as a plain basis.
        /// </summary>
        bool Derogation { get; set; }
        bool PrevLegalBasisAct { get; set; }
        string ParentXmlElementId { get; set; }
        /// <summary>
        /// Untyped slot for extra data that the caller attaches.
        /// </summary>
        object Object { get; set; }
        ISIPLegalActInfo BELTETOInfo { get; set; }
        /// <summary>
        /// Every BELTETO match found for the act, while BELTETOInfo holds the single one that was picked.
        /// </summary>
        List<ISIPLegalActInfo> FoundedBELTETOInfos { get; set; }
        string ValuePrefix { get; set; }
        string ValuePostfix { get; set; }

        LegalBasisInfo LegalBasisInfo { get; set; }


        /// <summary>
        /// Gets the units string.
        /// </summary>
        /// <returns></returns>
        string GetUnitsString();
        /// <summary>
        /// Gets the base string.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        string GetBaseString(string s);

        /// <summary>
        /// Replaces the units.
        /// </summary>
        /// <param name="units">The units.</param>
        void ReplaceUnits(List<ILegalBasisActUnit> units);

        string ToString();
    }
}
