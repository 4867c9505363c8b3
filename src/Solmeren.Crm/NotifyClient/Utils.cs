using System.Configuration;
using System.Net;

namespace Solmeren.Crm.NotifyClient
{
    public static class Utils
    {
        /// <summary>
        /// Adres serwera usług CRM
        /// </summary>
        private static string m_Url = null;

        /// <summary>
        /// Adres serwera usług CRM
        /// </summary>
        public static string URL_SERVER_PREFIX
        {
            get
            {
                if (m_Url != null) return m_Url;
                m_Url = "https://crm.example/";
                try
                {
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["crm"]) && ConfigurationManager.AppSettings["crm"].StartsWith("http"))
                    {
                        m_Url = ConfigurationManager.AppSettings["crm"];
                    }
                }
                catch { }
                return m_Url;
            }
        }

        /// <summary>
        /// Adres serwera usług CRM + ścieżki bazowej REST
        /// </summary>
        public static string URL_PREFIX
        {
            get
            {
                return URL_SERVER_PREFIX + "api/";
            }
        }

        /// <summary>
        /// Zwraca obiekt żądania POST w wewnętrznych operacjach klienta
        /// </summary>
        /// <param name="url">Adres endpointu, zapytania</param>
        /// <param name="token">Token</param>
        /// <returns></returns>
        public static HttpWebRequest GetRequest(string url, string token)
        {
            var request = (HttpWebRequest)HttpWebRequest.Create(url);
            using (ProxyController proxy = new ProxyController())
            {
                request.Proxy = proxy.GetProxy();
            }
            request.Method = "POST";
            request.Headers.Add("Authorization", "Bearer " + token);

            return request;
        }

        /// <summary>
        /// Zwraca obiekt uploadu w wewnętrznych operacjach klienta
        /// </summary>
        /// <param name="url">Adres endpointu, zapytania</param>
        /// <param name="token">Token</param>
        /// <returns></returns>
        public static string UploadValues(string url, string token, string json)
        {
            using (WebClient client = new WebClient())
            {
                using (ProxyController proxy = new ProxyController())
                {
                    client.Proxy = proxy.GetProxy();
                }

                client.Headers.Add("Authorization", "Bearer " + token);

                var req = client.UploadString(url, json);

                return req;
            }
        }
    }
}
