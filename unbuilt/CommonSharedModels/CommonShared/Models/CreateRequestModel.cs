/*
 * Request carrying a numeric id, the ids and names of a territory item and its surrounding item,
 * and an area type as a string.
 */
namespace CommonShared.Models
{
    public class CreateRequestModel
    {
        public int Id { get; set; }

        public string TerritoryItemId { get; set; }
        public string TerritorySurroundingItemId { get; set; }

        public string Name { get; set; }
        public string SurroundingName { get; set; }

        public string AreaType { get; set; }
    }
}
