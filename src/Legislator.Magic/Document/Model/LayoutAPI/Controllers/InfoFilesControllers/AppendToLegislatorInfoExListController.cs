/*
 * Records a docx-to-zipx pairing in the process-wide list from GetLegislatorInfoExListController.
 * If an entry with the same docx path exists, only its zipx path is updated; otherwise the new
 * info is added. The passed object is returned, not the stored entry.
 */
using Legislator.Magic.Document.Model.XmlInfoFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers
{
    internal class AppendToLegislatorInfoExListController : IDisposable
    {
        public void Dispose()
        {
        }

        public LegislatorInfoEx Execute(LegislatorInfoEx info)
        {
            List<LegislatorInfoEx> LegislatorInfoList;

            using (var controller = new GetLegislatorInfoExListController())
            {
                LegislatorInfoList = controller.Execute();
            }

            // Contains uses LegislatorInfoEx's Equals, and an entry already present is left
            // unchanged.
            if(!LegislatorInfoList.Contains(info))
            {
                LegislatorInfoEx foundItem = LegislatorInfoList.Where(x => x.DocxFilePath == info.DocxFilePath).FirstOrDefault();

                if(foundItem.IsNotNull())
                {
                    // The existing list entry is changed in place, since the list is shared by all
                    // callers.
                    foundItem.ZipxFilePath = info.ZipxFilePath;
                }
                else
                {
                    LegislatorInfoList.Add(info);
                }
            }

            return info;
        }
    }
}
