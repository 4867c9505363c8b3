/*
 * Client for the recognition service's legal basis checks. All three methods log the caller's
 * HttpClient in through the injected login service and fill one LegalBasisFullCheckRequestModel.
 * Each then posts the model as UTF-8 JSON and returns the deserialized LegalBasisFullCheckModel,
 * or null on a non-success status or a null body. The first two send the same fields and differ
 * only in endpoint, while the third sends an act title and regulations text instead of a legal
 * basis string.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CommonShared.BrameBex.Interfaces.Recognition;
using CommonShared.Models.Recognition;
using Newtonsoft.Json;

namespace CommonShared.BrameBex.Services.Recognition
{
    public class LegalBasisRecognitionClientService : ILegalBasisRecognitionClientService
    {
        /// <summary>
        /// These paths start with a slash, so they resolve from the root of the BaseAddress host
        /// and drop any path the base has, unlike the slash-free paths of the other recognition
        /// clients.
        /// </summary>
        private const string LEGAL_BASIS_FULL_CHECK = "/api/LegalBasisRecognition/LegalBasisFullCheck/";
        private const string LEGAL_BASIS_CHECK_WITHOUT_CHECK_IN_BELTETO = "/api/LegalBasisRecognition/LegalBasisCheckWithoutCheckInBelteto/";
        private const string LEGAL_BASIS_FULL_CHECK_FROM_TITLE_AND_REGULATIONS_TEXT = "/api/LegalBasisRecognition/LegalBasisFullCheckFromTitleAndRegulationsText/";

        private readonly IRecognitionBaseClientService _recognitionBaseClientService;

        public LegalBasisRecognitionClientService(IRecognitionBaseClientService recognitionBaseClientService)
        {
            _recognitionBaseClientService = recognitionBaseClientService;
            // Falls back to RecognitionBaseClientService when IsNull reports that no login service
            // was injected.
            if (_recognitionBaseClientService.IsNull())
                _recognitionBaseClientService = new RecognitionBaseClientService();
        }

        /// <summary>
        /// The optional arguments default to no journal symbol and both flags false; validFrom goes
        /// into the model's Date field.
        /// </summary>
        public async Task<LegalBasisFullCheckModel> LegalBasisFullCheck(HttpClient client, string legalBasis, DateTime validFrom,
            string journalSymbolToCheckInSpartakus = null, bool checkAlsoForActualDate = false, bool checkInAttachments = false)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(client);
            // The legal basis text passes through ReplaceSuperScriptChars before sending, so the
            // server receives that method's output rather than the caller's string.
            var requestModel = new LegalBasisFullCheckRequestModel()
            {
                LegalBasisText = legalBasis.ReplaceSuperScriptChars(),
                Date = validFrom,
                JournalSymbolToCheckInSpartakus = journalSymbolToCheckInSpartakus,
                CheckAlsoForActualDate = checkAlsoForActualDate,
                CheckInAttachments = checkInAttachments
            };

            StringContent content = new StringContent(
                JsonConvert.SerializeObject(requestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await client.PostAsync(LEGAL_BASIS_FULL_CHECK, content);
            // Any non-2xx status skips reading the body and ends in the null return.
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                LegalBasisFullCheckModel result = JsonConvert.DeserializeObject<LegalBasisFullCheckModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Builds exactly the same request as LegalBasisFullCheck and differs only in endpoint, so
        /// a change to the model's fields must be made in both.
        /// </summary>
        public async Task<LegalBasisFullCheckModel> LegalBasisCheckWithoutCheckInBelteto(HttpClient client, string legalBasis, DateTime validFrom,
            string journalSymbolToCheckInSpartakus = null, bool checkAlsoForActualDate = false, bool checkInAttachments = false)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(client);
            var requestModel = new LegalBasisFullCheckRequestModel()
            {
                LegalBasisText = legalBasis.ReplaceSuperScriptChars(),
                Date = validFrom,
                JournalSymbolToCheckInSpartakus = journalSymbolToCheckInSpartakus,
                CheckAlsoForActualDate = checkAlsoForActualDate,
                CheckInAttachments = checkInAttachments
            };

            StringContent content = new StringContent(
                JsonConvert.SerializeObject(requestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await client.PostAsync(LEGAL_BASIS_CHECK_WITHOUT_CHECK_IN_BELTETO, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                LegalBasisFullCheckModel result = JsonConvert.DeserializeObject<LegalBasisFullCheckModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Takes the act title and regulations text separately and has no actual-date flag, so
        /// CheckAlsoForActualDate keeps the model's default.
        /// </summary>
        public async Task<LegalBasisFullCheckModel> LegalBasisFullCheckFromTitleAndRegulationsText(HttpClient client, string legalBasisActTitle,
            string regulationsText, DateTime validFrom,
            string journalSymbolToCheckInSpartakus = null, bool checkInAttachments = false)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(client);
            // Only the regulations text goes through ReplaceSuperScriptChars; the title is sent as
            // given, and LegalBasisText is left unset.
            var requestModel = new LegalBasisFullCheckRequestModel()
            {
                LegalBasisActTitle = legalBasisActTitle,
                RegulationsString = regulationsText.ReplaceSuperScriptChars(),
                Date = validFrom,
                JournalSymbolToCheckInSpartakus = journalSymbolToCheckInSpartakus,
                CheckInAttachments = checkInAttachments,
            };

            StringContent content = new StringContent(
                JsonConvert.SerializeObject(requestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await client.PostAsync(LEGAL_BASIS_FULL_CHECK_FROM_TITLE_AND_REGULATIONS_TEXT, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                // A body of JSON null deserializes to null and is returned as null, the same
                // result as a failed status.
                LegalBasisFullCheckModel result = JsonConvert.DeserializeObject<LegalBasisFullCheckModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }

            return null;

        }
    }
}
