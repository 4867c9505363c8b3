using System;
using System.Xml.Linq;
using CommonShared.Enumerations;
using Solmeren.Zipx;

namespace VELVENEX.Tests
{
    /// <summary>Packages made for the tests.</summary>
    internal static class Zipx
    {
        /// <summary>A new zipx at path holding the act, its mark set to the act's number, date and title.</summary>
        public static string Create(string path, XElement act)
        {
            using (var zipx = ZipxFileController.Create(path))
            {
                zipx.Save(ZipxFiles.XML, act, true);
                var mark = zipx.GetMark();
                mark.FullTitle.Type = LegalActType.uchwala;
                mark.FullTitle.SetDefaultNumber("XII/98/2023");
                mark.FullTitle.Date = new DateTime(2023, 2, 28);
                mark.FullTitle.Title = "w sprawie określenia zasad udzielania dotacji celowych";
                zipx.SaveConfig(mark, true);
            }
            return path;
        }
    }
}
