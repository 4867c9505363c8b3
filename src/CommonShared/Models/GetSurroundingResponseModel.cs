/*
 * Pairs an area with a surrounding area by key and name, with an integer id and an area type.
 */
namespace CommonShared.Models
{
    public class GetSurroundingResponseModel
    {
        public int Id { get; set; }
        public string MainKey { get; set; }
        public string Name { get; set; }
        public string SurroundingName { get; set; }
        public string SurroundingKey { get; set; }
        public string AreaType { get; set; }
    }
}
