/*
 * Client for the recognition service's regulation checks: whether a passage amends, repeals, sets
 * entry into force or is an announcement, plus calculating an entry-into-force date. Each method
 * logs the caller's HttpClient in through the injected login service, posts a JSON request model
 * to a fixed relative path, and returns the deserialized result or null on a non-success status or
 * a null body. The four checks share RecognizeRegulationRequestModel, built from the text and an
 * optional XElement. The date calculation takes an EntryIntoForceRecognitionModel, the type
 * CheckIsEntryIntoForceRegulation returns, so that result can be passed straight back.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using CommonShared.BrameBex.Interfaces.Recognition;
using CommonShared.Models.Recognition.Regulation;
using CommonShared.Models.Recognition.Regulation.Amendment;
using CommonShared.Models.Recognition.Regulation.Announcement;
using CommonShared.Models.Recognition.Regulation.EntryIntoForce;
using CommonShared.Models.Recognition.Regulation.Repeal;
using Newtonsoft.Json;


namespace CommonShared.BrameBex.Services.Recognition
{
    public class RegulationRecognitionClientService : IRegulationRecognitionClientService
    {
        /// <summary>
        /// Slash-free paths, resolved relative to the client's BaseAddress.
        /// </summary>
        private const string CHECK_IS_AMENDING_REGULATION = "api/RegulationRecognition/CheckIsAmendingRegulation";
        private const string CHECK_IS_REPEALING_REGULATION = "api/RegulationRecognition/CheckIsRepealingRegulation";
        private const string CHECK_IS_ENTRY_INTO_FORCE_REGULATION = "api/RegulationRecognition/CheckIsEntryIntoForceRegulation";
        private const string CHECK_IS_ANNOUNCEMENT_REGULATION = "api/RegulationRecognition/CheckIsAnnouncementRegulation";
        private const string CALCULATE_ENTRY_INTO_FORCE_DATE = "api/RegulationRecognition/CalculateEntryIntoForceDate";

        /// <summary>
        /// Login service used before every request; it is assigned only in the constructor.
        /// </summary>
        private IRecognitionBaseClientService _recognitionBaseClientService;

        public RegulationRecognitionClientService(IRecognitionBaseClientService recognitionBaseClientService)
        {
            _recognitionBaseClientService = recognitionBaseClientService;
            // A login service that IsNull reports as missing is replaced by
            // RecognitionBaseClientService.
            if(_recognitionBaseClientService.IsNull())
                _recognitionBaseClientService = new RecognitionBaseClientService();
        }

        /// <summary>
        /// Czy ustęp jest treścią zmiany/uchylenia
        /// </summary>
        public async Task<AmendmentRecognitionModel> CheckIsAmendingRegulation(HttpClient httpClient, string text, XElement element = null)
        {
            // Awaited first; a failed login throws here, so no regulation request is posted.
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            // The optional element is passed to the model's constructor as given, null included.
            var recognizeRegulationRequestModel = new RecognizeRegulationRequestModel(text, element);
            StringContent content = new StringContent(
                JsonConvert.SerializeObject(recognizeRegulationRequestModel),
                Encoding.UTF8,
                "application/json");
            // Any status outside 2xx skips deserialization, and the method returns null.
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CHECK_IS_AMENDING_REGULATION, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                AmendmentRecognitionModel result = JsonConvert.DeserializeObject<AmendmentRecognitionModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                // A body of JSON null deserializes to null, giving the same null result as a
                // failed status.
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Same request as CheckIsAmendingRegulation, posted to the repeal endpoint and read as a
        /// RepealRecognitionModel.
        /// </summary>
        public async Task<RepealRecognitionModel> CheckIsRepealingRegulation(HttpClient httpClient, string text, XElement element = null)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            var recognizeRegulationRequestModel = new RecognizeRegulationRequestModel(text, element);
            StringContent content = new StringContent(
                JsonConvert.SerializeObject(recognizeRegulationRequestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CHECK_IS_REPEALING_REGULATION, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                RepealRecognitionModel result = JsonConvert.DeserializeObject<RepealRecognitionModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Same request shape, posted to the entry-into-force endpoint; like the other checks, it
        /// returns null on a failed status.
        /// </summary>
        public async Task<EntryIntoForceRecognitionModel> CheckIsEntryIntoForceRegulation(HttpClient httpClient, string text, XElement element = null)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            var recognizeRegulationRequestModel = new RecognizeRegulationRequestModel(text, element);
            StringContent content = new StringContent(
                JsonConvert.SerializeObject(recognizeRegulationRequestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CHECK_IS_ENTRY_INTO_FORCE_REGULATION, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                EntryIntoForceRecognitionModel result = JsonConvert.DeserializeObject<EntryIntoForceRecognitionModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }
            else
            {
                var responseText = await httpResponseMessage.Content.ReadAsStringAsync();
            }

            return null;
        }

        /// <summary>
        /// Same request shape, posted to the announcement endpoint and read as an
        /// AnnouncementRecognitionModel.
        /// </summary>
        public async Task<AnnouncementRecognitionModel> CheckIsAnnouncementRegulation(HttpClient httpClient, string text, XElement element = null)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            var recognizeRegulationRequestModel = new RecognizeRegulationRequestModel(text, element);
            StringContent content = new StringContent(
                JsonConvert.SerializeObject(recognizeRegulationRequestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CHECK_IS_ANNOUNCEMENT_REGULATION, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                AnnouncementRecognitionModel result = JsonConvert.DeserializeObject<AnnouncementRecognitionModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Both dates are nullable and go into the request unchanged; the reply is read as a single
        /// nullable DateTime.
        /// </summary>
        public async Task<DateTime?> CalculateEntryIntoForceDate(HttpClient httpClient,
            EntryIntoForceRecognitionModel entryIntoForceRecognitionModel, DateTime? publishDate, DateTime? actDate)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            // Bundles the recognition result with the publish date and the act date, in that
            // order, for the calculation endpoint.
            var calculateDateEntryIntoForceRequestModel =
                new CalculateDateEntryIntoForceRequestModel(entryIntoForceRecognitionModel, publishDate, actDate);

            StringContent content = new StringContent(
                JsonConvert.SerializeObject(calculateDateEntryIntoForceRequestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CALCULATE_ENTRY_INTO_FORCE_DATE, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                // Json.NET reads a JSON date string into a DateTime? with a value, and a JSON null
                // into one without.
                DateTime? result = JsonConvert.DeserializeObject<DateTime?>(await httpResponseMessage.Content.ReadAsStringAsync());
                // Only a returned date is passed on; a null reply and a failed status both end in
                // the null return.
                if (result.HasValue)
                    return result;
            }

            return null;
        }
    }
}
