using System.Collections.Generic;

namespace CommonShared.Models.Recognition.Regulation.EntryIntoForce
{
    /// <summary>
    /// Entry-into-force data for one provision that differs from the act as a whole.
    /// </summary>
    public class EntryIntoForceRegulationRecognitionModel : EntryIntoForceRecognitionBaseModel
    {
        /// <summary>
        /// Oznaczenie regulacji.
        /// </summary>
        public string RegulationMark { get; set; }

        /// <summary>
        /// Wskazuje z jakimi przepisami należy sprawdzić regulację w celu jej doprecyzowania.
        /// </summary>
        public List<string> InTermsOf { get; set; }

        /// <summary>
        /// The list starts empty, so callers can add to it without a null check.
        /// </summary>
        public EntryIntoForceRegulationRecognitionModel()
        {
            InTermsOf = new List<string>();
        }
    }
}
