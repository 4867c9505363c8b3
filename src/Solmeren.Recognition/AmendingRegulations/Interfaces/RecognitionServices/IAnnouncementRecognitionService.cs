/*
 * Contract for announcement recognition from plain text or an XML element, with both returning the
 * same model type.
 */
using CommonShared.Models.Recognition.Regulation.Announcement;
using System.Xml.Linq;

namespace Solmeren.Recognition.AmendingRegulations.Interfaces.RecognitionServices
{
    public interface IAnnouncementRecognitionService
    {
        AnnouncementRecognitionModel Recognize(string text);

        AnnouncementRecognitionModel Recognize(XElement element);
    }
}
