/*
 * Id, name and description of a district kind an address names.
 */
namespace Solmeren.OfficeMailbox.RequestPdf.Model
{
	public class DistrictType
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }
	}
}
