using CommonShared.Enumerations;
using System;
using System.Collections.Generic;

namespace CommonShared.Models.BELTETORequestModels
{
    /// <summary>
    /// Fields common to a current regulation and to its references.
    /// </summary>
    public abstract class CurrentLegalRegulationBaseModel
    {
        public string PublishNumber { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public DateTime DocumentDate { get; set; }
        public LegalActType LegalActType { get; set; }
        public DateTime ValidFrom { get; set; }
    }

    public class CurrentLegalRegulationModel : CurrentLegalRegulationBaseModel
    {
        /// <summary>
        /// References starts empty.
        /// </summary>
        public List<CurrentLegalRegulationReferenceModel> References { get; set; } = new List<CurrentLegalRegulationReferenceModel>();

        public string AuxPublishNumber { get; set; }
    }

    public class CurrentLegalRegulationReferenceModel : CurrentLegalRegulationBaseModel
    {
        /// <summary>
        /// Właściwość używana tylko dla listy relacji ActRelations i odnosi się do relacji jak ten akt wpływa na inne akty
        /// </summary>
        public ReferenceRelationType Type { get; set; }
    }
}
