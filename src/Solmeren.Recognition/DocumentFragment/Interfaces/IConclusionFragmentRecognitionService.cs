using System.Collections.Generic;
using CommonShared.Models.Recognition.DocumentFragments;

namespace Solmeren.Recognition.DocumentFragment.Interfaces
{
    /// <summary>
    /// Recognises the conclusions of a court judgment and of an act that annuls another act.
    /// </summary>
    public interface IConclusionFragmentRecognitionService
    {
        List<ConclusionModel> RecognizeJudgmentConclusion(string text);

        ConclusionModel RecognizeAnnulLegalActConclusion(string text);
    }
}
