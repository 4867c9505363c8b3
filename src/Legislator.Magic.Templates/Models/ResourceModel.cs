/*
 * Pairs one embedded resource name with the disk path it is copied to.
 */
namespace Legislator.Magic.Templates.Models
{
    internal class ResourceModel
    {
        public string pathInApplication { get; set; }
        public string pathOnUserDisc { get; set; }
    }
}
