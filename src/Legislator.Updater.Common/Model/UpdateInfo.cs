/*
 * Describes the newest build listed in a downloaded update XML file, together with that build's
 * patches. The file-path constructor starts from empty defaults. It fills them in only when the
 * file exists, is non-empty and has a builds element; otherwise the object keeps a MinValue date
 * and empty strings. LatestDate is the value callers compare against the installed build.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Updater.Common.Model
{
    internal class UpdateInfo : IUpdateInfo
    {
        private List<UpdateInfoBuildPatch> patches;

        public DateTime BuildDate { get; set; }
        public String Url { get; set; }
        public String Number { get; set; }

        public UpdateInfoBuildPatchTarget Target => UpdateInfoBuildPatchTarget.ApplicationDir;
        public IEnumerable<UpdateInfoBuildPatch> Patches => patches;
        /// <summary>
        /// When any patch exists, this returns the latest patch date and ignores BuildDate. For
        /// example, patches dated day 3 and day 5 yield day 5.
        /// </summary>
        public DateTime LatestDate
        {
            get
            {
                if (patches != null && patches.Count > 0)
                {
                    return patches.Max(x => x.BuildDate);
                }
                return BuildDate;
            }
        }

        internal UpdateInfo()
        {
            BuildDate = DateTime.MinValue;
            Url = String.Empty;
            Number = String.Empty;
            patches = new List<UpdateInfoBuildPatch>();
        }

        public UpdateInfo(String filePath) : this()
        {
            if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath) && new FileInfo(filePath).Length > 0)
            {
                var element = XElement.Load(filePath).Element("builds");
                if (element != null)
                {
                    var name = XName.Get("build", element.Name.NamespaceName);
                    // Dates that fail to parse become MinValue through ToDateTime, so they lose
                    // the Max. If there are no build elements at all, Max throws
                    // InvalidOperationException.
                    BuildDate = element.Elements(name).Max(x => x.Element("date").Value.ToDateTime());
                    // Takes the first build whose date equals the maximum, so when dates tie, the
                    // earlier element in document order wins.
                    var xElement = element.Elements(name).Where(x => x.Element("date").Value.ToDateTime() == BuildDate).FirstOrDefault();
                    if (xElement != null)
                    {
                        Url = xElement.Element("base").Value;
                        Number = xElement.Element("number").Value;

                        XElement patchesElement = xElement.Element("patches");
                        if (patchesElement != null)
                        {
                            foreach (var patchElement in patchesElement.Elements())
                            {
                                patches.Add(new UpdateInfoBuildPatch(patchElement));
                            }

                        }
                    }
                }
            }
        }
    }
}
