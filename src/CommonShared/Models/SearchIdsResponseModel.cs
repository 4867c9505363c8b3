/*
 * Flat search result for any territorial level. It holds a generic id, name and type, the ids and
 * names of the municipality, county and voivodeship, the county and municipality types, and a
 * parent municipality's name and id, all as strings.
 */
namespace CommonShared.Models
{
    public class SearchIdsResponseModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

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
