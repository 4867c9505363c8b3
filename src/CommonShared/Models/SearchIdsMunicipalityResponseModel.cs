/*
 * Municipality search result holding its id, name and type, plus the ids and names of its county
 * and voivodeship, all as strings.
 */
namespace CommonShared.Models
{
    public class SearchIdsMunicipalityResponseModel
    {
        public string MunicipalityId { get; set; }
        
        public string MunicipalityName { get; set; }
        
        public string CountyId { get; set; }
        
        public string CountyName { get; set; }
        
        public string VoivodeshipId { get; set; }
        
        public string VoivodeshipName { get; set; }

        public string MunicipalityType { get; set; }
    }
}
