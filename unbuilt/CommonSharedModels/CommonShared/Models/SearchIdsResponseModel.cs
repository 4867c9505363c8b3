/*
 * Single search result with its own id, name and type. Further string fields cover the
 * municipality, its type and parent municipality, and the county, with its type, and voivodeship
 * above it, each by id and name.
 */
using System;

namespace CommonShared.Models
{
    public class SearchIdsResponseModel
    {
        public string Id { get; set; }          
        public string Name { get; set; }
        public string Type { get; set; }
        
        // Municipality info
        public string MunicipalityId { get; set; }
        public string MunicipalityName { get; set; }
        public string CountyId { get; set; }
        public string CountyName { get; set; }
        public string CountyType { get; set; }
        public string VoivodeshipId { get; set; }
        public string VoivodeshipName { get; set; }
        public string MunicipalityType { get; set; }
        public string ParentMunicipalityName { get; set; }
        public string ParentMunicipalityId { get; set; }
    }   
}
