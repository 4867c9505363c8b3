/*
 * Makes a zipx package carry a Word magic document, reporting each outcome in a
 * ConvertZipxToMagicResult instead of throwing. A missing file or an already Word-based package
 * returns early. Otherwise the package must hold the act XML, whose id names a subfolder of the
 * temp folder for the docx path. That path and the zipx path go into the shared legislatorInfo,
 * whose XML then feeds ControllerLegislator.AppendMagicDocument on the open package.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Domain.Services.Loggers;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx;
using VELVENEX.Export.Redaction;
using VELVENEX.Export.Redaction.WordMagicConverter;
using LegislatorWord.Common.Configuration;
using System;
using System.IO;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export.Redaction
{
   public class ConvertZipxToWordMagicService : IConvertZipxToWordMagicService
   {

      /// <summary>
      /// Shared by every call: ConvertZipxToWordDocument overwrites its DocxFilePath, TemplateId
      /// and ZipxFilePath each time, so calls on one instance must not overlap.
      /// </summary>
      public LegislatorInfoBase legislatorInfo { get; set; }
      public ConvertZipxToWordMagicService(LegislatorInfoBase legislatorInfo)
      {
         this.legislatorInfo = legislatorInfo;
      }
      public ConvertZipxToWordMagicService()
      {
         // Without a supplied info object, falls back to the redaction mock implementation.
         legislatorInfo = new LegislatorWordInfoRedactionMock();
      }
      public ConvertZipxToMagicResult ConvertZipxToWordDocument(string zipxFilePath,
         string tempFolder, IZipxConfiguration zipxConf)
      {
         ConvertZipxToMagicResult result = new ConvertZipxToMagicResult();
         // Stays the input zipx path on every return, because the magic document is appended
         // inside that same package.
         result.PathToConvertedFile = zipxFilePath;
         try
         {
            if (!zipxFilePath.FileExists())
            {
               result.Description = "Nie znaleziono pliku zipx w podanej ścieżce: " + zipxFilePath;
               return result;
            }
            using (IZipxFileController fZipk = ZipxFileController.Open(zipxFilePath))
            {
               if (fZipk.IsWordZipx())
               {
                  result.Description = "Dokument nie wymaga konwertowania";
                  result.IsWordZipx = true;
                  return result;
               }
               if (!fZipk.FileExists(ZipxFiles.XML))
                  throw new Exception("Ponieważ plik ZIPX nie posiada pliku akt.xml, nie można zaimportować go jako nowy dokument Legislator Magic! " +
                     "Podpisz lub zablokuj dokument i spróbuj ponownie.");

               string actId = ((ZipxXmlBase)fZipk.GetMark()).Id;
               // Yields <tempFolder>\<actId>\<FileGetName of the zipx>.docx; the backslash part is
               // concatenated as a string, not through Path.Combine.
               string pathForConvetedfile = Path.Combine(tempFolder, actId + $"\\{zipxFilePath.FileGetName()}" + ".docx");
               // Set before the append, so if the append throws the result reads IsNeedToConvert
               // true, IsWordZipx false and the exception message.
               result.IsNeedToConvert = true;

               using (ControllerLegislator controller = new ControllerLegislator())
               {
                  legislatorInfo.DocxFilePath = pathForConvetedfile;
                  legislatorInfo.TemplateId = string.Empty;
                  legislatorInfo.ZipxFilePath = zipxFilePath;
                  //tworzy plik majic documnet w zipx

                  controller.AppendMagicDocument(fZipk, zipxConf, legislatorInfo.GetXml());

               }
               result.IsWordZipx = true;
            }

         
         }
         catch (Exception ex)
         {
            result.Description = ex.Message;
         }
         return result;
      }
   }
}
