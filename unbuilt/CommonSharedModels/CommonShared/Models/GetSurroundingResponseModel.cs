/*
 * Pairs a named area with a named surrounding area by key, with an id and a settable area type.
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
