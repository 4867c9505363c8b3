/*
 * Search by voivodeship, county and municipality names and municipality type, with a flag for
 * exact search.
 */
namespace CommonShared.Models
{
    public class SearchIdsRequestModel
    {
        public string VoivodeshipName { get; set; }
        public string CountyName { get; set; }
        public string MunicipalityName { get; set; }
        public MunicipalityType MunicipalityType { get; set; }
        public bool ExactSearch { get; set; }
    }
}
