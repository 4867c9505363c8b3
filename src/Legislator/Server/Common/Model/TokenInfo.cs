/*
 * Wraps a single token string in an object with one Token property.
 */
namespace Legislator.Server.Common.Model
{
    public class TokenInfo
    {
        public string Token { get; set; }
    }
}
