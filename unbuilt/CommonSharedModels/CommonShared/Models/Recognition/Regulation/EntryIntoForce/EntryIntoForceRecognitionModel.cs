/*
 * Extends the shared fields with flags for the whole act and a list of results for each
 * regulation.
 */
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.Regulation.EntryIntoForce
{
    public class EntryIntoForceRecognitionModel : EntryIntoForceRecognitionBaseModel
    {
        public bool IsEntryIntoForceRegulation { get; set; }
        public bool IsSubjectToAnnouncement { get; set; }
        public List<EntryIntoForceRegulationRecognitionModel> Regulations { get; set; }

        /// <summary>
        /// Regulations starts as an empty list, never null.
        /// </summary>
        public EntryIntoForceRecognitionModel()
        {
            Regulations = new List<EntryIntoForceRegulationRecognitionModel>();
        }
    }
}
