/*
 * Holds a version string and an application variant, both fixed at construction by private
 * setters. BaseLogController writes Version into every log entry.
 */
using Legislator.Common.Enums;
using System;

namespace Legislator.Common.Models
{
    public class ApplicationInfo
    {
        public String Version { get; private set; }
        public ApplicationName ApplicationaName { get; private set; }

        public ApplicationInfo(String version, ApplicationName applicationaName)
        {
            Version = version;
            ApplicationaName = applicationaName;
        }
    }
}
