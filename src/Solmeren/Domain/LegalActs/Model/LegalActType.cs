/*
 * Immutable wrapper around one value of the shared enum; the LegalActTypeEnum alias keeps that
 * enum distinct from this class of the same name. Id comes from the enum's ToInt conversion, and
 * the two names come from its GetCategory and GetDescription extensions, computed on every read.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using LegalActTypeEnum = CommonShared.Enumerations.LegalActType;

namespace Solmeren.Domain.LegalActs.Model
{
    public class LegalActType : ILegalActType
    {
        private readonly LegalActTypeEnum _type;

        #region ILegalActType

        public int Id
        {
            get { return _type.ToInt(); }
        }

        public LegalActTypeEnum Enum
        {
            get { return _type; }
        }

        public string NameInGenetive
        {
            get { return this.Enum.GetCategory(); }
        }

        public string NameInNominative
        {
            get { return this.Enum.GetDescription(); }
        }

        #endregion ILegalActType

        #region Konstruktory

        public LegalActType(LegalActTypeEnum type)
        {
            _type = type;
        }

        #endregion Konstruktory
    }
}
