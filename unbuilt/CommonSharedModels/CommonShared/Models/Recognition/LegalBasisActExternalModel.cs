/*
 * Describes an external legal act: its id, status and details, journal, genitive title and
 * formatted citation.
 */
using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;

namespace CommonShared.Models.Recognition
{
    public class LegalBasisActExternalModel
    {
        public int PrimaryLegalActBeltetoSolmerenId { get; set; }
        public BELTETOLegalActStatus Status { get; set; }
        public string StatusDetails { get; set; }
        public JournalBeltetoModel Journal { get; set; }
        public string FullTitleInGenitive { get; set; }
        public string JournalInfoWithReferences { get; set; }
    }
}
