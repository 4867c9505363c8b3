/*
 * Decides whether a text, or an XML element's text, is an announcement and, if it is, recognizes
 * the legal act it names. Recognize checks the announcement pattern, trims the text down to the
 * title span, and passes that span to the legal act title service, whose model becomes the
 * result's LegalAct.
 */
using System;
using Solmeren.Recognition.AmendingRegulations.Interfaces.RecognitionServices;
using Solmeren.Recognition.Services.Interfaces;
using Solmeren.Recognition.Services.Services;
using Solmeren.Recognition.Shared.Services;
using CommonShared.Models.Recognition.Regulation.Announcement;
using System;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Solmeren.Recognition.AmendingRegulations.Consts.RegularExpressionPatterns;

namespace Solmeren.Recognition.AmendingRegulations.Services.RecognitionServices
{
    public class AnnouncementRecognitionService : BaseRecognitionService, IAnnouncementRecognitionService
    {
        private readonly ILegalActTitleRecognitionService _legalActRecognitionService;

        public AnnouncementRecognitionService(ILegalActTitleRecognitionService legalActRecognitionService)
        {
            _legalActRecognitionService = legalActRecognitionService;

            // When IsNull reports no injected service, a LegalActTitleRecognitionService built
            // with null is used so that Recognize always has a service to call.
            if (_legalActRecognitionService.IsNull())
            {
                _legalActRecognitionService = new LegalActTitleRecognitionService(null);
            }
        }

        public AnnouncementRecognitionModel Recognize(string text)
        {
            // Texts that fail the announcement pattern return this model untouched, with
            // IsAnnouncement and LegalAct left at their defaults.
            var result = new AnnouncementRecognitionModel();

            if (IsAnnouncement(text))
            {
                result.IsAnnouncement = true;
                var txt = TrimTextWithValueBeforeAndAfterTitle(text);
                result.LegalAct = _legalActRecognitionService.GetLegalActRecognitionModel(txt);
            }

            return result;
        }

        public AnnouncementRecognitionModel Recognize(XElement element)
        {
            return Recognize(element.Value);
        }

        private string TrimTextWithValueBeforeAndAfterTitle(string text)
        {
            string result = text;

            Regex re = new Regex(AnnouncementPatterns.AfterLegalActTitleTextPattern, regOptionsWithSingleLine);
            Match match = re.Match(text);

            if (match.Success)
            {
                // The tail is cut first so that the second pattern only searches the part that
                // comes before the after-title text.
                result = text.Substring(0, match.Index);
            }

            re = new Regex(AnnouncementPatterns.BeforLegalActTitleTextPattern, regOptionsWithSingleLine);
            match = re.Match(result);

            if (match.Success)
            {
                // This keeps everything after the match; for example, a match at index 5 with
                // length 10 leaves the text from index 15 on.
                result = result.Substring(match.Index + match.Length);
            }

            return result;
        }
        private bool IsAnnouncement(string text)
        {
            Regex re = new Regex(AnnouncementPatterns.IsAnnouncementRegulationPattern, regOptionsWithSingleLine);
            // Any match anywhere in the text counts as an announcement.
            return re.IsMatch(text);
        }
    }
}
