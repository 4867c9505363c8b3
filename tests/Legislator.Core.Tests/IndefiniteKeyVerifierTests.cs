/*
 * Runs Legislator.IndefiniteKeyVerifier.exe under Mono as a separate process and checks its exit
 * code and trimmed output. Each test instance gets its own random HOME in the temp folder, with
 * XDG_DATA_HOME inside it, so the program reads the configuration that WriteConf puts at Conf;
 * Dispose removes the folder afterwards. The cases are a key the licence check does not accept, a
 * missing date argument, and an empty key or no configuration at all.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Legislator.Core.Tests
{
    /// <summary>
    /// 009 run as the updater runs it: the program with the update package's date, answering by its exit code.
    /// </summary>
    public class IndefiniteKeyVerifierTests : IDisposable
    {
        private readonly string home = Path.Combine(Path.GetTempPath(), "LegislatorVerifierTests", Path.GetRandomFileName());

        /// <summary>
        /// This is the path the program reads once Run sets XDG_DATA_HOME to home/.local/share.
        /// </summary>
        private string Conf => Path.Combine(home, ".local", "share", "Legislator", "Legislator.Data.conf");

        private (int ExitCode, string Output) Run(params string[] args)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(IndefiniteKeyVerifierTests).Assembly.Location), "Legislator.IndefiniteKeyVerifier.exe");
            // The arguments are joined with spaces and not quoted, so each one must be free of
            // spaces.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, ".local", "share");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(start))
            {
                // Output is read to the end before WaitForExit, so a full output pipe cannot block
                // the child while the test waits for it.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output.Trim());
            }
        }

        private void WriteConf(string key, string taxId)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Conf));
            File.WriteAllText(Conf, "<Register Journal=\"6\"><LegislatorLicenseKey>" + key + "</LegislatorLicenseKey><Institutions>" +
                "<Institution Name=\"Urząd\" TaxId=\"" + taxId + "\" IsMain=\"true\" /></Institutions></Register>");
        }

        [Fact]
        public void AStandardKeyWithoutTheLicenceTablesIsRefusedAsNone()
        {
            WriteConf("12345678-23456789-34567890-45678901-56789012-67890123-78901234", "5250008198");

            var result = Run("2024-05-01");

            // A refused key gives exit code 2 and the output None.
            Assert.Equal((2, "None"), result);
        }

        [Fact]
        public void NoDateGivesItsMessageAndTheExceptionCode()
        {
            var result = Run();

            // A missing date gives exit code 3, and the output starts with the program's message.
            Assert.Equal(3, result.ExitCode);
            Assert.StartsWith("Nie przekazano daty pakietu aktualizacyjnego!", result.Output);
        }

        [Fact]
        public void AnEmptyKeyOrNoConfigurationGivesNone()
        {
            // The first run has no configuration file at all; the second uses one with an empty
            // key, and that file is still there afterwards.
            Assert.Equal((2, "None"), Run("2024-05-01"));

            WriteConf(string.Empty, "5250008198");
            Assert.Equal((2, "None"), Run("2024-05-01"));
            Assert.True(File.Exists(Conf));
        }

        public void Dispose()
        {
            // An IOException during cleanup is caught, so a folder that is still held does not
            // fail the test.
            try { Directory.Delete(home, true); } catch (IOException) { }
        }
    }
}
