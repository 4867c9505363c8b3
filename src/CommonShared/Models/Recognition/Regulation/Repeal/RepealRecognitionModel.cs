using System.Collections.Generic;

namespace CommonShared.Models.Recognition.Regulation.Repeal
{
    /// <summary>
    /// Result of recognising a repeal provision.
    /// </summary>
    public class RepealRecognitionModel
    {
        /// <summary>
        /// Czy to regulacja o uchyleniu aktu prawnego.
        /// </summary>
        public bool IsRepealRegulation { get; set; }

        /// <summary>
        /// Czy to regulacja o uchyleniu wielu aktów prawnych.
        /// </summary>
        public bool IsRepealManyRegulation { get; set; }

        /// <summary>
        /// Lista aktów prawnych, które zostają uchylone.
        /// </summary>
        public List<LegalActTitleRecognitionModel> LegalActs { get; set; }

        /// <summary>
        /// The list starts empty, so "nothing repealed" is an empty list and never null.
        /// </summary>
        public RepealRecognitionModel()
        {
            LegalActs = new List<LegalActTitleRecognitionModel>();
        }
    }
}
