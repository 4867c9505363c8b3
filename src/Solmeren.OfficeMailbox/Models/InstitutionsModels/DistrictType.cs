/*
 * Plain data holder for a district type's id, name and description.
 */
namespace Solmeren.OfficeMailbox.Models.InstitutionsModels
{
    public class DistrictType
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
