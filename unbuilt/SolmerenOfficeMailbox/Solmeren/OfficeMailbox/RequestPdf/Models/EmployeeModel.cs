/*
 * Employee name and function for a document, with flags to hide them or mark the document
 * unsigned; the constructor starts both strings empty rather than null.
 */
namespace Solmeren.OfficeMailbox.RequestPdf.Models
{
    public class EmployeeModel
    {
        public bool NotShowEmployeData { get; set; }
        public string Name { get; set; }
        public string Function { get; set; }
        public bool DocumentNotSigned { get; set; }

        public EmployeeModel()
        {
            Name = string.Empty;
            Function = string.Empty;
        }
    }
}
