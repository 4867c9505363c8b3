/*
 * Describes an update by number, URL, date and target; the target selects the application or
 * configuration directory for installing.
 */
using System;

namespace Legislator.Updater.Common
{
    public interface IUpdateInfo
    {
        string Number { get; }
        string Url { get; }
        DateTime Date { get; }
        UpdateInfoBuildPatchTarget Target { get; }
    }

    public enum UpdateInfoBuildPatchTarget
    {
        ApplicationDir = 0,
        ConfigurationDir = 1,
    }
}
