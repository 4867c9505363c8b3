/*
 * Names and titles a binary attachment and gives the path of its PDF file.
 */
namespace Solmeren.Common.Interfeces.LegalActs
{
	public interface ILegalActPdfFragmentInfo
	{
		string BinaryAttachmentName { get; }

		string BinaryAttachmentTitle { get; }

		string PdfFilePath { get; }
	}
}
