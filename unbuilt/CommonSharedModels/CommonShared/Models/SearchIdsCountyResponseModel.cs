/*
 * Search result for a county: its id and name, plus those of its voivodeship.
 */
namespace CommonShared.Models
{
    public class SearchIdsCountyResponseModel
    {
        public string CountyId { get; set; }
        public string CountyName { get; set; }
        public string VoivodeshipId { get; set; }
        public string VoivodeshipName { get; set; }
    }
}
