/*
 * Defines a disposable service contract that exposes read-only identifying details of the plugin,
 * including its version.
 */
using System;

namespace GALRIZO.BestiaPlugin.Utils
{
    public interface IAssemblyInfoService : IDisposable
    {
        string PluginId { get; }

        Version PluginVersion { get; }

        string PluginManufacturer { get; }

        string PluginDescription { get; }

        string PluginName { get; }
    }
}
