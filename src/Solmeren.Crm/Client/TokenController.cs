/*
 * Fetches an OAuth client-credentials token with a GET and caches it in static fields shared by
 * every instance, reusing it for an hour.
 */
namespace Solmeren.Crm.Client
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;

    public class TokenController : IDisposable
    {
        /// <summary>
        /// Static, so one cached token serves every instance in the process; an empty value means
        /// no token has been fetched yet.
        /// </summary>
        private static String CURRENT_TOKEN = String.Empty;
        private static DateTime CURRENT_TOKEN_DATE = DateTime.MinValue;

        private string OAUTH_URL => Utils.URL_SERVER_PREFIX + @"oauth/v2/token?";
        private string CLIENT_ID => "<CLIENT_ID>";
        private string CLIENT_SECRET => "<CLIENT_SECRET>";
        private string CREDENTIAL_TYPE => @"client_credentials";

        public String GetToken()
        {
            // The reuse window is one hour from fetch time by the local clock: a token fetched at
            // 10:15 is reused until 11:15 and then refetched, whatever lifetime the server
            // granted.
            if (string.IsNullOrWhiteSpace(CURRENT_TOKEN) == false &&
               CURRENT_TOKEN_DATE.AddHours(1) > System.DateTime.Now)
            {
                return CURRENT_TOKEN;
            }
            else
            {
                try
                {
                    // Client id, secret and grant type all travel in the query string of a GET.
                    HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(OAUTH_URL + "client_id=" + CLIENT_ID + "&client_secret=" + CLIENT_SECRET + "&grant_type=" + CREDENTIAL_TYPE);
                    using (var controller = new ProxyController())
                    {
                        httpRequest.Proxy = controller.GetProxy();
                    }

                    httpRequest.Method = "GET";
                    httpRequest.ContentType = "application/json";

                    using (var response = new StreamReader(httpRequest.GetResponse().GetResponseStream()))
                    {
                        var json = response.ReadToEnd();
                        Dictionary<string, object> returnKey = json.DeserializeObject<Dictionary<string, object>>();
                        // The token is taken as the value of the reply object's first member, so
                        // this relies on the token being the first field the server sends.
                        CURRENT_TOKEN = returnKey.First().Value.ToString();
                        CURRENT_TOKEN_DATE = DateTime.Now;
                    }
                }
                catch (Exception e)
                {
                    // Any failure before the cache is written, network or parsing, is wrapped with
                    // its cause as InnerException, and the previous token and date remain.
                    throw new Exception("Nie można pobrać żetonu połączenia!", e);
                }
                return CURRENT_TOKEN;
            }
        }

        public void Dispose()
        {
        }
    }
}
