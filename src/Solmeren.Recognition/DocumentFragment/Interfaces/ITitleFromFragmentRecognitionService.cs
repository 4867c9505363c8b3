using System.Collections.Generic;
using CommonShared.Models.Recognition.Regulation;

namespace Solmeren.Recognition.DocumentFragment.Interfaces
{
    /// <summary>
    /// Finds the titles of the complained legal acts in a fragment of a judgment or of an act that
    /// annuls another act.
    /// </summary>
    public interface ITitleFromFragmentRecognitionService
    {
        List<LegalActTitleRecognitionModel> GetComplainedJudgmentLegalActTitles(string text);

        List<LegalActTitleRecognitionModel> GetComplainedLegalActTitles(string text);
    }
}
