/*
 * Holds the result of parsing a zipx path record. Success stays false unless the root element
 * matched.
 */
namespace Legislator.Magic.WordAddin.Helpers.Models
{
	public class CustomPartsOfficePathsInfoModel
	{
		public bool Success {get; set; }

		public string ZipxFilePath { get; set; }

		public string AttachmentFilePath { get; set; }
	}
}
