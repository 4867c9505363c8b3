/*
 * Builds and wraps additional-document XML elements. CreateAdditionalDocument writes version 1
 * with file-name and custom-name children, the layout LegalActAdditionalDocumentsSection reads.
 * GetAdditionalDocument wraps an element without checking its version.
 */
using CommonShared.Extensions;
using System;
using System.Xml.Linq;

namespace DALDADOR.Common.LegalActs.LegalActSections.Attachments
{
	internal static class LegalActAdditionalDocumentsSectionManager
	{
		internal static ILegalActAdditionalDocumentsSection GetAdditionalDocument(XElement item)
		{
			return new LegalActAdditionalDocumentsSection(item);
		}

		internal static XElement CreateAdditionalDocument(string fileName, string customName)
		{
			XElement additionalDocument = new XElement("additional-document");
			additionalDocument.Add(new XAttribute("version", 1));

			XElement x = new XElement("file-name", fileName);
			additionalDocument.Add(x);

			// custom-name is written even when customName is null, as an empty element.
			XElement c = new XElement("custom-name", customName);
			additionalDocument.Add(c);

			return additionalDocument;
		}

		private static int GetVersion(XElement item)
		{
			string version = item.Attribute("version").Value();

			if (string.IsNullOrEmpty(version))
			{
				return 1;
			}
			return version.ToInt();
		}
	}
}
