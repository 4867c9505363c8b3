/*
 * Describes a relation between legal acts: its type, which side this entry is on, the related
 * act's id, institution and name, and an optional date. Name picks the master or slave label of
 * the relation type according to Superiority. ToString appends the act name and, if present, the
 * date. Equality and hashing use only Type, LegalActId and LegalActInstitutionId, so Superiority,
 * names and dates do not tell two relations apart.
 */
using System;
using System.Text;

using CommonShared.Enumerations;
using CommonShared.Extensions;

using Solmeren.Common.Extensions;

namespace DALDADOR.Common.LegalActs.Model
{
    public class LegalActSectionRelation
    {
        #region Public Properties

        public int LegalActId
        {
            get;
            private set;
        }

        public int? LegalActInstitutionId
        {
            get;
            private set;
        }

        public string LegalActName
        {
            get;
            private set;
        }

        public LegalActRelationType Type
        {
            get;
            private set;
        }

        public DateTime? ValidFrom
        {
            get;
            private set;
        }

        public SuperiorityType Superiority
        {
            get;
            private set;
        }

        /// <summary>
        /// Any Superiority other than Master or Slave gives an empty name.
        /// </summary>
        public string Name
        {
            get
            {
                switch (Superiority)
                {
                    case SuperiorityType.Master:
                        return Type.GetMasterName();

                    case SuperiorityType.Slave:
                        return Type.GetSlaveName();

                    default:
                        return string.Empty;
                }
            }
        }

        #endregion Public Properties

        #region Constructors

        public LegalActSectionRelation(LegalActRelationType type, SuperiorityType superiority, int legalActId,
int? institutionId, string legalActName, DateTime? validFrom)
        {
            Superiority = superiority;
            LegalActName = legalActName;
            Type = type;
            LegalActInstitutionId = institutionId;
            LegalActId = legalActId;
            ValidFrom = validFrom;
        }

        #endregion Constructors

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(Name);
            sb.Append(" ");
            sb.Append(LegalActName);
            // With a date the text reads "<Name> <LegalActName> (wchodzi w życie: <date>)";
            // without one the parenthesis is left out.
            if (ValidFrom.HasValue)
            {
                sb.Append(" (wchodzi w życie: ");
                sb.Append(ValidFrom.Value.ToShortDateStringPL());
                sb.Append(")");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Checks that a master and a slave entry describe the same link seen from both ends. They
        /// must have the same type and institution, and the slave's LegalActId must equal the
        /// separately passed masterId. A null on either side gives false.
        /// </summary>
        public static bool Equals(int masterId, LegalActSectionRelation master, LegalActSectionRelation slave)
        {
            if (master != null && slave != null)
            {
                return
                    master.Type == slave.Type &&
                    slave.LegalActId == masterId &&
                    master.LegalActInstitutionId == slave.LegalActInstitutionId;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj is LegalActSectionRelation)
            {
                LegalActSectionRelation other = (LegalActSectionRelation)obj;
                return
                    other.Type == this.Type &&
                    other.LegalActId == this.LegalActId &&
                    other.LegalActInstitutionId == this.LegalActInstitutionId;
            }
            else
                return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Arithmetic wraps on overflow, and a null LegalActInstitutionId hashes as 0.
            unchecked
            {
                int hash = Type.GetHashCode();
                hash = (hash * 397) ^ LegalActId;
                hash = (hash * 397) ^ LegalActInstitutionId.GetHashCode();
                return hash;
            }
        }
    }
}
