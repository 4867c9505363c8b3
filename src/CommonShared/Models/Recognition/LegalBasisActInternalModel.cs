/*
 * Holds the issuing body and act number of an act.
 */
using CommonShared.Enumerations;

namespace CommonShared.Models.Recognition
{
    public class LegalBasisActInternalModel
    {
        public string LegislativeBody { get; set; }

        public string Number { get; set; }
    }
}
