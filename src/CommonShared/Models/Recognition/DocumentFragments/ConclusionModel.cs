using CommonShared.Enumerations.Recognition;
using CommonShared.Models.Recognition.Regulation;
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.DocumentFragments
{
    /// <summary>
    /// One recognised conclusion of a judgment: its kind, which provisions it covers and which acts
    /// it names.
    /// </summary>
    public class ConclusionModel
    {
        /// <summary>
        /// Rodzaj konkluzji: zarządzenie, zobowiązanie, uchyla itd.
        /// </summary>
        public ConclusionType ConclusionType { get; set; }

        /// <summary>
        /// Treść, którego fragmentu dotyczy konkluzja.
        /// </summary>
        public string Regulations { get; set; }

        /// <summary>
        /// Dotyczy określonego aktu prawnego.
        /// </summary>
        public List<LegalActTitleRecognitionModel> LegalActs { get; set; }

        /// <summary>
        /// Określony akt prawny jest brany z przedmiotu zaskarżenia.
        /// </summary>
        public bool LegalActTitleFromSubjectMatter { get; set; }

        /// <summary>
        /// The list starts empty, so a conclusion with no named act has an empty list.
        /// </summary>
        public ConclusionModel()
        {
            LegalActs = new List<LegalActTitleRecognitionModel>();
        }
    }
}
