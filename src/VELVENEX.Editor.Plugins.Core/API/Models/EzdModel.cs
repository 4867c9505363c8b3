namespace VELVENEX.Editor.Plugins.Core.API.Models
{
    /// <summary>
    /// The systems a browser message may come from.
    /// </summary>
    public enum SystemType
    {
        ezd
    }

    /// <summary>
    /// A document of the ezd system as the browser sends it: the user, the file's id and the web API that gives and takes
    /// the file with its token.
    /// </summary>
    public class EzdModel
    {
        public string SystemName { get; set; }

        public string FileId { get; set; }

        public string Token { get; set; }

        public string DownloadApiUrl { get; set; }

        public string UploadApiUrl { get; set; }

        public string PersonName { get; set; }

        public string JobTitle { get; set; }

        public string DepartmentName { get; set; }
    }

    /// <summary>
    /// An ezd document whose token goes in the header named TokenName; none means EZDTOKEN.
    /// </summary>
    public class EzdModelWithTokenName : EzdModel
    {
        public string TokenName { get; set; }
    }

    /// <summary>
    /// The ezd web API's answer to a download.
    /// </summary>
    public class EzdResponseModel
    {
        public EzdResponseDataModel data { get; set; }
    }

    /// <summary>
    /// A file sent to or received from the ezd web API; the content is Base64 and the hash SHA-256 in Base64.
    /// </summary>
    public class EzdResponseDataModel
    {
        public string file_name { get; set; }

        public string file_mime { get; set; }

        public string file_content { get; set; }

        public string file_hash { get; set; }

        public long file_size { get; set; }
    }
}
