/*
 * Holds one patch entry read from a child of a build's patches element. It exposes the same view
 * as a build so that its date can feed UpdateInfo.LatestDate.
 */
using System;
using System.Xml.Linq;

namespace Legislator.Updater.Common.Model
{
    internal class UpdateInfoBuildPatch : IUpdateInfo
    {
        public String Number { get; private set; }
        public String Url { get; private set; }
        public DateTime BuildDate { get; private set; }
        public DateTime LatestDate => BuildDate;
        public UpdateInfoBuildPatchTarget Target { get; private set; }

        private UpdateInfoBuildPatch()
        {

        }

        public UpdateInfoBuildPatch(XElement e) : this()
        {
            BuildDate = e.Element("date").Value.ToDateTime();
            Number = e.Element("number").Value;
            Url = e.Element("url").Value;
            // Any target text other than exactly ConfigurationDir, including the same word in
            // different casing, maps to ApplicationDir.
            Target = e.Element("target").Value == "ConfigurationDir" ? UpdateInfoBuildPatchTarget.ConfigurationDir : UpdateInfoBuildPatchTarget.ApplicationDir;
        }
    }

}
