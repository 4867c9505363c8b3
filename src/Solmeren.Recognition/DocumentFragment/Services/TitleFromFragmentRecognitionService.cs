using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CommonShared.Enumerations;
using CommonShared.Models.Recognition.Regulation;
using Solmeren.Recognition.DocumentFragment.Interfaces;
using Solmeren.Recognition.DocumentFragment.Patterns;
using Solmeren.Recognition.Services.Interfaces;
using Solmeren.Recognition.Services.Services;
using Solmeren.Recognition.Shared.Services;

namespace Solmeren.Recognition.DocumentFragment.Services
{
    /// <summary>
    /// Cuts a fragment at each complained act ("uchwałę Rady Gminy ... z dnia ... w sprawie ...")
    /// and reads every part with the legal act title recognition.
    /// </summary>
    public class TitleFromFragmentRecognitionService : BaseRecognitionService, ITitleFromFragmentRecognitionService
    {
        private readonly ILegalActTitleRecognitionService _legalActTitleRecognitionService;

        /// <summary>
        /// A null dependency is replaced by a LegalActTitleRecognitionService with its own journal
        /// parser.
        /// </summary>
        public TitleFromFragmentRecognitionService(ILegalActTitleRecognitionService legalActTitleRecognitionService)
        {
            _legalActTitleRecognitionService = legalActTitleRecognitionService;
            if (_legalActTitleRecognitionService == null)
            {
                _legalActTitleRecognitionService = new LegalActTitleRecognitionService(null);
            }
        }

        /// <summary>
        /// The acts complained in a judgment. Court rulings named in it (the judgment under a
        /// cassation appeal) are not complained acts and are left out.
        /// </summary>
        public List<LegalActTitleRecognitionModel> GetComplainedJudgmentLegalActTitles(string text)
        {
            return GetLegalActTitles(text).Where(x => x.LegalActType != LegalActType.wyrok && x.LegalActType != LegalActType.postanowienie).ToList();
        }

        /// <summary>
        /// The acts named in the conclusion of an act that annuls another act.
        /// </summary>
        public List<LegalActTitleRecognitionModel> GetComplainedLegalActTitles(string text)
        {
            return GetLegalActTitles(text);
        }

        /// <summary>
        /// Each act runs from its type word to the next act's type word; a part whose title cannot
        /// be read (a bare "zaskarżonej uchwały") gives nothing.
        /// </summary>
        private List<LegalActTitleRecognitionModel> GetLegalActTitles(string text)
        {
            var result = new List<LegalActTitleRecognitionModel>();
            if (string.IsNullOrEmpty(text))
            {
                return result;
            }

            var starts = new Regex(LegalActTitleFromFragmentPatterns.ComplainedLegalActStart, regOptionsWithSingleLine).Matches(text).Cast<Match>().ToList();
            for (int i = 0; i < starts.Count; i++)
            {
                var typeGroup = GetGroup(starts[i].Groups, "LEGAL_ACT_TYPE");
                int end = i + 1 < starts.Count ? starts[i + 1].Index : text.Length;
                var part = text.Substring(typeGroup.Index, end - typeGroup.Index);
                var model = _legalActTitleRecognitionService.GetLegalActRecognitionModel(part);
                if (model != null && !string.IsNullOrEmpty(model.Subject))
                {
                    model.LegalActType = _legalActTitleRecognitionService.GetLegalActTypeFromString(typeGroup.Value);
                    model.LegalActTitleStartIndex = typeGroup.Index;
                    result.Add(model);
                }
            }

            return result;
        }
    }
}
