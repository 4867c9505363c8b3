/*
 * Adds a regulation mark and the "in terms of" strings to the shared fields.
 */
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.Regulation.EntryIntoForce
{
    public class EntryIntoForceRegulationRecognitionModel : EntryIntoForceRecognitionBaseModel
    {
        public string RegulationMark { get; set; }
        public List<string> InTermsOf { get; set; }

        /// <summary>
        /// InTermsOf starts empty rather than null.
        /// </summary>
        public EntryIntoForceRegulationRecognitionModel()
        {
            InTermsOf = new List<string>();
        }
    }
}
