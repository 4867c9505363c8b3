/*
 * Outcome of a zipx conversion: status or error text, two flags, and the resulting file path.
 */
namespace VELVENEX.Export.Redaction
{
    public class ConvertZipxToMagicResult
    {
        public string Description { get; set; }
        public bool IsWordZipx { get; set; }
        public bool IsNeedToConvert { get; set; }
        public string PathToConvertedFile { get; set; }
    }
}
