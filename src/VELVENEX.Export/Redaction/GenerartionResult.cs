/*
 * Outcome of a generation: success flag, output path, error text, last page number.
 */
namespace VELVENEX.Export.Redaction
{
    public class GenerartionResult
    {
        public bool Success { get; set; }
        public string OutputPath { get; set; }
        public string ErrorMessage { get; set; }
        public int LastPageNumber { get; set; }
    }
}
