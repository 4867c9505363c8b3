/*
 * String helpers that turn embedded resource names and file paths into bare file names and into
 * paths under the user's roaming Microsoft templates folder.
 */
using System;
using System.IO;
using System.Linq;

namespace Legislator.Magic.Templates
{
    public static class DeployWordTemplateExtensions
    {
        public static string GetFileNameFromFileLocationOnDisc(this string fileLocation)
        {
            // Takes the text after the last backslash, so C:\T\thumbnail.png gives thumbnail.png.
            return fileLocation.Split('\\').Last();
        }

        public static string GetSaveFilePath(this string fileName)
        {
            var saveTemplatesDir = GetSaveTemplatesFileDir();
            var filePath = Path.Combine(saveTemplatesDir, GetFileNameFromFileLocation(fileName));         
            
            return filePath;
        }

        public static string GetSaveTemplatesFileDir()
        {
            // Prefers the Szablony folder when it exists; otherwise it returns the Templates path
            // without creating it.
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var pathToSaveFileLocal = Path.Combine(appData, "Microsoft", "Szablony");

            if (!Directory.Exists(pathToSaveFileLocal))
            { 
                pathToSaveFileLocal = Path.Combine(appData, "Microsoft", "Templates");
            }

            return pathToSaveFileLocal;
        }

        static string GetFileNameFromFileLocation(this string fileLocation)
        {
            // Keeps the last two dot-separated parts, so A.B.Bill_Draft.preview.png gives
            // preview.png. A name with no dot throws IndexOutOfRangeException.
            var splitLocation = fileLocation.Split('.');
            var fileName = string.Join(".", splitLocation[splitLocation.Length - 2], splitLocation.Last());
            return fileName;
        }
    }
}
