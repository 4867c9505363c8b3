/*
 * Provides the session handling and unit-existence checks that the concrete BELTETO client
 * inherits. EnsureClientIsLogged gets a bearer token once per HttpClient by posting an encrypted,
 * time-based key, and each data call invokes it first so its request carries the token. CheckUnit
 * and CheckUnitInDetails post the same request shape and differ only in the includeDetails flag.
 * On a 401 they drop the token, log in again and resend once. Both return null rather than
 * throwing when the final response is unsuccessful.
 */
using Solmeren.Common.Cryptography;
using CommonShared.Models.BELTETO;
using CommonShared.Models.BELTETORequestModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace CommonShared.BeltetoBrameBex.Services
{
    /// <summary>
    /// Holds login and unit-check calls shared by the concrete BELTETO client. All state lives in the
    /// HttpClient's default headers, so one HttpClient carries one session.
    /// </summary>
    public abstract class BeltetoBrameBexBaseService
    {
        /// <summary>
        /// Name of the custom header that carries the encrypted login key. It is on the client only
        /// during a token request, or after a failed one.
        /// </summary>
        private const string AUTH_KEY = "AuthenticationKey";
        /// <summary>
        /// This path has no leading slash, so it resolves relative to the path of the client's
        /// BaseAddress. CHECK_UNIT starts with a slash and resolves from the host root.
        /// </summary>
        private const string AUTH_URL = "api/Authentication/GetToken";

        private const string CHECK_UNIT = "/api/LegalActObservatory/CheckUnit/";

        /// <summary>
        /// Zalogowanie klienta
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        public async Task<bool> EnsureClientIsLogged(HttpClient client)
        {
            // Returns true whenever a bearer header is present. The token is not re-validated here;
            // the data calls clear it when the server rejects it.
            var isLogged = false;

            // Login happens only when no Authorization header exists, so the method either returns
            // true or throws, and never returns false.
            if (client.DefaultRequestHeaders.Authorization == null)
            {
                // The plaintext ends with the local time formatted as year.month.day.hour.minute,
                // so the encrypted value changes from one minute to the next.
                var authKey = CryptographyProvider.Encrypt($"YOUR_AUTH_KEY_PREFIX_{DateTime.Now.ToString("yyyy.MM.dd.HH.mm")}");

                // HttpHeaders.Add appends another value to an existing custom header instead of
                // replacing it, so a key left over from an earlier failed attempt is removed
                // first.
                if (client.DefaultRequestHeaders.Contains(AUTH_KEY))
                {
                    client.DefaultRequestHeaders.Remove(AUTH_KEY);
                }

                client.DefaultRequestHeaders.Add(AUTH_KEY, authKey);

                // The POST body is empty; the key travels only in the header added above.
                var tokenResponse = await client.PostAsync(AUTH_URL, new StringContent(string.Empty));

                if (tokenResponse.IsSuccessStatusCode)
                {
                    var token = await tokenResponse.Content.ReadAsStringAsync();
                    // The body is a JSON string literal, so it is deserialized as a string to
                    // strip the quotes and escapes before it goes into the header.
                    token = JsonConvert.DeserializeObject<string>(token);

                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    // Once the token is set, the login key is taken off so later data requests
                    // carry only the bearer header.
                    if (client.DefaultRequestHeaders.Contains(AUTH_KEY))
                    {
                        client.DefaultRequestHeaders.Remove(AUTH_KEY);
                    }

                    isLogged = true;
                }

                else
                {
                    // On rejection the key header stays on the client; the next attempt removes
                    // and replaces it at the Contains check above.
                    client.DefaultRequestHeaders.Authorization = null;

                    // Callers see a failed login as this exception, not as a false result. Network
                    // errors from PostAsync also propagate out of the method.
                    throw new Exception("Nieudane logowanie do SOLMEREN.BELTETO. Dalsze komunikacja z SOLMEREN.BELTETO nie będzie możliwa");
                }
            }
            else
            {
                isLogged = true;
            }

            return isLogged;
        }

        /// <summary>
        /// Sprawdzenie istnienia jednostki redakcyjnej
        /// </summary>
        /// <param name="client">HttpClient</param>
        /// <param name="journal">Wybrany dziennik</param>
        /// <param name="unitModel">Jednostka redakcyjna do sprawdzenia</param>
        /// <param name="documentDate">Data obowiązywania pozycji redakcyjnej</param>
        /// <returns>Wynik sprawdzenia jednostki redakcyjnej</returns>
        public async Task<LegalActUnitBaseBeltetoModel> CheckUnit(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate)
        {
            // The returned flag is ignored because a failed login throws instead of returning
            // false.
            await EnsureClientIsLogged(client);

            // This is an anonymous type, so the JSON property names are exactly these identifiers.
            // includeDetails false asks for the plain check.
            var requestModel = new
            {
                unitToSearch = unitModel,
                date = documentDate,
                journal = journal,
                includeDetails = false
            };

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(CHECK_UNIT, requestModelString);

            // A 401 means the stored token is no longer accepted. Clearing Authorization makes
            // EnsureClientIsLogged fetch a new token, and the request is resent once with a newly
            // built StringContent. A second 401 is not retried and ends in the null return below.
            if (result.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                client.DefaultRequestHeaders.Authorization = null;
                await EnsureClientIsLogged(client);
                result = await client.PostAsync(CHECK_UNIT, new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json"));
            }

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                var resultModel = JsonConvert.DeserializeObject<LegalActUnitBaseBeltetoModel>(resultString);

                // A body of JSON null deserializes to null, and that case, like any non-success
                // status, yields null.
                if (resultModel != null)
                {
                    return resultModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Sprawdzenie istnienia jednostki redakcyjnej
        /// </summary>
        /// <param name="client">HttpClient</param>
        /// <param name="journal">Wybrany dziennik</param>
        /// <param name="unitModel">Jednostka redakcyjna do sprawdzenia</param>
        /// <param name="documentDate">Data obowiązywania pozycji redakcyjnej</param>
        /// <returns>Wynik sprawdzenia jednostki redakcyjnej</returns>
        public async Task<LegalActUnitBaseBeltetoModel> CheckUnitInDetails(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate)
        {
            // Same flow as CheckUnit, including the single retry on 401; the only difference in
            // the request is that includeDetails is true.
            await EnsureClientIsLogged(client);

            var requestModel = new
            {
                unitToSearch = unitModel,
                date = documentDate,
                journal = journal,
                includeDetails = true
            };

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(CHECK_UNIT, requestModelString);

            if (result.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                client.DefaultRequestHeaders.Authorization = null;
                await EnsureClientIsLogged(client);
                result = await client.PostAsync(CHECK_UNIT, new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json"));
            }

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                var resultModel = JsonConvert.DeserializeObject<LegalActUnitBaseBeltetoModel>(resultString);

                if (resultModel != null)
                {
                    return resultModel;
                }
            }

            return null;
        }

    }
}
