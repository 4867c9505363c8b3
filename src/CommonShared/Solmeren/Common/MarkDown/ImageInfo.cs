/*
 * Plain data holder describing an image's URL, title flag and pixel size.
 */
namespace Solmeren.Common.MarkDown {
    public class ImageInfo {
        public string url;
        public bool titled_image;
        public int width;
        public int height;
    }
}
