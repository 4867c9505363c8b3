/*
 * Id, name and description of the district type an address belongs to.
 */
namespace Solmeren.OfficeMailbox.RequestPdf.Models
{
    public class DistrictType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
