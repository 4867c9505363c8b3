/*
 * Describes one legal act in a legal basis check tree, with internal or external details and its
 * units.
 */
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;

namespace CommonShared.Models.Recognition
{
    public class LegalBasisActFullCheckModel : LegalBasisFullCheckTreeItemModel
    {
        public bool IsInternal { get; set; }
        public string Title { get; set; }
        public string ShortTitle { get; set; }
        public DateTime? Date { get; set; }
        public LegalActType Type { get; set; }
        public LegalBasisActInternalModel InternalActInfo { get; set; }
        public LegalBasisActExternalModel ExternalActInfo { get; set; }
        public List<LegalBasisUnitFullCheckModel> Units { get; set; }
        public string UnitsString { get; set; }
        public BELTETOLegalActStatus Status { get; set; }

        /// <summary>
        /// Status defaults to Valid. Units, both info objects and the strings stay null until set.
        /// </summary>
        public LegalBasisActFullCheckModel()
        {
            Status = BELTETOLegalActStatus.Valid;
        }
    }
}
