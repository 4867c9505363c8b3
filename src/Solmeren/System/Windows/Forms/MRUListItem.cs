/*
 * Holds one recently used file entry: name, path, date, a directory name taken from the path, and
 * a cached FileInfo.
 */
using System.IO;

namespace System.Windows.Forms
{
    public class MRUListItem
    {
        private FileInfo m_FileInfo;
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string DirName
        {
            get
            {
                if (FilePath.IsNotNullOrEmpty())
                    return FilePath.GetDirectory();
                return string.Empty;
            }
        }
        public DateTime Date { get; set; }

        /// <summary>
        /// Builds the FileInfo on first call and rebuilds it only when the cached one reports a
        /// missing file; otherwise it is reused even if FilePath has changed.
        /// </summary>
        public FileInfo GetFileInfo()
        {
            if (m_FileInfo.IsNull())
            {
                m_FileInfo = new FileInfo(FilePath);
            }
            else if (m_FileInfo.IsNotNull() && !(m_FileInfo.Exists))
            {
                m_FileInfo = new FileInfo(FilePath);
            }
            return m_FileInfo;
        }
    }
}
