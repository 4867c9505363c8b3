using System.IO;
using System.Reflection;
using Xunit;

namespace Legislator.Tests
{
    public class CleanerTests
    {
        [Fact]
        public void CleanerRemovesTheFolderItIsGiven()
        {
            var folder = Path.Combine(Path.GetTempPath(), "CleanerTest" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "sub", "deeper"));
            File.WriteAllText(Path.Combine(folder, "top.txt"), "x");
            File.WriteAllText(Path.Combine(folder, "sub", "deeper", "inner.txt"), "y");

            var main = Assembly.Load("Legislator.Cleaner").EntryPoint;
            main.Invoke(null, new object[] { new[] { folder } });

            Assert.False(Directory.Exists(folder));
        }
    }
}
