/*
 * Declares how callers turn a legal-act reference, given either as a regex match or as raw text,
 * into a LegalActTitleRecognitionModel, along with helpers that map a type string and clean up a
 * title.
 */
using CommonShared.Enumerations;
using CommonShared.Models.Recognition.Regulation;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.Services.Interfaces
{
    public interface ILegalActTitleRecognitionService
    {
        LegalActTitleRecognitionModel GetLegalActRecognitionModel(Match match, LegalActType legalActType, out List<LegalActTitleRecognitionModel> legalActsInTitle);
        LegalActType GetLegalActTypeFromString(string value);
        LegalActTitleRecognitionModel GetLegalActRecognitionModel(string text);
        LegalActTitleRecognitionModel GetLegalActRecognitionModelBasedOnAllActTypes(string text);

        string GetLegalActTitle(string value);
    }
}
