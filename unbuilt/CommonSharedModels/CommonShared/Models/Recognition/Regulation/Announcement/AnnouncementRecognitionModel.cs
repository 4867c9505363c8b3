/*
 * Flags an announcement and the act it concerns.
 */
namespace CommonShared.Models.Recognition.Regulation.Announcement
{
    public class AnnouncementRecognitionModel
    {
        public bool IsAnnouncement { get; set; }
        public LegalActTitleRecognitionModel LegalAct { get; set; }
    }
}
