/*
 * Looks up ImageList entries by key, comparing trimmed keys case-insensitively, and returns either
 * the entry's position or its image.
 */
using System.Drawing;

namespace System.Windows.Forms
{
    public static class ImageListExtensions
    {
        /// <summary>
        /// index follows each key's position in Images.Keys, which is also its image index. Returns
        /// -1 when no key matches.
        /// </summary>
        public static int GetImageByName(this ImageList imageList, string name)
        {
            var index = 0;

            foreach (string key in imageList.Images.Keys)
            {
                if (key.Trim().ToLower() == name.Trim().ToLower())
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        /// <summary>
        /// Uses the same match as GetImageByName and returns the image at that index, or null.
        /// </summary>
        public static Image GetImageDataByName(this ImageList imageList, string name)
        {
            var index = 0;

            foreach (string key in imageList.Images.Keys)
            {
                if (key.Trim().ToLower() == name.Trim().ToLower())
                {
                    return imageList.Images[index];
                }

                index++;
            }

            return null;
        }
    }
}
