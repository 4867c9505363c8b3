/*
 * Logs an HttpClient into the HTML editor service and stores a Bearer token in its default headers
 * for all later requests through that client. A fixed text plus the local time to the minute is
 * encrypted with code page 1250, sent once in an AuthenticationKey header to the token endpoint,
 * and that header is then dropped.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using CommonShared.BrameBex.Interfaces.HtmlEditor;
using CommonShared.BrameBex.Providers;
using Newtonsoft.Json;

namespace CommonShared.BrameBex.Services.HtmlEditor
{
    public class HtmlEditorClientBaseEncodingService : IHtmlEditorClientBaseService
    {
        public async Task<bool> EnsureClientIsLogged(HttpClient client)
        {
            // Any existing Authorization header counts as logged in, so a stored token is reused
            // and nothing is sent.
            if (client.DefaultRequestHeaders.Authorization != null) return true;
            var encoding = CodePagesEncodingProvider.Instance.GetEncoding(1250);
            var plainText =
                "<HTML_EDITOR_AUTH_SECRET>" + DateTime.Now.ToString("yyyy.MM.dd.HH.mm");
            var encryptedText = PasswordCryptographyProvider.Encrypt(plainText, encoding);
            // HttpHeaders.Add appends rather than replaces, so a key left behind by an earlier
            // failed attempt has to go first.
            if (client.DefaultRequestHeaders.Contains("AuthenticationKey"))
                client.DefaultRequestHeaders.Remove("AuthenticationKey");
            client.DefaultRequestHeaders.Add("AuthenticationKey", encryptedText);

            var httpResponseMessage = await client.PostAsync("api/Authentication/GetToken", new StringContent(string.Empty));
            if (httpResponseMessage.IsSuccessStatusCode == false)
            {
                client.DefaultRequestHeaders.Authorization = null;
                throw new Exception($"Nieudane logowanie do Edytora HTML. Dalsza komunikacja z Edytorem nie będzie możliwa");
            }

            var responseText = await httpResponseMessage.Content.ReadAsStringAsync();
            responseText = JsonConvert.DeserializeObject<string>(responseText);
            client.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", responseText);
            if (client.DefaultRequestHeaders.Contains("AuthenticationKey"))
                client.DefaultRequestHeaders.Remove("AuthenticationKey");

            return true;
        }
    }
}
