namespace CommonShared.Models.Recognition.Regulation.Amendment
{
    /// <summary>
    /// Result of recognising an amendment provision. ChangedLegalAct is meaningful only when
    /// IsAmendmentRegulation is true.
    /// </summary>
    public class AmendmentRecognitionModel
    {
        /// <summary>
        /// Czy to regulacja o zmianie aktu prawnego.
        /// </summary>
        public bool IsAmendmentRegulation { get; set; }

        /// <summary>
        /// Akt prawny, który zostanie zmieniony.
        /// </summary>
        public LegalActTitleRecognitionModel ChangedLegalAct { get; set; }
    }
}
