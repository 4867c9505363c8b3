/*
 * Pairs an attachment's file name with its path; no behaviour.
 */
namespace GALRIZO.BestiaPlugin.Model
{
    public class BinaryAttachmentsResult
    {
        public string FileName { get; set; }
        public string Path { get; set; }
    }
}
