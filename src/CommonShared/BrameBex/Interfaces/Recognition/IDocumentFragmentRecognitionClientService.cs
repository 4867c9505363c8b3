/*
 * Declares calls that send text from judgments and decisions to the recognition service and get
 * typed recognition models back. Every method takes the HttpClient first. All except
 * CheckJudgmentFragments then take a single text string.
 */
using CommonShared.Models.Recognition;
using CommonShared.Models.Recognition.DocumentFragments;
using CommonShared.Models.Recognition.DocumentFragments.Judgment;
using CommonShared.Models.Recognition.Regulation;
using System.Net.Http;
using System.Threading.Tasks;

namespace CommonShared.BrameBex.Interfaces.Recognition
{
    /// <summary>
    /// Rozpoznawanie fragmentów orzeczeń i rozstrzygnięć przez usługę rozpoznawania.
    /// </summary>
    public interface IDocumentFragmentRecognitionClientService
    {
        /// <summary>
        /// Takes three judgment parts as separate strings: court composition, subject matter and
        /// conclusion. It returns them together in one model.
        /// </summary>
        Task<JudgmentFragmentsModel> CheckJudgmentFragments(HttpClient httpClient, string judgmentCourtComposition, string judgmentSubjectMatter, string conclusion);
        Task<JudgmentSubjectMatterModel> CheckJudgmentSubjectMatter(HttpClient httpClient, string text);
        Task<ConclusionModel> CheckAnnulLegalActConclusion(HttpClient httpClient, string text);
        Task<LegalActTitleRecognitionModel> CheckAnnuledLegalActInLegalBasis(HttpClient httpClient, string text);
        Task<LegalActTitleRecognitionModel> CheckAnnuledLegalActInTitle(HttpClient httpClient, string text);
        Task<LegalActTitleRecognitionModel> CheckChangedLegalActInTitle(HttpClient httpClient, string text);
    }
}
