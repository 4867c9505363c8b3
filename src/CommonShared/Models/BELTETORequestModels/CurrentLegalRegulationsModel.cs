/*
 * Groups current regulation items with the client's date. Items starts as an empty list.
 */
using System;
using System.Collections.Generic;

namespace CommonShared.Models.BELTETORequestModels
{
    public class CurrentLegalRegulationsModel
    {
        public DateTime ClientDate { get; set; }
        public List<CurrentLegalRegulationModel> Items { get; set; } = new List<CurrentLegalRegulationModel>();
    }
}
