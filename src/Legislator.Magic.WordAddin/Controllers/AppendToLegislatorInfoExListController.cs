/*
 * Adds a LegislatorInfoEx entry to the process-wide list that GetLegislatorInfoExListController
 * hands out, and returns that same list. Nothing is copied, so the entry becomes visible to every
 * later caller of that list.
 */
using Legislator.Magic.Document.Model.XmlInfoFiles;
using System.Collections.Generic;

namespace Legislator.Magic.WordAddin.Controllers
{
    internal class AppendToLegislatorInfoExListController : System.IDisposable
    {
        #region Public Methods

        public void Dispose()
        {
        }

        public List<LegislatorInfoEx> Execute(LegislatorInfoEx info)
        {
            List<LegislatorInfoEx> legislatorInfoList = null;

            using (var getList = new GetLegislatorInfoExListController())
            {
                legislatorInfoList = getList.Execute();
            }

            // List.Contains compares with the type's Equals, so whether a duplicate is detected
            // depends on how LegislatorInfoEx defines equality.
            if (!legislatorInfoList.Contains(info))
                legislatorInfoList.Add(info);

            return legislatorInfoList;
        }
        #endregion
    }
}
