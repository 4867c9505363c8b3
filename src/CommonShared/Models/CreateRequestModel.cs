/*
 * Request pairing a territory item with a surrounding territory item by ids and names, plus an
 * area type.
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
