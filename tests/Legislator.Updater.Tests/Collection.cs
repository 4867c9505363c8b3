using Xunit;

namespace Legislator.Updater.Tests
{
    /// <summary>The updater's runs share the X display and LocalApplicationData's variable: they run one at a time.</summary>
    [CollectionDefinition("Updater", DisableParallelization = true)]
    public class UpdaterCollection { }
}
