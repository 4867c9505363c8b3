/*
 * Returns the ApplicationPath attribute of the root element in the configuration file chosen by
 * LegislatorDataConfController. It throws an Exception with a Polish message when the file is
 * missing or the value is null or empty, so callers get either a non-empty path or an exception.
 */
using Legislator.Extensions;
using System;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers
{
    public class GetLegislatorDirectoryController : IDisposable
    {
        public void Dispose()
        {
        }

        public string Execute()
        {
            string confPath = GetCurrentConfigFilePath();

            if (!confPath.FileExists())
            {
                throw new Exception("Nie znaleziono ścieżki do aplikacji VELVENEX XML Legislator! Nie można podpisać dokumentu!");
            }

            // The attribute is read from the root element itself, not from a descendant.
            string executablePath = XElement.Load(confPath).Attribute("ApplicationPath").Value();

            if (executablePath.IsNullOrEmpty())
            {
                throw new Exception("Nie znaleziono ścieżki do aplikacji VELVENEX XML Legislator w pliku konfiguracyjnym!Nie można podpisać dokumentu!");
            }

            return executablePath;
        }

        private string GetCurrentConfigFilePath()
        {
            using (LegislatorDataConfController configController = new LegislatorDataConfController())
            {
                return configController.GetCurrentConfigFilePath();
            }
        }
    }
}
