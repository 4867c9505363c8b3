/*
 * Attachments of a legal act as a ReadOnlyCollection, with an IsEmpty flag.
 */
using System.Collections.ObjectModel;
using DALDADOR.Common.LegalActs.Model;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
	public interface ILegalActAttachmentsReadOnlySection
	{
		ReadOnlyCollection<LegalActSectionAttachment> Attachments { get; }
		bool IsEmpty { get; }
	}
}
