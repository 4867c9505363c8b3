/*
 * Describes one legal act in the legal-basis check tree, with its title, date, type, internal or
 * external details and its units.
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
        /// Status defaults to Valid, so an act counts as valid unless a status is set. Units is
        /// left null.
        /// </summary>
        public LegalBasisActFullCheckModel()
            : base()
        {
            Status = BELTETOLegalActStatus.Valid;
        }
    }
}
