/*
 * Chooses and builds attachment XML by format version. GetAttachment reads the version attribute,
 * treating a missing or empty one as 1, and returns the matching wrapper. For any other number it
 * returns null, so callers must handle null. CreateAttachment always writes version 2.
 */
using System;
using CommonShared.Extensions;
using System.Xml.Linq;

namespace DALDADOR.Common.LegalActs.LegalActSections.Attachments
{
	internal static class LegalActAttachmentSectionManager
	{
		internal static ILegalActAttachmentSection GetAttachment(XElement item)
		{
			switch (GetVersion(item))
			{
				case 1:
					return new LegalActAttachmentSectionVersion1(item);
				case 2:
					return new LegalActAttachmentSectionVersion2(item);
				default:
					return null;
			}
		}

		internal static XElement CreateAttachment(string fileName, string customName, bool isMain)
		{
			XElement attachment = new XElement("attachment");
			attachment.Add(new XAttribute("version", 2));

			XElement x = new XElement("file-name", fileName);
			attachment.Add(x);

			XElement c = new XElement("custom-name", customName);
			attachment.Add(c);

			// LINQ to XML writes the bool as "true" or "false", which Version2.Parse converts back
			// with ToBool.
			var element = new XElement("is-main", isMain);
			attachment.Add(element);

			return attachment;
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
