/*
 * County entry with its code and parent voivodeship. AreaType is the fixed string "County" and
 * cannot be set.
 */
namespace CommonShared.Models
{
    public class GetCountyResponseModel
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public string CountyCode { get; set; }
        public string VoivodeshipName { get; set; }
        public string VoivodeshipId { get; set; }
        public string AreaType => "County";
    }
}
