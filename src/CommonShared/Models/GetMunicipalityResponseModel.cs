/*
 * Municipality with its type and its county and voivodeship names and ids. AreaType always returns
 * "Municipality".
 */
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
