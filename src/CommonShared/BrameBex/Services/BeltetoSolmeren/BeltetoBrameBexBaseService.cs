/*
 * Logs an HttpClient in with the same token exchange as the code-page 1250 variant, except that
 * CryptographyProvider encrypts the time-stamped key with no encoding argument. The login result
 * lives only in the client's Authorization header. A client that already has one returns true at
 * once, and a rejected token request throws rather than returning false.
 */
using Solmeren.Common.Cryptography;
using CommonShared.BrameBex.Providers;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace CommonShared.BrameBex.Services.BeltetoSolmeren
{
    /// <summary>
    /// Usługa odpowiedzialna za podstawowe autoryzacje i komunikacje z SOLMEREN.BELTETO
    /// </summary>
	public class BeltetoBrameBexBaseService : Interfaces.BeltetoSolmeren.IBeltetoBrameBexBaseService
    {
        private const string AUTH_KEY = "AuthenticationKey";
        private const string AUTH_URL = "api/Authentication/GetToken";

        public async Task<bool> EnsureClientIsLogged(HttpClient client)
        {
            var result = false;
           
            if (client.DefaultRequestHeaders.Authorization == null)
            {
                var pass = CryptographyProvider.Encrypt($"<BELTETO_AUTH_SECRET>_{DateTime.Now.ToString("yyyy.MM.dd.HH.mm")}");
                if (client.DefaultRequestHeaders.Contains(AUTH_KEY))
                {
                    client.DefaultRequestHeaders.Remove(AUTH_KEY);
                }
                client.DefaultRequestHeaders.Add(AUTH_KEY, pass);
                var response = await client.PostAsync(AUTH_URL, new StringContent(string.Empty));
                if (response.IsSuccessStatusCode)
                {
                    var token = await response.Content.ReadAsStringAsync();
                    // The token arrives as a JSON string literal, so it is deserialized to strip
                    // the quotes and escapes before it goes into the Bearer header.
                    token = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(token);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    // The key header is removed after success so that later requests on this
                    // client carry only the Bearer token.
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
