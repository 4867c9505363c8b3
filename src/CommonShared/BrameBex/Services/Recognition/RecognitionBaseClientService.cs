/*
 * Logs an HttpClient into the recognition web API once. A fixed text with the local time to the
 * minute is encrypted by CryptographyProvider.Encrypt and sent in an AuthenticationKey header with
 * an empty POST to the token endpoint. The returned token then replaces that header as a Bearer
 * Authorization header.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using CommonShared.BrameBex.Interfaces.Recognition;
using Newtonsoft.Json;

namespace CommonShared.BrameBex.Services.Recognition
{
    /// <summary>
    /// Default login variant, used by the recognition services when none is injected; it encrypts
    /// the key through Solmeren.Common.Cryptography.
    /// </summary>
    public class RecognitionBaseClientService : IRecognitionBaseClientService
    {
        /*Authorization*/
        private const string AUTH_KEY = "AuthenticationKey";
        private const string AUTH_URL = "api/Authentication/GetToken";

        public async Task<bool> EnsureClientIsLogged(HttpClient client)
        {
            // A non-null Authorization header skips the login, so a token set once is reused for
            // as long as the client lives.
            if (client.DefaultRequestHeaders.Authorization != null) return true;
            var plainText =
                "<RECOGNITION_API_AUTH_SECRET>" + DateTime.Now.ToString("yyyy.MM.dd.HH.mm");
            var encryptedText = Solmeren.Common.Cryptography.CryptographyProvider.Encrypt(plainText);
            // Clears any key a failed attempt may have left, since Add would otherwise give the
            // header two values.
            if (client.DefaultRequestHeaders.Contains(AUTH_KEY))
                client.DefaultRequestHeaders.Remove(AUTH_KEY);
            client.DefaultRequestHeaders.Add(AUTH_KEY, encryptedText);

            var httpResponseMessage = await client.PostAsync(AUTH_URL, new StringContent(string.Empty));
            if (httpResponseMessage.IsSuccessStatusCode == false)
            {
                // Authorization is already null on this path, and the exception propagates through
                // every recognition client method that awaited this call.
                client.DefaultRequestHeaders.Authorization = null;
                throw new Exception(
                    $"Nieudane logowanie do Recognition.LegalBasis.WebApi. Dalsza komunikacja z Recognition.LegalBasis.WebApi nie będzie możliwa");
            }

            var responseText = await httpResponseMessage.Content.ReadAsStringAsync();
            responseText = JsonConvert.DeserializeObject<string>(responseText);
            client.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", responseText);
            if (client.DefaultRequestHeaders.Contains(AUTH_KEY))
                client.DefaultRequestHeaders.Remove(AUTH_KEY);

            return true;
        }
    }
}
