using CommonShared.Models.Recognition.DocumentFragments.Judgment;

namespace Solmeren.Recognition.DocumentFragment.Interfaces
{
    /// <summary>
    /// Recognises the three fragments of a court judgment: the court composition, the subject
    /// matter and the conclusions.
    /// </summary>
    public interface IJudgmentFragmentRecognitionService
    {
        JudgmentFragmentsModel RecognizeJudgmentFragments(string judgmentCourtComposition, string judgmentSubjectMatter, string conclusion);

        JudgmentSubjectMatterModel RecognizeJudgmentSubjectMatter(string text);

        JudgmentCourtCompositionModel RecognizeJudgmentCourtComposition(string text);
    }
}
