using CommonShared.Models.Recognition.Regulation;
using System;
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.DocumentFragments.Judgment
{
    /// <summary>
    /// Recognised subject matter of a complaint.
    /// </summary>
    public class JudgmentSubjectMatterModel
    {
        /// <summary>
        /// Czy przedmiot zaskarżenia zawiera zdania o skardze kasacyjnej.
        /// </summary>
        public bool IsCassationAppeal { get; set; }

        /// <summary>
        /// Miejscowość, data i numer w repertorii.
        /// </summary>
        public string Place { get; set; }

        /// <summary>
        /// Osoba wnosząca skargę.
        /// </summary>
        public string Complainant { get; set; }
        
        /// <summary>
        /// Date found in the fragment. It is null when none was recognised.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Zaskarżone przepisy.
        /// </summary>
        public string ComplainedRegulations { get; set; }

        /// <summary>
        /// Akty prawne, których nazwy zostały rozpoznane we fragmencie dotyczącym przedmiotu zaskarżenia.
        /// </summary>
        public List<LegalActTitleRecognitionModel> LegalActTitleRecognitions { get; set; }

        /// <summary>
        /// The list starts empty, so "no titles found" is an empty list, never null.
        /// </summary>
        public JudgmentSubjectMatterModel()
        {
            LegalActTitleRecognitions = new List<LegalActTitleRecognitionModel>();
        }
    }
}
