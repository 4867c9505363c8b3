/*
 * Holds what is recognized from a judgment's subject matter: whether it is a cassation appeal, the
 * place, the complainant, an optional date, and the complained regulations.
 */
using CommonShared.Models.Recognition.Regulation;
using System;
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.DocumentFragments.Judgment
{
    public class JudgmentSubjectMatterModel
    {
        public bool IsCassationAppeal { get; set; }
        public string Place { get; set; }
        public string Complainant { get; set; }
        public DateTime? Date { get; set; }
        public string ComplainedRegulations { get; set; }
        public List<LegalActTitleRecognitionModel> LegalActTitleRecognitions { get; set; }

        /// <summary>
        /// The title list starts empty instead of null.
        /// </summary>
        public JudgmentSubjectMatterModel()
        {
            LegalActTitleRecognitions = new List<LegalActTitleRecognitionModel>();
        }
    }
}
