/*
 * Editable attachments section; Add also takes whether the file is the main one.
 */
namespace DALDADOR.Common.LegalActs.LegalActSections
{
	public interface ILegalActAttachmentsSection : ILegalActAttachmentsReadOnlySection, ILegalActSectionBase
	{
		void Add(string fileName, string customName, bool isMain);
	}
}
