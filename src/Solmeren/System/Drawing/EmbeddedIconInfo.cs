/*
 * Pairs a file name with the index of an icon inside that file.
 */
namespace System.Drawing
{
    public struct EmbeddedIconInfo
    {
        public string FileName;
        public int IconIndex;
    }
}
