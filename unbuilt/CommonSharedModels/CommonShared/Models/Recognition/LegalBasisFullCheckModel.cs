/*
 * Holds the result of a full legal basis check: the act tree, the corrected fragments and the
 * default text, each also for the current date.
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

        /// <summary>
        /// The constructor leaves every list and string null.
        /// </summary>
        public LegalBasisFullCheckModel()
        {
        }
    }
}
