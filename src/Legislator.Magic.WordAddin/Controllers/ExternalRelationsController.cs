/*
 * Reads and writes the external-relations XML of the active Word document. It prefers the .zipx
 * package whose path is recorded in the document's Legislator info, and otherwise falls back to a
 * custom XML part stored in the document itself. Both methods first resolve the package path
 * through GetLegislatorInfoController. When that file exists, the package's EXTERNAL entry is used
 * and the document is not touched. Only when no package file exists, and the add-in recognises the
 * document as a Legislator document, is the custom XML part read or replaced; that part is matched
 * by the namespace of an ExternalRelations root element.
 */
using CommonShared;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Microsoft.Office.Interop.Word;
using System;
using System.Linq;
using System.Xml.Linq;
using CustomXMLPart = Microsoft.Office.Core.CustomXMLPart;
using Word = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin.Controllers
{
	public class ExternalRelationsController : IDisposable
	{
		public ExternalRelationsController()
		{
		}

		public ExternalRelations GetExternalRelations()
		{
			// Stays null when the document carries no Legislator info.
			var fileName = default(string);
			using (var getLegislatorInfoController = new GetLegislatorInfoController())
			{
				var legislatorInfo = getLegislatorInfoController.Execute(Globals.ThisAddIn.WordmlController.Document);
				if (legislatorInfo.IsNotNull())
				{
					fileName = legislatorInfo.ZipxFilePath;
				}
			}

			if (fileName.FileExists())
			{
				var externalRelations = new ExternalRelations();

				using (var zipxFileOpenController = new ZipxFileOpenController())
				{
					using (var zipxFile = zipxFileOpenController.Execute(fileName))
					{
						var xml = zipxFile.GetFile(ZipxFiles.EXTERNAL).ToXElement();

						if (externalRelations.IsNotNull())
						{
							externalRelations.LoadXml(xml);
							// Returning from inside both using blocks still disposes the package
							// and the controller that opened it.
							return externalRelations;
						}
					}
				}
			}


			Word.Document document = Globals.ThisAddIn.WordmlController.Document;

			if (Globals.ThisAddIn.IsLegislatorDocument(document))
			{
				var externalRelations = new ExternalRelations();
				// An empty ExternalRelations is built only to learn the namespace of its root
				// element, which identifies the matching custom XML part.
				var namespaceName = externalRelations.GetXml().Name.NamespaceName;

				var namespaceFilter = document.CustomXMLParts.SelectByNamespace(namespaceName);

				if (namespaceFilter.IsNotNull() && namespaceFilter.Count > 0)
				{
					// CustomXMLParts is a one-based COM collection, so index 1 is the first part
					// in this namespace; any further matching parts are ignored.
					var doctypeList = XElement.Parse(namespaceFilter[1].XML);
					externalRelations.LoadXml(doctypeList);
					return externalRelations;
				}
			}

			// Null means there was neither an existing package file nor a matching custom XML
			// part.
			return null;
		}

		public void SetExternalRelations(ExternalRelations externalRelations)
		{
			if (externalRelations.IsNotNull())
			{
				var fileName = default(string);
				using (var getLegislatorInfoController = new GetLegislatorInfoController())
				{
					var legislatorInfo = getLegislatorInfoController.Execute(Globals.ThisAddIn.WordmlController.Document);
					if (legislatorInfo.IsNotNull())
					{
						fileName = legislatorInfo.ZipxFilePath;
					}
				}

				if (fileName.FileExists())
				{
					using (var zipxFileOpenController = new ZipxFileOpenController())
					{
						using (var zipxFile = zipxFileOpenController.Execute(fileName))
						{
							// The serialized model is written into the package's EXTERNAL entry,
							// and the method returns before the custom XML part branch.
							zipxFile.AppendFile(ZipxFiles.EXTERNAL, externalRelations.GetXml().ToByteArray(), "");
							return;
						}
					}
				}


				Word.Document document = Globals.ThisAddIn.WordmlController.Document;

				if (Globals.ThisAddIn.IsLegislatorDocument(document))
				{
					var namespaceName = externalRelations.GetXml().Name.NamespaceName;
					var namespaceFilter = document.CustomXMLParts.SelectByNamespace(namespaceName).Cast<CustomXMLPart>().ToArray();

					// Every part in the namespace is deleted before one fresh part is added, so
					// GetExternalRelations finds the new copy at index 1. The parts are copied
					// into an array first, so deletion does not walk the live COM collection.
					for (int i = namespaceFilter.Length - 1; i >= 0; i--)
					{
						namespaceFilter[i].Delete();
					}

					// An XML declaration is prefixed to the serialized element before it is added
					// as a new part.
					document.CustomXMLParts.Add(@"<?xml version=""1.0"" encoding=""utf-8"" ?>" + externalRelations.GetXml().ToString());
				}
			}
		}

		public void Dispose()
		{
		}
	}
}
