/*
 * County search result holding its id and name plus its voivodeship's id and name.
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
