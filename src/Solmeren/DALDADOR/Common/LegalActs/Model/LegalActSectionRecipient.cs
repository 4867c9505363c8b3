/*
 * Carries a recipient's name, email, position, tree element and institution, and is marked
 * Serializable. Two recipients are equal when their Email values match, whatever the other fields
 * hold, and GetHashCode uses Email too, so hash-based collections keep one recipient per email
 * address.
 */
using System;
using DALDADOR.Common.Model;

namespace DALDADOR.Common.LegalActs.Model
{
    [Serializable]
    public class LegalActSectionRecipient : IRecipient
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public int TreeElementId { get; set; }

        public int InstitutionId { get; set; }

        public bool IsExternal { get; set; }

        public string Email { get; set; }

        public string Position { get; set; }

        public LegalActSectionRecipient(string firstName, string lastName, string email, string position, int treeElementId, int institutionId, bool isExternal)
        {
            Email = email;
            FirstName = firstName;
            LastName = lastName;
            Position = position;
            IsExternal = isExternal;
            TreeElementId = treeElementId;
            InstitutionId = institutionId;
        }

        public override bool Equals(object obj)
        {
            // Two recipients with a null Email compare equal, because string == treats two nulls
            // as equal; other types fall back to reference equality.
            if(obj is LegalActSectionRecipient)
                return ((LegalActSectionRecipient)obj).Email == this.Email;
            return base.Equals(obj);
        }

        /// <summary>
        /// Hash code is derived from Email, so equal recipients hash alike in hash-based
        /// collections.
        /// </summary>
        public override int GetHashCode()
        {
            // A null Email hashes to 0, matching the Equals rule that two null emails are equal.
            return Email == null ? 0 : Email.GetHashCode();
        }

    }
}
