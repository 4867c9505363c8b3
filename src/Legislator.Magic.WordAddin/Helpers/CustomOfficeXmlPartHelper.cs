/*
 * Stores a zipx file path and an attachment file path as a small XML record among an Excel
 * workbook's custom XML parts, and finds or removes that record. GetXmlWithPathsInfo builds the
 * record. GetResultModel parses it back. GetZipxInfo uses GetResultModel to pick the matching
 * part, and RemoveZipxInfo deletes what GetZipxInfo finds.
 */
using System;
using System.Xml.Linq;
using Legislator.Magic.WordAddin.Helpers.Models;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;


namespace Legislator.Magic.WordAddin.Helpers
{
	public class CustomOfficeXmlPartHelper
	{
		public string GetXmlWithPathsInfo(string zipxFilePath, string attachmentFilePath)
		{
			var resultXmlElement = new XElement
			(
				"zipx-info",
				new XAttribute("path", zipxFilePath),
				new XElement("attachment-info", new XAttribute("path", attachmentFilePath))
			);

			return resultXmlElement.ToString();
		}

		public CustomPartsOfficePathsInfoModel GetResultModel(string xml)
		{
			var result = new CustomPartsOfficePathsInfoModel();

			var xmlElement = XElement.Parse(xml);

			if (xmlElement.Name.LocalName == "zipx-info")
			{
				result.Success = true;
				// Paths are read by position: the root's first attribute and its first child's
				// first attribute, which matches the layout GetXmlWithPathsInfo builds.
				result.ZipxFilePath = xmlElement.FirstAttribute.Value;
				result.AttachmentFilePath = xmlElement.FirstElement().FirstAttribute.Value;
			}

			return result;
		}

		public CustomXMLPart GetZipxInfo(Workbook wb)
		{
			CustomXMLPart result = null;
			
			if (wb.IsNotNullOrMissing())
			{
				foreach (CustomXMLPart part in wb.CustomXMLParts)
				{
					if (part.BuiltIn == false && GetResultModel(part.XML).Success)
					{
						// There is no break, so when several parts match, the last one wins.
						result = part;
					}
				}
			}

			return result;
		}

		public void RemoveZipxInfo(Workbook wb)
		{
			if (wb.IsNotNullOrMissing())
			{
				var zipxInfoXmlPart = GetZipxInfo(wb);

				if (zipxInfoXmlPart.IsNotNull())
				{
					zipxInfoXmlPart.Delete();
				}
			}
		}
	}
}
