/*
 * A department's symbol and name, listed under an address model.
 */
namespace Solmeren.OfficeMailbox.RequestPdf.Model
{
	public class DepartmentModel
	{
		public string Symbol { get; set; }

		public string Name { get; set; }
	}
}
