/*
 * Search result for a voivodeship: its id and name.
 */
using CommonShared.Models.TerytModels.Responses;

namespace CommonShared.Models
{
    public class SearchIdsVoivodeshipResponseModel
    {
        public string VoivodeshipId { get; set; }
        public string VoivodeshipName { get; set; }
    }
}
