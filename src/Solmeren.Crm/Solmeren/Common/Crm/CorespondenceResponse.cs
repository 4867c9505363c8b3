/*
 * Holds a correspondence status code, number and message, which start as 0 and empty strings.
 */
namespace Solmeren.Common.Crm
{
    public class CorespondenceResponse
    {
        public int corespondenceStatus { get; set; }
        public string corespondenceNumber { get; set; }
        public string corespondenceMessage { get; set; }

        public CorespondenceResponse()
        {
            corespondenceStatus = 0;
            corespondenceMessage = string.Empty;
            corespondenceNumber = string.Empty;
        }

        public override string ToString()
        {
            // The status is ignored, so with the default values the result is just the fixed label
            // followed by nothing.
            return corespondenceMessage + " Numer korespondencji: " + corespondenceNumber;
        }

    }
}
