/*
 * Reads the version 1 attachment layout, where the element text is the file name and an optional
 * is-main attribute marks the main file. With no custom name in this layout, DisplayName is the
 * file name, and a missing is-main parses as false.
 */
using System.Xml.Linq;
using DALDADOR.Common.LegalActs.Model;
using CommonShared.Extensions;
using System;

namespace DALDADOR.Common.LegalActs.LegalActSections.Attachments
{
	internal class LegalActAttachmentSectionVersion1: LegalActAttachmentSectionBase, ILegalActAttachmentSection
	{
		public string FileName
		{
			get
			{
				return this.Item.Value();
			}
		}

		public string DisplayName
		{
			get
			{
				return this.FileName;
			}
		}

		public LegalActAttachmentSectionVersion1(XElement item)
			: base(item)
		{
		}

		public LegalActSectionAttachment Parse()
		{
			var fileName = Item.Value;
			var isMain = Item.Attribute("is-main") != null ? Item.Attribute("is-main").Value.ToBool() : false;
			return new LegalActSectionAttachment(fileName, isMain);
		}
	}
}
