/*
 * Holds an internal act's body and number.
 */
namespace CommonShared.Models.Recognition
{
    public class LegalBasisActInternalModel
    {
        public string LegislativeBody { get; set; }
        public string Number { get; set; }
    }
}
