/*
 * Bundles the recognized parts of a judgment. None of its members is initialized here.
 */
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.DocumentFragments.Judgment
{
    public class JudgmentFragmentsModel
    {
        public JudgmentSubjectMatterModel JudgmentSubjectMatter { get; set; }
        public JudgmentCourtCompositionModel JudgmentCourtComposition { get; set; }
        public List<ConclusionModel> Conclusions { get; set; }
    }
}
