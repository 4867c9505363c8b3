/*
 * Carries the three raw text fragments of a judgment that are sent for recognition.
 */
namespace CommonShared.Models.Recognition.DocumentFragments.Judgment
{
    public class JudgmentFragmentsRecognitionRequestModel
    {
        public string JudgmentCourtComposition { get; set; }

        public string JudgmentSubjectMatter { get; set; }

        public string Conclusion { get; set; }

        /// <summary>
        /// The parameter order is composition, then subject matter, then conclusion; swapping them
        /// silently misassigns the text.
        /// </summary>
        public JudgmentFragmentsRecognitionRequestModel(string judgmentCourtComposition, string judgmentSubjectMatter, string conclusion)
        {
            JudgmentCourtComposition = judgmentCourtComposition;
            JudgmentSubjectMatter = judgmentSubjectMatter;
            Conclusion = conclusion;
        }
    }
}
