/*
 * Carries the three raw text parts of a judgment that are sent for fragment recognition. Each part
 * is set once through the constructor, and any of them may be null.
 */
namespace CommonShared.Models.Recognition.DocumentFragments.Judgment
{
    public class JudgmentFragmentsRecognitionRequestModel
    {
        public string JudgmentCourtComposition { get; set; }
        public string JudgmentSubjectMatter { get; set; }
        public string Conclusion { get; set; }

        public JudgmentFragmentsRecognitionRequestModel(string judgmentCourtComposition, string judgmentSubjectMatter, string conclusion)
        {
            JudgmentCourtComposition = judgmentCourtComposition;
            JudgmentSubjectMatter = judgmentSubjectMatter;
            Conclusion = conclusion;
        }
    }
}
