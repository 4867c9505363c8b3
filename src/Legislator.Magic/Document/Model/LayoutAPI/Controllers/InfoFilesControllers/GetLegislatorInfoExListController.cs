/*
 * Hands out one list of LegislatorInfoEx that is created on first use. Every caller gets the same
 * instance, so additions and edits stay for the life of the process.
 */
using Legislator.Magic.Document.Model.XmlInfoFiles;
using System;
using System.Collections.Generic;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers
{
    internal class GetLegislatorInfoExListController : IDisposable
    {
        /// <summary>
        /// The field is static, so all instances share it; nothing here guards concurrent access.
        /// </summary>
        static List<LegislatorInfoEx> LegislatorInfoList;

        public void Dispose()
        {
        }

        public List<LegislatorInfoEx> Execute()
        {
            if (LegislatorInfoList.IsNull())
            {
                LegislatorInfoList = new List<LegislatorInfoEx>();
            }

            return LegislatorInfoList;
        }
    }
}
