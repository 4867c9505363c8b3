/*
 * Checks a license key and records a key activation against the CRM REST API. Each public method
 * gets a bearer token from TokenController, builds an authorized POST with Utils.GetRequest,
 * writes a JSON body and closes the request stream, then reads and deserializes the JSON reply.
 * The body has to be written and closed before GetResponse is called, because that call sends it.
 * An HTTP error status makes GetResponse throw a WebException, which reaches the caller unchanged.
 */
using System;
using System.IO;
using Solmeren.Common.Crm;
using Solmeren.Extensions.Json;

namespace Solmeren.Crm.NotifyClient
{
    public class KeyController : BaseController
    {
        /// <summary>
        /// Adres punktu końcowego REST do sprawdzania czy klucz licencyjny jest ok.
        /// </summary>
        private string REST_URL_CHECK
        {
            get
            {
                return Utils.URL_PREFIX + "key/check";
            }
        }

        /// <summary>
        /// Adres punktu końcowego REST do zapisania informacji o aktywacji klucza przez konsumenta.
        /// </summary>
        private string REST_URL_USED_SAVE
        {
            get
            {
                return Utils.URL_PREFIX + "key/used/save";
            }
        }

        /// <summary>
        /// Sprawdzanie czy podany klucz licencyjny jest prawidłowy.
        /// </summary>
        /// <param name="key">Klucz licencyjny</param>
        /// <returns>Informacja czy klucz jest OK oraz opcjonalny  tekst błędu jeśli go znaleziono</returns>
        public LicenseValidationResponse CheckLicenseKey(string key)
        {
            // IsLicenceValid starts as false, so IsLicenceOnBlackList reads true until the server
            // confirms the key.
            LicenseValidationResponse response = new LicenseValidationResponse();
            // Null or empty keys fail before any network call. Whitespace-only keys pass through
            // and go to the server.
            if (string.IsNullOrEmpty(key))
            {
                throw new Exception("Nie przekazano klucza do weryfikacji!");
            }
            using (TokenController token = new TokenController())
            {
                // TokenController caches the token in static fields for one hour, so repeated
                // checks skip the OAuth round trip. If it cannot fetch a token, it throws a
                // wrapped exception.
                string currentToken = token.GetToken();
                var request = Utils.GetRequest(REST_URL_CHECK, currentToken);
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // The request body is an object with a single checkKey field, serialized by
                    // the ToJson extension.
                    var req = new KeyCheck {
                        checkKey = key
                    };
                    streamWriter.Write(req.ToJson());
                    streamWriter.Flush();
                    // Closing the writer also closes the request stream, which finishes the body
                    // before the response is requested.
                    streamWriter.Close();
                    var httpResponse = (System.Net.HttpWebResponse)request.GetResponse();
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();
                        var crm_result = result.FromJson<KeyCheckResult>();
                        // When the server rejects the key, its message is copied into Message and
                        // the method returns early.
                        if (!crm_result.Result)
                        {
                            response.IsLicenceValid = false;
                            response.Message = crm_result.message;
                            return response;
                        }
                        // On success Message is left null.
                        response.IsLicenceValid = true;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Zapisuje po stronie CRM informację o aktywacji klucza przez konsumenta.
        /// </summary>
        /// <param name="usedSave">Obiekt klasy KeyUsedSave z danymi aktywacji klucza.</param>
        /// <returns>true jeśli zapis się powiódł</returns>
        public bool UsedSave(KeyUsedSave usedSave)
        {
            // Only null is rejected here. The object's fields are not checked.
            if (usedSave == null)
            {
                throw new Exception("Nie przekazano obiektu KeyUsedSave!");
            }
            using (TokenController token = new TokenController())
            {
                string currentToken = token.GetToken();
                var request = Utils.GetRequest(REST_URL_USED_SAVE, currentToken);
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // The whole KeyUsedSave object is serialized as it is and sent as the body.
                    streamWriter.Write(usedSave.ToJson());
                    streamWriter.Flush();
                    streamWriter.Close();
                    var httpResponse = (System.Net.HttpWebResponse)request.GetResponse();
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();
                        var retVal = result.FromJson<KeyUsedSaveResult>();
                        // A false Result throws an exception carrying the server's message. This
                        // method therefore either returns true or throws; it never returns false.
                        if (retVal.Result)
                        {
                            return true;
                        }
                        throw new Exception(retVal.message);
                    }
                }
            }
        }
    }
}
