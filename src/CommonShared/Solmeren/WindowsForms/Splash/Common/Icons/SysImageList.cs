/*
 * Gets the icon Windows associates with a file and returns a copy that is square, 32 or 48 pixels
 * on a side, as set at construction.
 */
using System.Drawing;

namespace Solmeren.WindowsForms.Splash.Common.Icons
{
    public enum SysImageListSize
    {
        largeIcons = 32,
        extraLargeIcons = 48
    }

    /// <summary>
    /// Ikona, którą system pokazuje dla pliku, w podanym rozmiarze.
    /// </summary>
    public class SysImageList
    {
        private readonly SysImageListSize size;

        public SysImageList() : this(SysImageListSize.largeIcons)
        {
        }

        public SysImageList(SysImageListSize size)
        {
            this.size = size;
        }

        public Icon Icon(string path)
        {
            // The extracted icon is disposed once the resized copy exists, and the caller must
            // dispose the returned Icon.
            using (var icon = System.Drawing.Icon.ExtractAssociatedIcon(path))
                return new Icon(icon, (int)size, (int)size);
        }
    }
}
