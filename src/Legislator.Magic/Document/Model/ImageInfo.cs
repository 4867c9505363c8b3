/*
 * Pairs an image's raw file bytes with its file name, with no logic.
 */
namespace Legislator.Magic.Document.Model
{
    public class ImageInfo
    {
        #region [ Properties ]

        public byte[] FileData { get; set; }

        public string FileName { get; set; }

        #endregion [ Properties ]
    }
}
