/*
 * Resolves the service base address once and builds authorized POST requests that go through the
 * system proxy.
 */
namespace Solmeren.Crm.Client
{
    using System.IO;
    using System.Net;

    internal static class Utils
    {
        static string m_Url = null;
        public static string URL_SERVER_PREFIX
        {
            get
            {
                // The address is resolved once per process, so later changes to configuration are
                // not seen.
                if (m_Url != null)
                {
                    return m_Url;
                }

                // The default is stored before configuration is read, so a missing setting, or a
                // configuration error swallowed by the empty catch, still leaves a usable address.
                m_Url = "https://crm.service.example/";
                try 
                {
                    // The crm app setting overrides the default only when it starts with "http";
                    // URL_PREFIX appends "api/" directly, so the setting needs its trailing slash.
                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["crm"]) &&
                         System.Configuration.ConfigurationManager.AppSettings["crm"].StartsWith("http"))
                    {
                        m_Url = System.Configuration.ConfigurationManager.AppSettings["crm"];
                    }
                }
                catch { }
                return m_Url;
            } 
        }

        public static string URL_PREFIX => URL_SERVER_PREFIX + "api/";

        public static HttpWebRequest GetRequest(string url, string token)
        {
            var httpRequest = (HttpWebRequest)WebRequest.Create(url);
            using (var controller = new ProxyController())
            {
                httpRequest.Proxy = controller.GetProxy();
            }

            httpRequest.Method = "POST";
            // Method and bearer header are set but no content type; callers write the JSON body
            // themselves through GetRequestStream.
            httpRequest.Headers.Add("Authorization", "Bearer " + token);

            return httpRequest;
        }

        public static string UploadValues(string url, string token, string json)
        {
            using (var request = new WebClient())
            {
                using (var controller = new ProxyController())
                {
                    request.Proxy = controller.GetProxy();
                }

                request.Headers.Add("Authorization", "Bearer " + token);
                // UploadString sends the JSON as a POST and returns the reply body as a string.
                return request.UploadString(url, json);
            }
        }
    }
}
