/*
 * Search result for a municipality with its type and the ids and names of the county and
 * voivodeship above it.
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
