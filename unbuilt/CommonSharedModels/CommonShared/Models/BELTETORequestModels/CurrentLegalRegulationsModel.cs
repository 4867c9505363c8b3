/*
 * Describes current legal regulations. An abstract base holds publish number, id, title, document
 * date, type and start of validity. A regulation adds an auxiliary publish number and its
 * references, each reference is typed by relation, and a container holds the items with a client
 * date.
 */
using System;
using System.Collections.Generic;
using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETORequestModels
{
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
        public string AuxPublishNumber { get; set; }

        /// <summary>
        /// Starts as an empty list, so references can be added without a null check.
        /// </summary>
        public List<CurrentLegalRegulationReferenceModel> References { get; set; } =
            new List<CurrentLegalRegulationReferenceModel>();
    }

    public class CurrentLegalRegulationReferenceModel : CurrentLegalRegulationBaseModel
    {
        public ReferenceRelationType Type { get; set; }
    }

    public class CurrentLegalRegulationsModel
    {
        /// <summary>
        /// Items starts empty as well, so the container is never null after construction.
        /// </summary>
        public List<CurrentLegalRegulationModel> Items { get; set; } = new List<CurrentLegalRegulationModel>();
        public DateTime ClientDate { get; set; }
    }
}
