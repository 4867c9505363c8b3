using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;

namespace Solmeren.Crm.NotifyClient
{
    public class TokenController : IDisposable
    {
        private static string CURRENT_TOKEN = string.Empty;

        private static DateTime CURRENT_TOKEN_DATE = DateTime.MinValue;

        /// <summary>
        /// Adres punktu końcowego REST do pozykiwania z serwisu OAUTH tokena bezpieczeństwa
        /// </summary>
        private string OAUTH_URL
        {
            get
            {
                return Utils.URL_SERVER_PREFIX + "oauth/v2/token?";
            }
        }

        /// <summary>
        /// Wartość identyfikatora konsumenta w serwisie OAUTH
        /// </summary>
        private string CLIENT_ID
        {
            get
            {
                return "YOUR_CLIENT_ID";
            }
        }

        /// <summary>
        /// Wartość hasła konsumenta w serwisie OAUTH
        /// </summary>
        private string CLIENT_SECRET
        {
            get
            {
                return "YOUR_CLIENT_SECRET";
            }
        }

        /// <summary>
        /// Rodzaj poświadczeń konsumenta w serwisie OAUTH
        /// </summary>
        private string CREDENTIAL_TYPE
        {
            get
            {
                return "client_credentials";
            }
        }

        /// <summary>
        /// Pobiera token bezpieczeństwa. Żeton jest pobierany za pierwszym wywołaniem, kolejne wywołania zwracają aktualny żeton.
        /// Na czas jednej pracy programu znajduję się w obiekcie statycznym.
        /// </summary>
        /// <returns>Żeton w formie tekstu do pamięci klienta lub informacja o błędzie</returns>
        public string GetToken()
        {
            if (!string.IsNullOrWhiteSpace(CURRENT_TOKEN))
            {
                if (CURRENT_TOKEN_DATE.AddHours(1) > DateTime.Now)
                {
                    return CURRENT_TOKEN;
                }
            }
            try
            {
                var connectionString = OAUTH_URL
                    + "client_id=" + CLIENT_ID
                    + "&client_secret=" + CLIENT_SECRET
                    + "&grant_type=" + CREDENTIAL_TYPE;
                var request = (HttpWebRequest)HttpWebRequest.Create(connectionString);
                using (ProxyController proxy = new ProxyController())
                {
                    request.Proxy = proxy.GetProxy();
                }
                request.Method = "GET";
                request.ContentType = "application/json";
                var httpResponse = (HttpWebResponse)request.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    string result = streamReader.ReadToEnd();
                    var json_serializer = new JavaScriptSerializer();
                    var routes_list = (Dictionary<string, object>)json_serializer.DeserializeObject(result);
                    CURRENT_TOKEN = routes_list.First().Value.ToString();
                    CURRENT_TOKEN_DATE = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Nie można pobrać żetonu połączenia!", ex);
            }
            return CURRENT_TOKEN;
        }

        public void Dispose()
        { }
    }
}
