/*
 * Finds the LegislatorInfoEx whose DocxFilePath matches a given path, searching the shared list
 * that GetLegislatorInfoExListController returns.
 */
using Legislator.Magic.Document.Model.XmlInfoFiles;
using System.Collections.Generic;
using System.Linq;

namespace Legislator.Magic.WordAddin.Controllers
{
    internal class GetLegislatorInfoExController : System.IDisposable
    {
        #region Public Methods

        public void Dispose()
        {
        }

        public LegislatorInfoEx Execute(string docxFilePath)
        {
            List<LegislatorInfoEx> legislatorInfoList = null;

            using (var getList = new GetLegislatorInfoExListController())
            {
                legislatorInfoList = getList.Execute();
            }

            // String == is an ordinal, case-sensitive comparison. The first match is returned, or
            // null when no entry has that path.
            return legislatorInfoList.Where(x => x.DocxFilePath == docxFilePath).FirstOrDefault();
        }

        #endregion
    }
}
