/*
 * Holds an error's short Message plus a longer MessageDetail text.
 */
namespace Legislator.Server.Common.Model
{
    public class HttpError
    {
        public string Message { get; set; }

        public string MessageDetail { get; set; }
    }
}
