/*
 * Maps the JSON fields access_token, expires_in, token_type and scope to properties through
 * Newtonsoft attributes.
 */
using Newtonsoft.Json;

namespace Legislator.Server.Common.Model
{
    public class TokenModel
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }
    }
}
