/*
 * Holds the result of a legal-basis check: the act tree and the corrected fragments and default
 * text, plus variants for the current date.
 */
using System.Collections.Generic;

namespace CommonShared.Models.Recognition
{
    public class LegalBasisFullCheckModel
    {
        public List<LegalBasisActFullCheckModel> LegalBasisActsTree { get; set; }
        public List<CorrectLegalBasisTextFragment> CorrectLegalBasisFragments { get; set; }
        public List<CorrectLegalBasisTextFragment> CorrectLegalBasisFragmentsForActualDate { get; set; }
        public string DefaultLegalBasisText { get; set; }
        public string DefaultLegalBasisTextForActualDate { get; set; }
    }
}
