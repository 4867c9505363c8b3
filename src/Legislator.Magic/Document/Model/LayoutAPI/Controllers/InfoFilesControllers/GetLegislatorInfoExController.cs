/*
 * Finds the entry in the shared in-memory list whose DocxFilePath equals the given path, or
 * returns null. The == comparison is ordinal and case-sensitive, so paths that differ only in
 * letter case do not match.
 */
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.Document.Model.XmlInfoFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers
{
    internal class GetLegislatorInfoExController : IDisposable
    {
        public void Dispose()
        {
        }

        public LegislatorInfoEx Execute(string docxFilePath)
        {
            List<LegislatorInfoEx> LegislatorInfoList;

            using (var controller = new GetLegislatorInfoExListController())
            {
                LegislatorInfoList = controller.Execute();
            }

            return LegislatorInfoList.Where(x => x.DocxFilePath == docxFilePath).FirstOrDefault();
        }
    }
}
