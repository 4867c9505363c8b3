/*
 * Exposes a file name and display name, and parses into an additional-documents model.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections.Attachments
{
    public interface ILegalActAdditionalDocumentsSection
	{
		string FileName { get; }
		string DisplayName { get; }

		Model.LegalActSectionAdditionalDocuments Parse();
	}
}
