using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;

namespace CommonShared.Models.Recognition
{
    /// <summary>
    /// Details of a legal-basis act found in an external source, identified by its BELTETO id.
    /// </summary>
    public class LegalBasisActExternalModel
    {
        public int PrimaryLegalActBeltetoSolmerenId { get; set; }

        public BELTETOLegalActStatus Status { get; set; }

        public string StatusDetails { get; set; }

        /// <summary>
        /// This holds the full journal model, while the other legal-basis types hold the simple
        /// one.
        /// </summary>
        public JournalBeltetoModel Journal { get; set; }

        public string FullTitleInGenitive { get; set; }

        public string JournalInfoWithReferences { get; set; }
    };
}
