/*
 * Talks to the licence-key endpoints: one call asks the server whether a key is valid, the other
 * reports a key as used. Both get a token through a per-call TokenController, post a JSON body and
 * read the reply with plain GetResponse rather than BetterGetResponse. They differ in how a
 * negative answer from the server comes out: CheckLicenseKey reports it in the object it returns,
 * while UsedSave throws it.
 */
namespace Solmeren.Crm.Client
{
    using System;
    using System.IO;
    using Solmeren.Common.Crm;
    using Solmeren.Crm.NotifyClient;
    using Newtonsoft.Json;

    public class KeyController : BaseController
    {
        private string REST_URL_CHECK => Utils.URL_PREFIX + "key/check";
        private string REST_URL_USED_SAVE => Utils.URL_PREFIX + "key/used/save";

        /// <summary>
        /// An empty key throws; a server rejection is returned as IsLicenceValid false with the
        /// server's message, not thrown.
        /// </summary>
        public LicenseValidationResponse CheckLicenseKey(string key)
        {
            var result = new LicenseValidationResponse();

            // Null or empty keys fail before a token is fetched, so they cause no network traffic.
            if (string.IsNullOrEmpty(key))
            {
                throw new Exception("Nie przekazano klucza do weryfikacji!");
            }

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL_CHECK, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    // The key is wrapped in a KeyCheck object, and its JSON form is the whole
                    // body.
                    stream.Write((new KeyCheck { Key = key }).ToJson());
                    stream.Flush();
                    stream.Close();

                    // Plain GetResponse: an HTTP error status throws WebException before any
                    // parsing.
                    using (var response = new StreamReader(httpRequest.GetResponse().GetResponseStream()))
                    {
                        var validationStatus = response.ReadToEnd().FromJson<KeyCheckResult>();
                        // Only the Result flag decides validity; on success the server's Message
                        // is not copied, so Message keeps whatever the new object started with.
                        if (!validationStatus.Result)
                        {
                            result.IsLicenceValid = false;
                            result.Message = validationStatus.Message;
                            return result;
                        }
                        else
                        {
                            result.IsLicenceValid = true;
                            return result;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true on success; a false result from the server is thrown with its message, so
        /// false is never returned.
        /// </summary>
        public bool UsedSave(KeyUsedSave e)
        {
            // Null is rejected before any token request.
            if (e == null)
                throw new ArgumentNullException(nameof(e));

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL_USED_SAVE, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    // The caller's object is serialized as it is, so every field it carries is
                    // sent.
                    stream.Write(e.ToJson());
                    stream.Flush();
                    stream.Close();

                    using (var response = new StreamReader(httpRequest.GetResponse().GetResponseStream()))
                    {
                        var validationStatus = response.ReadToEnd().FromJson<KeyUsedSaveResult>();
                        if (validationStatus.Result)
                            return true;
                        // A false Result becomes a plain Exception whose message is the server's
                        // text.
                        throw new Exception(validationStatus.Message);
                    }
                }
            }
        }
    }
}
