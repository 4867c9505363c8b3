using System;
using System.IO;
using Xunit;

namespace Legislator.Core.Tests
{
    /// <summary>
    /// Points LocalApplicationData (on Mono: XDG_DATA_HOME) at a fresh temp folder for the tests that read or write
    /// the Legislator folder, so the user's own profile is never touched; the tests that share it run one at a time.
    /// </summary>
    [CollectionDefinition("LocalApplicationData", DisableParallelization = true)]
    public class LocalApplicationDataCollection { }

    public abstract class LocalApplicationDataTest : IDisposable
    {
        private readonly string previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        protected LocalApplicationDataTest()
        {
            DataHome = Path.Combine(Path.GetTempPath(), "LegislatorCoreTests", Path.GetRandomFileName());
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
        }

        protected string DataHome { get; }

        protected string LegislatorDirectory => Path.Combine(DataHome, "Legislator");

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", previous);
            try { Directory.Delete(DataHome, true); } catch (IOException) { }
        }
    }
}
