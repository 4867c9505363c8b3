/*
 * Decides whether a text repeals legal acts and, if so, which ones. Recognize runs
 * IsRepealRegulation first and only on success fills the model through SetRepealRecognitionModel,
 * which picks the many-acts or single-act path by the IsRepealManyPattern test. Both paths read
 * the act type from the repeal phrase. They then search for references with
 * FullLegalActInfoPattern, falling back to FullLawInfo, and pass matches to
 * AddLegalActToRecognizeModel. That method builds the act models through the title service and
 * appends them to the shared LegalActs list, whose earlier entries can lend a missing body name.
 */
using Solmeren.Recognition.AmendingRegulations.Consts.RegularExpressionPatterns;
using Solmeren.Recognition.AmendingRegulations.Interfaces.RecognitionServices;
using Solmeren.Recognition.Services.Services;
using Solmeren.Recognition.Shared.Patterns;
using Solmeren.Recognition.Shared.Services;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Models.Recognition.Regulation;
using CommonShared.Models.Recognition.Regulation.Repeal;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Solmeren.Recognition.Services.Interfaces;

namespace Solmeren.Recognition.AmendingRegulations.Services.RecognitionServices
{
    public class RepealRecognitionService : BaseRecognitionService, IRepealRecognitionService
    {
        /// <summary>
        /// Parses act types and turns reference matches into act models; it is assigned only in the
        /// constructor.
        /// </summary>
        private ILegalActTitleRecognitionService _legalActRecognitionService;

        public RepealRecognitionService(ILegalActTitleRecognitionService legalActRecognitionService)
        {
            this._legalActRecognitionService = legalActRecognitionService;

            // When the injected service is reported missing, a LegalActTitleRecognitionService
            // created with a null argument takes its place, so later calls on the field have an
            // object to call.
            if (this._legalActRecognitionService.IsNull())
            {
                this._legalActRecognitionService = new LegalActTitleRecognitionService(null);
            }
        }

        /// <summary>
        /// Metoda rozpoznaje czy w tekście występuje uchylenie
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public RepealRecognitionModel Recognize(string text)
        {
            // When no repeal is found, this new model is returned with nothing added to it.
            var resultModel = new RepealRecognitionModel();

            if (this.IsRepealRegulation(text))
            {
                resultModel.IsRepealRegulation = true;
                this.SetRepealRecognitionModel(resultModel, text);
            }

            return resultModel;
        }

        /// <summary>
        /// Metoda wyłapuje informację o urchyleniu
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public RepealRecognitionModel Recognize(XElement element)
        {
            // XElement.Value joins all descendant text with no separators, so the text path sees
            // one string; a null element throws here.
            return this.Recognize(element.Value);
        }       

