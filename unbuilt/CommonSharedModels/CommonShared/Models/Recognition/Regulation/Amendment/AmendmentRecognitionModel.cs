/*
 * Flags an amendment regulation and the act it changes.
 */
namespace CommonShared.Models.Recognition.Regulation.Amendment
{
    public class AmendmentRecognitionModel
    {
        public bool IsAmendmentRegulation { get; set; }
        public LegalActTitleRecognitionModel ChangedLegalAct { get; set; }
    }
}
