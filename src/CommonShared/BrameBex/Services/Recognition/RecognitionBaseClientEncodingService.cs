/*
 * Same one-time login to the recognition web API as RecognitionBaseClientService, except that the
 * timestamped key is encrypted by PasswordCryptographyProvider with code page 1250. On success the
 * client keeps a Bearer token and loses the AuthenticationKey header; on a failed status the
 * method throws and no token is stored.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using CommonShared.BrameBex.Interfaces.Recognition;
using CommonShared.BrameBex.Providers;
using Newtonsoft.Json;

namespace CommonShared.BrameBex.Services.Recognition
{
    public class RecognitionBaseClientEncodingService : IRecognitionBaseClientService
    {
        /*Authorization*/
        private const string AUTH_KEY = "AuthenticationKey";
        /// <summary>
        /// Relative path, resolved against the client's BaseAddress.
        /// </summary>
        private const string AUTH_URL = "api/Authentication/GetToken";

        public async Task<bool> EnsureClientIsLogged(HttpClient client)
        {
            if (client.DefaultRequestHeaders.Authorization != null) return true;
            // Taken from CodePagesEncodingProvider directly, so no Encoding.RegisterProvider call
            // is needed for this code page.
            var encoding = CodePagesEncodingProvider.Instance.GetEncoding(1250);
            // The minute-precision timestamp makes the plaintext change from one minute to the
            // next.
            var plainText =
                "<RECOGNITION_API_AUTH_SECRET>" + DateTime.Now.ToString("yyyy.MM.dd.HH.mm");
            var encryptedText = PasswordCryptographyProvider.Encrypt(plainText, encoding);
            if (client.DefaultRequestHeaders.Contains(AUTH_KEY))
                client.DefaultRequestHeaders.Remove(AUTH_KEY);
            client.DefaultRequestHeaders.Add(AUTH_KEY, encryptedText);

            var httpResponseMessage = await client.PostAsync(AUTH_URL, new StringContent(string.Empty));
            if (httpResponseMessage.IsSuccessStatusCode == false)
            {
                client.DefaultRequestHeaders.Authorization = null;
                throw new Exception(
                    $"Nieudane logowanie do Recognition.LegalBasis.WebApi. Dalsza komunikacja z Recognition.LegalBasis.WebApi nie będzie możliwa");
            }

            var responseText = await httpResponseMessage.Content.ReadAsStringAsync();
            // Unwraps the JSON string literal body into the raw token.
            responseText = JsonConvert.DeserializeObject<string>(responseText);
            client.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", responseText);
            if (client.DefaultRequestHeaders.Contains(AUTH_KEY))
                client.DefaultRequestHeaders.Remove(AUTH_KEY);

            return true;
        }
    }
}
