/*
 * Groups the recognised parts of a judgment: subject matter, court composition and conclusions.
 */
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.DocumentFragments.Judgment
{
    public class JudgmentFragmentsModel
    {
        public JudgmentSubjectMatterModel JudgmentSubjectMatter { get; set; }

        public JudgmentCourtCompositionModel JudgmentCourtComposition { get; set; }

        /// <summary>
        /// This list is not initialised and may be null.
        /// </summary>
        public List<ConclusionModel> Conclusions { get; set; }
    }
}
