/*
 * Performs the same one-time login of an HttpClient to the HTML editor service, except that the
 * timestamped key goes through CryptographyProvider.Encrypt with no explicit encoding. A thrown
 * exception is the only failure signal, and every call that completes returns true.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using CommonShared.BrameBex.Interfaces.HtmlEditor;
using Newtonsoft.Json;

namespace CommonShared.BrameBex.Services.HtmlEditor
{
    /// <summary>
    /// HTML editor login with the key encrypted by Solmeren.Common.Cryptography.
    /// </summary>
    public class HtmlEditorClientBaseService : IHtmlEditorClientBaseService
    {
        public async Task<bool> EnsureClientIsLogged(HttpClient client)
        {
            if (client.DefaultRequestHeaders.Authorization != null) return true;
            var plainText =
                "<HTML_EDITOR_AUTH_SECRET>" + DateTime.Now.ToString("yyyy.MM.dd.HH.mm");
            var encryptedText = Solmeren.Common.Cryptography.CryptographyProvider.Encrypt(plainText);
            if (client.DefaultRequestHeaders.Contains("AuthenticationKey"))
                client.DefaultRequestHeaders.Remove("AuthenticationKey");
            client.DefaultRequestHeaders.Add("AuthenticationKey", encryptedText);

            // The relative path needs the client's BaseAddress, and the empty body means only the
            // AuthenticationKey header carries the credentials.
            var httpResponseMessage = await client.PostAsync("api/Authentication/GetToken", new StringContent(string.Empty));
            if (httpResponseMessage.IsSuccessStatusCode == false)
            {
                client.DefaultRequestHeaders.Authorization = null;
                throw new Exception($"Nieudane logowanie do Edytora HTML. Dalsza komunikacja z Edytorem nie będzie możliwa");
            }

            var responseText = await httpResponseMessage.Content.ReadAsStringAsync();
            // The body is a JSON string literal, so deserializing strips its quotes and escapes
            // before the token goes into the header.
            responseText = JsonConvert.DeserializeObject<string>(responseText);
            client.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", responseText);
            // Dropping the key keeps it off later requests, which rely on the Bearer token alone.
            if (client.DefaultRequestHeaders.Contains("AuthenticationKey"))
                client.DefaultRequestHeaders.Remove("AuthenticationKey");

            return true;
        }
    }
}
