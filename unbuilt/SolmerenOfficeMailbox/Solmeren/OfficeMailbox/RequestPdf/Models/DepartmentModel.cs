/*
 * Symbol and name of one department, listed by addresses and documents.
 */
namespace Solmeren.OfficeMailbox.RequestPdf.Models
{
    public class DepartmentModel
    {
        public string Symbol { get; set; }
        public string Name { get; set; }
    }
}
