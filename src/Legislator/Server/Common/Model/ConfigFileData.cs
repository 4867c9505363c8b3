/*
 * Carries a configuration file's contents as one string in Data.
 */
namespace Legislator.Server.Common.Model
{
    public class ConfigFileData
    {
        public string Data { get; set; }
    }
}
