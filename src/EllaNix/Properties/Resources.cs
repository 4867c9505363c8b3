using System.Drawing;

namespace EllaNix.Properties
{
    /// <summary>
    /// The plug-in's pictures; the art is not in the tree, so each is a blank placeholder of its size.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap SendZIPXToZSI16 => new Bitmap(16, 16);

        internal static Bitmap SendZIPXToZSI32 => new Bitmap(32, 32);
    }
}