        /// <summary>
        /// Rozpoznaje wystąpienia uchylenia
        /// </summary>
        /// <param name="recognizeModel"></param>
        /// <param name="text"></param>
        private void SetRepealRecognitionModel(RepealRecognitionModel recognizeModel, string text)
        {

            recognizeModel.IsRepealManyRegulation = this.IsRepealManyRegulations(text);

            if (recognizeModel.IsRepealManyRegulation)
            {
                var regex = new Regex(RepealPatterns.IsRepealManyPattern, regOptionsWithSingleLine);
                var match = regex.Match(text);

                if (match.Success)
                {
                    // The act type is optional here, because the many-acts pattern can end at a
                    // colon with no type; in that case LegalActType.nieokreslony is passed on.
                    var legalActTypeGroup = this.GetGroup(match.Groups, "LEGAL_ACT_TYPE");
                    var legalActType = LegalActType.nieokreslony;

                    if (legalActTypeGroup.Success)
                    {
                        legalActType = this._legalActRecognitionService.GetLegalActTypeFromString(legalActTypeGroup.Value);
                    }

                    // The reference search starts at the repeal phrase, with Multiline added to
                    // the plain options instead of the Singleline set used for detection.
                    var repealIndex = match.Index;
                    var regexLegalAct = new Regex(BasePatterns.FullLegalActInfoPattern, this.regOptions | RegexOptions.Multiline);
                    match = regexLegalAct.Match(text, repealIndex);

                    // FullLawInfo is tried only when FullLegalActInfoPattern finds nothing after
                    // the phrase, so one text never mixes matches from both patterns.
                    if (!match.Success)
                    {
                        var regexAct = new Regex(BasePatterns.FullLawInfo, this.regOptions | RegexOptions.Multiline);
                        match = regexAct.Match(text, repealIndex);
                    }

                    // Every match from the repeal phrase onwards is added; acts mentioned before the
                    // repeal phrase are skipped.
                    while (match.Success)
                    {
                        this.AddLegalActToRecognizeModel(recognizeModel, match, legalActType, true);
                        match = match.NextMatch();
                    }

                    return;
                }
            }
            else
            {
                var regex = new Regex(RepealPatterns.RepealPattern, regOptionsWithSingleLine);
                var match = regex.Match(text);

                if (match.Success)
                {
                    var legalActTypeGroup = this.GetGroup(match.Groups, "LEGAL_ACT_TYPE");
                    var legalActType = this._legalActRecognitionService.GetLegalActTypeFromString(legalActTypeGroup.Value);

                    // The text is cut at the act type, so the reference search cannot pick up an
                    // act named before the repeal phrase.
                    text = text.Substring(legalActTypeGroup.Index);
                    var regexLegalAct = new Regex(BasePatterns.FullLegalActInfoPattern, regOptionsWithSingleLine);

                    match = regexLegalAct.Match(text);

                    if (!match.Success)
                    {
                        var regexAct = new Regex(BasePatterns.FullLawInfo, regOptionsWithSingleLine);
                        match = regexAct.Match(text);
                    }

                    // Only the first reference is added, and it is added without body-name
                    // inheritance.
                    if (match.Success)
                    {
                        this.AddLegalActToRecognizeModel(recognizeModel, match, legalActType);
                    }
                }
            }
        }

        /// <summary>
        /// Appends the act built from the match first, and then any titles the title service
        /// returns through the out list.
        /// </summary>
        private void AddLegalActToRecognizeModel(RepealRecognitionModel recognizeModel, Match match, LegalActType legalActType, bool isMultiple = false)
        {
            var legalActs = this._legalActRecognitionService.GetLegalActRecognitionModel(match, legalActType, out var legalActTitles);

            if (isMultiple)
            {
                // Applies in the many-acts path only: a nameless act takes the body name of the
                // first entry already in LegalActs that has one, titles included. Example: entries
                // A with body 'X' and then B with none give B 'X'.
                if (legalActs.LegislativeBodyName.IsNullOrEmpty())
                {
                    if (recognizeModel.LegalActs.Any(x => x.LegislativeBodyName.IsNotNullOrEmpty()))
                    {
                        var organ = recognizeModel.LegalActs.Where(x => x.LegislativeBodyName.IsNotNullOrEmpty()).First().LegislativeBodyName;
                        legalActs.LegislativeBodyName = organ;
                    }
                }
            }

            recognizeModel.LegalActs.Add(legalActs);

            if (legalActTitles.Any())
            {
                recognizeModel.LegalActs.AddRange(legalActTitles);
            }
        }

        /// <summary>
        /// Uses the same pattern and options as the many-acts branch, so the branch's own match
        /// always succeeds.
        /// </summary>
        private bool IsRepealManyRegulations(string text)
        {
            var regex = new Regex(RepealPatterns.IsRepealManyPattern, regOptionsWithSingleLine);

            if (regex.Match(text).Success)
            {
                return true;
            }

            return false;
        }

        private bool IsRepealRegulation(string text)
        {
            var regex = new Regex(RepealPatterns.IsRepealRegulationPattern, regOptionsWithSingleLine);

            var match = regex.Match(text);

            if (match.Success)
            {
                var noRepealRegex = new Regex(RepealPatterns.NoRepealPattern, regOptionsWithSingleLine);

                var noRepealMatch = noRepealRegex.Match(text);

                // Only the first match of each pattern is compared. Example: no-repeal wording at
                // index 10 and a repeal at 40 give false, while the reverse keeps the repeal. An
                // equal index also keeps it, because the comparison is strict.
                if (noRepealMatch.Success && (match.Index > noRepealMatch.Index))
                {
                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
