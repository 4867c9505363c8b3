/*
 * Client for the recognition service's document fragment endpoints, covering judgment fragments,
 * judgment subject matter, annulment conclusions and legal acts named in a legal basis or a title.
 * Each method first has the injected login service put a Bearer token on the caller's HttpClient.
 * It then posts a JSON request model to one fixed relative path and deserializes the reply into
 * the method's model. A non-success status or a body that deserializes to null gives null, while
 * exceptions from login, transport or malformed JSON reach the caller. The HttpClient comes from
 * the caller and is not disposed here, so its token is shared with any other service using it.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CommonShared.BrameBex.Interfaces.Recognition;
using CommonShared.Models.Recognition;
using CommonShared.Models.Recognition.DocumentFragments;
using CommonShared.Models.Recognition.DocumentFragments.Judgment;
using CommonShared.Models.Recognition.Regulation;
using Newtonsoft.Json;

namespace CommonShared.BrameBex.Services.Recognition
{
    public class DocumentFragmentRecognitionClientService : IDocumentFragmentRecognitionClientService
    {
        /// <summary>
        /// Paths without a leading slash resolve relative to the HttpClient's BaseAddress, keeping
        /// its path when that address ends in a slash.
        /// </summary>
        private const string CHECK_JUDGMENT_FRAGMENTS = "api/DocumentFragmentRecognition/CheckJudgmentFragments";
        private const string CHECK_JUDGMENT_SUBJECT_MATTER = "api/DocumentFragmentRecognition/CheckJudgmentSubjectMatter";
        private const string CHECK_ANNUL_LEGAL_ACT_CONCLUSION = "api/DocumentFragmentRecognition/CheckAnnulLegalActConclusion";
        private const string CHECK_ANNULED_LEGAL_ACT_IN_LEGAL_BASIS = "api/DocumentFragmentRecognition/CheckAnnuledLegalActInLegalBasis";
        private const string CHECK_ANNULED_LEGAL_ACT_IN_TITLE = "api/DocumentFragmentRecognition/CheckAnnuledLegalActInTitle";
        private const string CHECK_CHANGED_LEGAL_ACT_IN_TITLE = "api/DocumentFragmentRecognition/CheckChangedLegalActInTitle";

        /// <summary>
        /// Login service used before every request; it is assigned only in the constructor.
        /// </summary>
        private IRecognitionBaseClientService _recognitionBaseClientService;

        public DocumentFragmentRecognitionClientService(IRecognitionBaseClientService recognitionBaseClientService)
        {
            _recognitionBaseClientService = recognitionBaseClientService;
            // When IsNull reports that no service was injected, the class falls back to
            // RecognitionBaseClientService, so it can also be constructed with null.
            if(_recognitionBaseClientService.IsNull())
                _recognitionBaseClientService = new RecognitionBaseClientService();
        }

        /// <summary>
        /// Sends the three judgment parts together in one JudgmentFragmentsRecognitionRequestModel,
        /// in the order court composition, subject matter, conclusion, and returns the server's
        /// JudgmentFragmentsModel or null.
        /// </summary>
        public async Task<JudgmentFragmentsModel> CheckJudgmentFragments(HttpClient httpClient, string judgmentCourtComposition, string judgmentSubjectMatter, string conclusion)
        {
            // This must finish before the post because it may add the Bearer header the endpoint
            // needs; a failed login throws here, so no request is posted.
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            var requestModel = new JudgmentFragmentsRecognitionRequestModel(judgmentCourtComposition, judgmentSubjectMatter, conclusion);
            // The model is serialized with Json.NET defaults and sent as UTF-8 with an
            // application/json content type.
            StringContent content = new StringContent(
                JsonConvert.SerializeObject(requestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CHECK_JUDGMENT_FRAGMENTS, content);
            // Only 2xx statuses are read; for any other status the body is ignored and the method
            // falls through to null.
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                JudgmentFragmentsModel result = JsonConvert.DeserializeObject<JudgmentFragmentsModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                // A body of JSON null deserializes to null and also ends in the null return below,
                // so callers see one outcome for both cases.
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Wraps the single text in a SimpleRecognitionRequestModel, the same wrapper every
        /// one-string method in this class uses.
        /// </summary>
        public async Task<JudgmentSubjectMatterModel> CheckJudgmentSubjectMatter(HttpClient httpClient, string text)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            var requestModel = new SimpleRecognitionRequestModel(text);
            StringContent content = new StringContent(
                JsonConvert.SerializeObject(requestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CHECK_JUDGMENT_SUBJECT_MATTER, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                JudgmentSubjectMatterModel result = JsonConvert.DeserializeObject<JudgmentSubjectMatterModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Same request shape as the subject-matter check, posted to the annulment conclusion
        /// endpoint and read as a ConclusionModel.
        /// </summary>
        public async Task<ConclusionModel> CheckAnnulLegalActConclusion(HttpClient httpClient, string text)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            var requestModel = new SimpleRecognitionRequestModel(text);
            StringContent content = new StringContent(
                JsonConvert.SerializeObject(requestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CHECK_ANNUL_LEGAL_ACT_CONCLUSION, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                ConclusionModel result = JsonConvert.DeserializeObject<ConclusionModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Returns a LegalActTitleRecognitionModel; this method and the next two share that result
        /// type and request shape and differ only in endpoint.
        /// </summary>
        public async Task<LegalActTitleRecognitionModel> CheckAnnuledLegalActInLegalBasis(HttpClient httpClient, string text)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            var requestModel = new SimpleRecognitionRequestModel(text);
            StringContent content = new StringContent(
                JsonConvert.SerializeObject(requestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CHECK_ANNULED_LEGAL_ACT_IN_LEGAL_BASIS, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                LegalActTitleRecognitionModel result = JsonConvert.DeserializeObject<LegalActTitleRecognitionModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Posts to the title endpoint for annulled acts; null again covers both a failed status
        /// and an empty result.
        /// </summary>
        public async Task<LegalActTitleRecognitionModel> CheckAnnuledLegalActInTitle(HttpClient httpClient, string text)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            var requestModel = new SimpleRecognitionRequestModel(text);
            StringContent content = new StringContent(
                JsonConvert.SerializeObject(requestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CHECK_ANNULED_LEGAL_ACT_IN_TITLE, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                LegalActTitleRecognitionModel result = JsonConvert.DeserializeObject<LegalActTitleRecognitionModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Posts to the title endpoint for changed acts and is otherwise identical to the two
        /// methods above it.
        /// </summary>
        public async Task<LegalActTitleRecognitionModel> CheckChangedLegalActInTitle(HttpClient httpClient, string text)
        {
            await _recognitionBaseClientService.EnsureClientIsLogged(httpClient);
            var requestModel = new SimpleRecognitionRequestModel(text);
            StringContent content = new StringContent(
                JsonConvert.SerializeObject(requestModel),
                Encoding.UTF8,
                "application/json");
            HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(CHECK_CHANGED_LEGAL_ACT_IN_TITLE, content);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                LegalActTitleRecognitionModel result = JsonConvert.DeserializeObject<LegalActTitleRecognitionModel>(await httpResponseMessage.Content.ReadAsStringAsync());
                if (result != null)
                    return result;
            }

            return null;
        }
    }
}
