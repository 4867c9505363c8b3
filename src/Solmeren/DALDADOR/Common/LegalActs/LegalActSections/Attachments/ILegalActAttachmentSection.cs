/*
 * Exposes file and display names and parses into an attachment model.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections.Attachments
{
    public interface ILegalActAttachmentSection
	{
		string FileName { get; }
		string DisplayName { get; }

		Model.LegalActSectionAttachment Parse();
	}
}
