/*
 * Municipality entry with its type and its parent county and voivodeship. AreaType is read-only
 * and always returns "Municipality", unlike the settable AreaType of the surrounding models.
 */
using System;

namespace CommonShared.Models
{
    public class GetMunicipalityResponseModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string AreaType => "Municipality";

        public string CountyName { get; set; }
        public string CountyId { get; set; }
        public string VoivodeshipName { get; set; }
        public string VoivodeshipId { get; set; }
    }
}
