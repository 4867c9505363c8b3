/*
 * Plain pair of a department's symbol and name.
 */
namespace Solmeren.OfficeMailbox.Models.InstitutionsModels
{
    public class DepartmentModel
    {
        public string Symbol { get; set; }
        public string Name { get; set; }
    }
}
