/*
 * Gives an error a status and a message that serialize to JSON under the lowercase names status
 * and message, set by Newtonsoft attributes.
 */
using Newtonsoft.Json;

namespace Legislator.Server.Common.Model
{
    public class ResponseErrorData
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
