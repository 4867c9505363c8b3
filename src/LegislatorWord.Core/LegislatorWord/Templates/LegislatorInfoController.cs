/*
 * Holds a lazily created shared API controller and a per-file cache of LegislatorInfo objects. The
 * controller is built from the legislator directory on the first read of ApiController and reused
 * afterwards. The cache dictionary is created on first use by either helper and is keyed by file
 * path.
 */
using System;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Word.API;
using LegislatorWord.Configuration;
using System.Collections.Generic;

namespace LegislatorWord.Templates
{
    public static class LegislatorInfoController
    {
        public static ILegislatorApiController ApiController
        {
            get
            {
                if (m_ApiController.IsNull())
                {
                    m_ApiController = ControllerFactory.GetController(LegislatorInfo.GetLegislatorDirectory());
                }
                return m_ApiController;
            }
        }

        static object missing = System.Reflection.Missing.Value;
        static object no = false;

        #region static members
        static ILegislatorApiController m_ApiController = null;

        static Dictionary<string, LegislatorInfo> LegislatorInfos;

        #endregion

        #region contants
        /// <summary>
        /// Namespace that marks legislator XML; AttributesController uses it to pick the customXml
        /// part and to read the templates catalogue.
        /// </summary>
        public const string NAMESPACE = "http://schemas.microsoft.com/vsto/legislator";
        public const string ZIPX_FILTER_EXT = "*.zipx";
        /// <summary>
        /// Description|pattern pair in the form that Windows file dialog filters take.
        /// </summary>
        public const string ZIPX_FILTER = "Dokumenty programu Legislator (*.zipx)|*.zipx";
        #endregion

        #region internal static methods

        internal static void AddLegislatorInfoToList(string filePath, LegislatorInfo info)
        {
            if (LegislatorInfos.IsNull())
            {
                LegislatorInfos = new Dictionary<string, LegislatorInfo>();
            }
            if (filePath.IsNullOrEmpty())
            {
                return;
            }
            if (info.IsNull())
            {
                return;
            }
            // A repeated path replaces the stored info, so the latest info per path wins; empty
            // paths and null info are ignored without error.
            if (!LegislatorInfos.ContainsKey(filePath))
            {
                LegislatorInfos.Add(filePath, info);
            }
            else
            {
                LegislatorInfos[filePath] = info;
            }
        }

        internal static LegislatorInfo GetLegislatorInfoFromList(string filePath)
        {
            if (LegislatorInfos.IsNull())
            {
                LegislatorInfos = new Dictionary<string, LegislatorInfo>();
            }
            if (filePath.IsNullOrEmpty())
            {
                return null;
            }
            if (LegislatorInfos.ContainsKey(filePath))
            {
                return LegislatorInfos[filePath];
            }
            return null;
        }

        #endregion
    }
}
