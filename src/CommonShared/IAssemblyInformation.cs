/*
 * Contract for reading an assembly's descriptive metadata as strings. It also gives a parsed
 * VersionNumber, a developer-build flag with its DevInfo text, and a build date through a method
 * rather than a property.
 */
using System;

namespace CommonShared
{
    public interface IAssemblyInformation
    {
        string Guid { get; }
        string Company { get; }
        string Copyright { get; }
        string Description { get; }
        string InformationalVersion { get; }
        string Product { get; }
        string Title { get; }
        string Trademark { get; }
        string Version { get; }
        Version VersionNumber { get; }
        string DevInfo { get; }
        bool IsDeveloperVersion { get; }
        DateTime GetBuildDate();
    }
}
