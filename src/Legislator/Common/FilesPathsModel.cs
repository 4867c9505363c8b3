/*
 * Carries a source and a destination file path as settable strings.
 */
namespace Legislator.Common
{
    public class FilesPathsModel
    {
        public string SourceFilePath { get; set; }

        public string DestinationFilePath { get; set; }


    }
}
