/*
 * Voivodeship search result holding its id and name.
 */
namespace CommonShared.Models
{
    public class SearchIdsVoivodeshipResponseModel
    {
        public string VoivodeshipId { get; set; }
        
        public string VoivodeshipName { get; set; }
    }
}
