/*
 * Plain serializable record of one access grant to a legal act: institution, legal act, role, tree
 * element, validity range, display name and a modifier id. The parameterless constructor lets a
 * parser fill the properties one by one. The full constructor takes institutionId before
 * legalActId, so check the argument order when calling it.
 */
using System;

using DALDADOR.Common.Model;

namespace DALDADOR.Common.LegalActs.Model
{
    [Serializable]
    public class LegalActSectionLegalActAccess : ILegalActAccess
    {
        #region Public Properties

        public int LegalActId { get; set; }

        public int InstitutionId { get; set; }

        public int RoleId { get; set; }

        public int TreeElementId { get; set; }

        public string DisplayName { get; set; }

        public DateTime ValidFrom { get; set; }

        public DateTime ValidTo { get; set; }

        public int ModifierId { get; set; }

        #endregion Public Properties

        #region Constructors

        public LegalActSectionLegalActAccess()
        { }

        public LegalActSectionLegalActAccess(int institutionId, int legalActId, int roleId, int treeElementId,
DateTime validFrom, DateTime validTo, string displayName, int modifierId)
        {
            LegalActId = legalActId;
            InstitutionId = institutionId;
            RoleId = roleId;
            TreeElementId = treeElementId;
            ValidFrom = validFrom;
            ValidTo = validTo;
            DisplayName = displayName;
            ModifierId = modifierId;
        }

        #endregion Constructors

        /// <summary>
        /// Delegates to the object default, so the hash follows instance identity, not property
        /// values.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
