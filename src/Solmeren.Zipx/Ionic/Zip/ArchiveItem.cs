/*
 * Pairs an archive entry's name with its bytes; only the assembly sets them.
 */
namespace Ionic.Zip
{
    public sealed class ArchiveItem
    {
        public string FileName { get; internal set; }        
        public byte[] FileData { get; internal set; }
    }
}
