/*
 * Fills the recent-files placeholders of a ribbon XML string with button markup, one button per
 * recently used zipx file that still exists on disk. Execute builds the markup twice, once per
 * placeholder, and replaces every occurrence of each. The id field is shared across both passes,
 * so button ids keep counting: with three files the first set is FileButton0 to FileButton2 and
 * the second FileButton3 to FileButton5.
 */
using Legislator.Magic.Document.Model.Recent;
using System;
using System.Linq;
using Solmeren.Common.Extensions;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.ZipxControllers
{
    public class CreateRecentZipxFileListRibbonXmlController : IDisposable
    {
        private int id = 0;
        public void Dispose()
        {

        }

        public string Execute(string ribbonXml, RecentZipxFileList recentList)
        {
            string toReplace = "<!--RECENT-->";
            string recentButtons = GetRecentZipxFilesButtons(recentList, 1);
            if (recentButtons.IsNotNullOrEmpty())
            {
                ribbonXml = ribbonXml.Replace(toReplace, recentButtons);
            }

            toReplace = "<!--RECENT2-->";
            recentButtons = GetRecentZipxFilesButtons(recentList, 2);
            if (recentButtons.IsNotNullOrEmpty())
            {
                ribbonXml = ribbonXml.Replace(toReplace, recentButtons);
            }

            return ribbonXml;
        }

        private string GetRecentZipxFilesButtons(RecentZipxFileList recentList, int rundomNumber)
        {
            string recentButtons = string.Empty;
            // Entries are ordered newest first, with at most 30 kept. When none exist, a single
            // label is emitted instead, its id built from the number passed in (RandomLabel1 or
            // RandomLabel2).
            var list = recentList.Where(x => x.ZipxFilePath.FileExists()).OrderByDescending(x => x.Date).Take(30);

            if (list.Count() > 0)
            {
                foreach (RecentZipxFile item in list)
                {
                    // Label and tag text are escaped so quotes, ampersands and angle brackets
                    // can't break the XML attributes.
                    recentButtons += "<button id=\"FileButton{0}\" label=\"{1}\" imageMso=\"FileOpen\" isDefinitive=\"true\" onAction =\"OnActionRecent\" tag=\"{2}\" style=\"borderless\"/>".FormatString(id, System.Security.SecurityElement.Escape(GetZipxFilePathWithDate(item)), System.Security.SecurityElement.Escape(item.ZipxFilePath.IsNotNullOrEmpty() ? item.ZipxFilePath : ""));
                    id++;
                }
            }
            else
            {
                recentButtons += "<labelControl id=\"RandomLabel{0}\" label=\"Nie otwierano jeszcze żadnych dokumentów\"/>".FormatString(rundomNumber);
            }

            return recentButtons;
        }

        private static string GetZipxFilePathWithDate(RecentZipxFile item)
        {
            if (item.ZipxFilePath.IsNotNullOrEmpty())
            {
                // Backslashes in the path become " » " separators, followed by the date text and a
                // signed marker for signed files.
                return item.ZipxFilePath.Replace("\\", " » ") + "  " + item.Date.GetDateName("Ostatnio edytowany: ") + (item.IsSigned ? "  [PODPISANY]" : "");
            }
            return "";
        }
    }
}
