/*
 * Holds one recognized conclusion: its type, its regulations text, and the legal act titles found
 * in it.
 */
using CommonShared.Enumerations.Recognition;
using CommonShared.Models.Recognition.Regulation;
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.DocumentFragments
{
    public class ConclusionModel
    {
        public ConclusionType ConclusionType { get; set; }
        public string Regulations { get; set; }
        public List<LegalActTitleRecognitionModel> LegalActs { get; set; }
        public bool LegalActTitleFromSubjectMatter { get; set; }

        /// <summary>
        /// The list is created here, so recognizers can add titles without first checking for null.
        /// </summary>
        public ConclusionModel()
        {
            LegalActs = new List<LegalActTitleRecognitionModel>();
        }
    }
}
