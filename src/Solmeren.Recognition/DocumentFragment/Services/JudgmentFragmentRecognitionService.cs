/*
 * Recognizes three independent sections of a court judgment and returns them together in one
 * model. Court composition and subject matter are parsed in this class; the conclusion section
 * goes to the conclusion service, and complained legal act titles go to the title service. The
 * subject matter is matched against up to four regex patterns in a fixed order, and the named
 * groups of the first successful match fill the model.
 */
using System;
using Solmeren.Recognition.DocumentFragment.Interfaces;
using Solmeren.Recognition.DocumentFragment.Patterns;
using Solmeren.Recognition.Shared.Services;
using CommonShared.Enumerations.Recognition;
using CommonShared.Extensions;
using CommonShared.Models.Recognition;
using CommonShared.Models.Recognition.DocumentFragments;
using CommonShared.Models.Recognition.DocumentFragments.Judgment;
using CommonShared.Models.Recognition.Regulation;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.DocumentFragment.Services
{
    public partial class JudgmentFragmentRecognitionService : BaseRecognitionService, IJudgmentFragmentRecognitionService
    {
        private readonly ITitleFromFragmentRecognitionService _titleFromFragmentRecognitionService;
        private readonly IConclusionFragmentRecognitionService _conclusionFragmentRecognitionService;

        /// <summary>
        /// Null dependencies are replaced by default instances. The default conclusion service is
        /// built with null, so it creates its own title service rather than sharing this one.
        /// </summary>
        public JudgmentFragmentRecognitionService(ITitleFromFragmentRecognitionService titleFromFragmentRecognitionService,
                                                   IConclusionFragmentRecognitionService conclusionFragmentRecognitionService)
        {
            _titleFromFragmentRecognitionService = titleFromFragmentRecognitionService;
            if (_titleFromFragmentRecognitionService.IsNull())
                _titleFromFragmentRecognitionService = new TitleFromFragmentRecognitionService(null);

            _conclusionFragmentRecognitionService = conclusionFragmentRecognitionService;
            if (_conclusionFragmentRecognitionService.IsNull())
                _conclusionFragmentRecognitionService = new ConclusionFragmentRecognitionService(null);
        }

        /// <summary>
        /// Each section is parsed only when its string is non-null and non-empty. A skipped section
        /// leaves its model property as the new JudgmentFragmentsModel sets it, and the sections
        /// never affect one another.
        /// </summary>
        public JudgmentFragmentsModel RecognizeJudgmentFragments(string judgmentCourtComposition, string judgmentSubjectMatter, string conclusion)
        {
            JudgmentFragmentsModel model = new JudgmentFragmentsModel();

            if (judgmentCourtComposition.IsNotNullOrEmpty())
                model.JudgmentCourtComposition = RecognizeJudgmentCourtComposition(judgmentCourtComposition);

            if (judgmentSubjectMatter.IsNotNullOrEmpty())
                model.JudgmentSubjectMatter = RecognizeJudgmentSubjectMatter(judgmentSubjectMatter);

            if (conclusion.IsNotNullOrEmpty())
                model.Conclusions = _conclusionFragmentRecognitionService.RecognizeJudgmentConclusion(conclusion);

            return model;
        }
        /// <summary>
        /// When no pattern matches, an empty model is returned rather than null.
        /// </summary>
        public JudgmentSubjectMatterModel RecognizeJudgmentSubjectMatter(string text)
        {
            JudgmentSubjectMatterModel result = new JudgmentSubjectMatterModel();

            Match match = GetJudgmentSubjectMatterMatch(text);

            if (match.Success)
            {
                SetJudgmentSubjectMatterModel(result, match);
            }

            return result;
        }

        /// <summary>
        /// Each named group is copied only when it captured at least one character, so absent
        /// details keep the model's defaults. IsCassationAppeal is only ever set to true here,
        /// never to false.
        /// </summary>
        private void SetJudgmentSubjectMatterModel(JudgmentSubjectMatterModel model, Match match)
        {
            Group cassationAppealGroup = GetGroup(match.Groups, "IS_CASSATION_APPEAL");

            if (cassationAppealGroup.Success && cassationAppealGroup.Length > 0)
            {
                model.IsCassationAppeal = true;
            }

            Group dateGroup = GetGroup(match.Groups, "DATE");

            if (dateGroup.Success && dateGroup.Length > 0)
            {
                model.Date = dateGroup.Value.GetDateByString();
            }


            Group placeGroup = GetGroup(match.Groups, "PLACE");

            if (placeGroup.Success && placeGroup.Length > 0)
            {
                model.Place = placeGroup.Value;
            }


            Group complainantGroup = GetGroup(match.Groups, "COMPLAINANT");

            if (complainantGroup.Success && complainantGroup.Length > 0)
            {
                model.Complainant = complainantGroup.Value;
            }


            Group complainedRegulationsGroup = GetGroup(match.Groups, "COMPLAINED_REGULATION");

            if (complainedRegulationsGroup.Success && complainedRegulationsGroup.Length > 0)
            {
                model.ComplainedRegulations = complainedRegulationsGroup.Value;
            }


            Group complainedLegalActsGroup = GetGroup(match.Groups, "COMPLAINED_LEGAL_ACTS");

            // The captured legal acts text goes to the title service, whose list replaces
            // LegalActTitleRecognitions.
            if (complainedLegalActsGroup.Success && complainedLegalActsGroup.Length > 0)
            {
                model.LegalActTitleRecognitions =
                    _titleFromFragmentRecognitionService.GetComplainedJudgmentLegalActTitles(complainedLegalActsGroup.Value);
            }
        }

        /// <summary>
        /// Patterns are tried in order, from the one with a place, through variants without a place
        /// or with the place after the date. The first success wins, so later patterns never see a
        /// text an earlier one matched. If all four fail, the last failed Match is returned and
        /// callers must check Success.
        /// </summary>
        private Match GetJudgmentSubjectMatterMatch(string text)
        {
            Match match = new Regex(JudgmentPatterns.JudgmentSubjectMatterDetailsPattern, regOptionsWithSingleLine).Match(text);

            if (!match.Success)
            {
                match = new Regex(JudgmentPatterns.JudgmentSubjectMatterDetailsWithoutPlacePattern, regOptionsWithSingleLine).Match(text);
            }

            if (!match.Success)
            {
                match = new Regex(JudgmentPatterns.JudgmentSubjectMatterDetailsPlaceAfterDatePattern, regOptionsWithSingleLine).Match(text);
            }

            if (!match.Success)
            {
                match = new Regex(JudgmentPatterns.JudgmentSubjectMatterDetailsWithoutPlace2Pattern, regOptionsWithSingleLine).Match(text);
            }

            return match;
        }

    }
}
