/*
 * Base for the attachment section wrappers: it keeps the XML element they read and rejects a null
 * element with a ValidationException.
 */
using Solmeren.Core.Data;
using System.Xml.Linq;

namespace DALDADOR.Common.LegalActs.LegalActSections.Attachments
{
	internal abstract class LegalActAttachmentSectionBase
	{
		public XElement Item { get; private set; }

		public LegalActAttachmentSectionBase(XElement item)
		{
			if(item == null)
			{
				throw new ValidationException("Parametr item jest null dla LegalActAttachmentSectionBase");
			}
			Item = item;
		}
	}
}
