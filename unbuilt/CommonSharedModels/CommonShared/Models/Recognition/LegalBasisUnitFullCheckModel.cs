/*
 * Describes one unit of a legal act in the check tree. It can nest child units, carry packages and
 * a validity start, and store an index and a length.
 */
using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;
using CommonShared.Models.Spartakus;
using System;
using System.Collections.Generic;

namespace CommonShared.Models.Recognition
{
    public class LegalBasisUnitFullCheckModel : LegalBasisFullCheckTreeItemModel
    {
        public bool IsGroupUnit { get; set; }
        public LegalActUnitBeltetoModel BeltetoUnitModel { get; set; }
        public string FullUnitMark { get; set; }
        public string UnitValue { get; set; }
        public XmlPackageModel Package { get; set; }
        public XmlPackageModel DecisionPackage { get; set; }
        public List<LegalBasisUnitFullCheckModel> Units { get; set; }
        public LegalActUnitStatus Status { get; set; }
        public DateTime? ValidFrom { get; set; }
        public int StartIndex { get; set; }
        public int Length { get; set; }

        /// <summary>
        /// Status defaults to Valid. Units is not created here, so a leaf unit keeps it null.
        /// </summary>
        public LegalBasisUnitFullCheckModel()
        {
            Status = LegalActUnitStatus.Valid;
        }
    }
}
