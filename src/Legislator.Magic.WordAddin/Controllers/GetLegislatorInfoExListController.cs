/*
 * Hands out a single static list that is created lazily on the first Execute. Every instance
 * returns the same list object, so additions made through one controller are seen by all the
 * others.
 */
using CommonShared.Extensions;
using Legislator.Magic.Document.Model.XmlInfoFiles;
using System;
using System.Collections.Generic;

namespace Legislator.Magic.WordAddin.Controllers
{
    internal class GetLegislatorInfoExListController : System.IDisposable
    {
        #region Fields

        /// <summary>
        /// Static, so it lives for the whole process regardless of how many controllers are created
        /// or disposed.
        /// </summary>
        private static List<LegislatorInfoEx> LegislatorInfoList;

        #endregion
        #region Public Methods

        public void Dispose()
        {
        }

        public List<LegislatorInfoEx> Execute()
        {
            if (LegislatorInfoList.IsNull())
                LegislatorInfoList = new List<LegislatorInfoEx>();
            return LegislatorInfoList;
        }

        #endregion
    }
}
