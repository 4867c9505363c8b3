/*
 * Fetches client statistics from one endpoint with a per-call token, and turns a reply shaped like
 * a notification result into an exception instead of returning it.
 */
namespace Solmeren.Crm.Client
{
    using System;
    using System.IO;
    using System.Net;
    using Solmeren.Common.Crm;

    public class StatisticsController : BaseController
    {
        private string REST_URL => Utils.URL_PREFIX + "client/statistics";

        /// <summary>
        /// Sent as POST with no body; an error object in the reply becomes an exception.
        /// </summary>
        public Statistics GetStatistics()
        {
            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL, token);
                var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);
                using (var response = new StreamReader(responseObject.GetResponseStream()))
                {
                    var result = response.ReadToEnd();
                    // Only a reply whose first characters are exactly {"result": counts as an
                    // error; for example {"result":"x"} throws with message x, while any other
                    // reply is parsed as Statistics.
                    if (result.StartsWith("{\"result\":"))
                    {
                        var r = result.FromJson<NotificationResult>();
                        throw new Exception(r.Result);
                    }
                    return result.FromJson<Statistics>();
                }
            }
        }
    }
}
