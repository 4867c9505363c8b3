/*
 * Flags single or multiple repeals and lists the repealed acts.
 */
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.Regulation.Repeal
{
    public class RepealRecognitionModel
    {
        public bool IsRepealRegulation { get; set; }
        public bool IsRepealManyRegulation { get; set; }
        public List<LegalActTitleRecognitionModel> LegalActs { get; set; }

        /// <summary>
        /// LegalActs starts empty.
        /// </summary>
        public RepealRecognitionModel()
        {
            LegalActs = new List<LegalActTitleRecognitionModel>();
        }
    }
}
