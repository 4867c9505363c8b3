/*
 * Reads the version 2 attachment layout written by
 * LegalActAttachmentSectionManager.CreateAttachment: file-name, custom-name and is-main child
 * elements. DisplayName prefers the custom name and falls back to the file name when it is empty.
 * Parse hands all three values to LegalActSectionAttachment, converting is-main with ToBool.
 */
using DALDADOR.Common.LegalActs.Model;
using System;
using CommonShared.Extensions;
using System.Xml.Linq;

namespace DALDADOR.Common.LegalActs.LegalActSections.Attachments
{
	internal class LegalActAttachmentSectionVersion2 : LegalActAttachmentSectionBase, ILegalActAttachmentSection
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

		public LegalActAttachmentSectionVersion2(XElement item)
			: base(item)
		{
		}

		public LegalActSectionAttachment Parse()
		{
			var fileName = Item.Element("file-name").Value();
			var customName = Item.Element("custom-name").Value();
			var isMain = Item.Element("is-main").Value().ToBool();
			return new LegalActSectionAttachment(fileName, customName, isMain);
		}
	}
}
