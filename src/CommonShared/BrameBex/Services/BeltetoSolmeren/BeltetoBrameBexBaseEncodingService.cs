/*
 * Logs an HttpClient in to the remote API by trading a time-based key for a bearer token. The key
 * is a fixed prefix plus the local time to the minute (year.month.day.hour.minute), encrypted with
 * Windows-1250 as its text encoding. It is sent in a custom header with an empty POST, and the
 * JSON string in a successful reply becomes the Bearer Authorization header, after which the
 * custom header is dropped. A failed reply throws instead of returning false.
 */
using CommonShared.BrameBex.Interfaces.BeltetoSolmeren;
using CommonShared.BrameBex.Providers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace CommonShared.BrameBex.Services.BeltetoSolmeren
{
    /// <summary>
    /// Signs the client in using a key encrypted with code page 1250; otherwise it follows the same
    /// login flow as BeltetoBrameBexBaseService.
    /// </summary>
    public class BeltetoBrameBexBaseEncodingService : IBeltetoBrameBexBaseService
    {
        private const string AUTH_KEY = "AuthenticationKey";
        private const string AUTH_URL = "api/Authentication/GetToken";

        public async Task<bool> EnsureClientIsLogged(HttpClient client)
        {
            var result = false;

            // The Authorization header on the passed client is the only login state, so once it is
            // set every later call takes the else branch and returns true without a request.
            if (client.DefaultRequestHeaders.Authorization == null)
            {
                var enc1250 = CodePagesEncodingProvider.Instance.GetEncoding(1250);

                var pass = PasswordCryptographyProvider.Encrypt($"<BELTETO_AUTH_SECRET>_{DateTime.Now.ToString("yyyy.MM.dd.HH.mm")}", enc1250);
                // HttpHeaders.Add appends rather than replaces, so any key left by an earlier
                // attempt is removed first and only one value is sent.
                if (client.DefaultRequestHeaders.Contains(AUTH_KEY))
                {
                    client.DefaultRequestHeaders.Remove(AUTH_KEY);
                }
                client.DefaultRequestHeaders.Add(AUTH_KEY, pass);
                var response = await client.PostAsync(AUTH_URL, new StringContent(string.Empty));
                if (response.IsSuccessStatusCode)
                {
                    var token = await response.Content.ReadAsStringAsync();
                    token = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(token);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    if (client.DefaultRequestHeaders.Contains(AUTH_KEY))
                    {
                        client.DefaultRequestHeaders.Remove(AUTH_KEY);
                    }
                    result = true;
                }
                else
                {
                    client.DefaultRequestHeaders.Authorization = null;
                    throw new Exception("Nieudane logowanie do SOLMEREN.BELTETO. Dalsza komunikacja z SOLMEREN.BELTETO nie będzie możliwa");
                }
            }
            else
            {
                result = true;
            }

            return result;
        }
    }
}
