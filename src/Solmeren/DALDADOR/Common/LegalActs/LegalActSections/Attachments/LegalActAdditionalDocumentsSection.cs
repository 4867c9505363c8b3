/*
 * Reads one additional-document XML element, with its file-name and custom-name children, into
 * display names and a model object. DisplayName falls back to the file name when the custom name
 * is empty. Parse passes both raw values on unchanged.
 */
using DALDADOR.Common.LegalActs.Model;
using System;
using CommonShared.Extensions;
using System.Xml.Linq;

namespace DALDADOR.Common.LegalActs.LegalActSections.Attachments
{
	internal class LegalActAdditionalDocumentsSection : LegalActAttachmentSectionBase, ILegalActAdditionalDocumentsSection
	{
		public string FileName
		{
			get
			{
				return this.Item.Element("file-name").Value();
			}
		}

		public string DisplayName
		{
			get
			{
				var customName = Item.Element("custom-name").Value();
				if (string.IsNullOrEmpty(customName)) return FileName;
				return customName;
			}
		}

		public LegalActAdditionalDocumentsSection(XElement item)
			: base(item)
		{
		}

		public LegalActSectionAdditionalDocuments Parse()
		{
			var fileName = Item.Element("file-name").Value();
			var customName = Item.Element("custom-name").Value();
			return new LegalActSectionAdditionalDocuments(fileName, customName);
		}
	}
}
