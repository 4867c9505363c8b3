using System.Collections.Generic;

namespace CommonShared.Models.Recognition.Regulation.EntryIntoForce
{
    /// <summary>
    /// Entry-into-force result for a whole act, with exceptions for single provisions listed in
    /// Regulations.
    /// </summary>
    public class EntryIntoForceRecognitionModel : EntryIntoForceRecognitionBaseModel
    {
        /// <summary>
        /// Czy to regulacja o wejściu w życie aktu prawnego.
        /// </summary>
        public bool IsEntryIntoForceRegulation { get; set; }

        /// <summary>
        /// Wskazuje czy ten akt podlega ogłoszeniu.
        /// </summary>
        public bool IsSubjectToAnnouncement { get; set; }

        /// <summary>
        /// Regulacje precyzujące wejście aktu w życie
        /// </summary>
        public List<EntryIntoForceRegulationRecognitionModel> Regulations { get; set; }

        /// <summary>
        /// The list starts empty, so an act with no exceptions has an empty list, not null.
        /// </summary>
        public EntryIntoForceRecognitionModel()
        {
            Regulations = new List<EntryIntoForceRegulationRecognitionModel>();
        }
    }
}
