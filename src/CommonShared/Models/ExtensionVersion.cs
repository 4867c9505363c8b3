/*
 * Holds two settable integers, a general version number and an update version number.
 */
namespace CommonShared.Models
{
    public class ExtensionVersion
    {
        public int GeneralVersion { get; set; }
        public int UpdateVersion { get; set; }
    }
}
