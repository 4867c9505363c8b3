/*
 * Read-only view shared by a build and its patches: number, source URL, dates, and which directory
 * a patch targets.
 */
using System;

namespace Legislator.Updater.Common.Model
{
    public interface IUpdateInfo
    {
        String Number { get; }
        String Url { get; }
        DateTime BuildDate { get; }
        DateTime LatestDate { get; }
        UpdateInfoBuildPatchTarget Target { get; }
    }

    public enum UpdateInfoBuildPatchTarget
    {
        ApplicationDir,
        ConfigurationDir
    }
}
