namespace CommonShared.Models.Recognition.Regulation.Announcement
{
    /// <summary>
    /// Result of recognising an announcement provision. LegalAct is meaningful only when
    /// IsAnnouncement is true.
    /// </summary>
    public class AnnouncementRecognitionModel
    {
        /// <summary>
        /// Czy to regulacja o ogłoszeniu aktu prawnego.
        /// </summary>
        public bool IsAnnouncement { get; set; }

        /// <summary>
        /// Model aktu prawnego, którego dotyczy ogłoszenie.
        /// </summary>
        public LegalActTitleRecognitionModel LegalAct { get; set; }
    }
}
