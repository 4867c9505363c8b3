/*
 * A contract for reading, checking and writing legislator info on Word documents or on a file
 * path. It also tells templates apart, reacts to a save with its group attributes, and creates a
 * template from info. The zipx editor close operations come from IZipxEditorFileService.
 */
using VELVENEX.Editor.Plugins.Core.API;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree.Logic;
using System.Collections.Generic;
using System.Xml.Linq;

namespace LegislatorWord.Templates {
public interface ILegislatorInfoController : IZipxEditorFileService
{
   ILegislatorApiController ApiController { get; }

   LegislatorInfo GetLegislatorInfo(Microsoft.Office.Interop.Word.Document doc);





   /// <summary>
   /// The document overloads return an XElement. The file-path overload returns nothing.
   /// </summary>
   XElement SetLegislatorInfo(Microsoft.Office.Interop.Word.Document doc, LegislatorInfo info, bool saveImage);

   bool LegislatorInfoExists(Microsoft.Office.Interop.Word.Document doc);

   XElement SetLegislatorInfo(Microsoft.Office.Interop.Word.Document doc, LegislatorInfo info);


   void SetLegislatorInfo(string filePath, LegislatorInfo info);


   bool IsTemplate(Microsoft.Office.Interop.Word.Document doc);


   void OnDocumentSaved(
      LegislatorInfo info,
      List<IDocGroupAttribute> attributes,
      bool autoSave,
      bool addToMruList);


   Microsoft.Office.Interop.Word.Document CreateTemplate2(LegislatorInfo info);
}
}
