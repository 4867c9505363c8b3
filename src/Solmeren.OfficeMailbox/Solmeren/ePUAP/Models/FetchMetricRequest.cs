/*
 * Plain data pair of a request hash and a file name.
 */
namespace Solmeren.ePUAP.Models
{
    public class FetchMetricRequest
    {
        public string RequestHash { get; set; }
        public string FileName { get; set; }
    }
}
