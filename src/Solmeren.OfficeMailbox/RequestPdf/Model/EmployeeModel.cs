/*
 * The signing employee's name and function, which default to empty strings.
 */
namespace Solmeren.OfficeMailbox.RequestPdf.Model
{
	public class EmployeeModel
	{
		public string Name { get; set; } = string.Empty;

		public string Function { get; set; } = string.Empty;

		public bool NotShowEmployeData { get; set; }

		public bool DocumentNotSigned { get; set; }
	}
}
