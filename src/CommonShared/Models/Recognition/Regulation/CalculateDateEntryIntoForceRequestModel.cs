/*
 * Packages recognised entry-into-force rules with the publish date and act date. Either date may
 * be null.
 */
using CommonShared.Models.Recognition.Regulation.EntryIntoForce;
using System;

namespace CommonShared.Models.Recognition.Regulation
{
    public class CalculateDateEntryIntoForceRequestModel
    {
        public EntryIntoForceRecognitionModel EntryIntoForceRecognitionModel { get; set; }
        public DateTime? PublishDate { get; set; }
        public DateTime? ActDate { get; set; }

        /// <summary>
        /// The arguments are stored in the given order without checks.
        /// </summary>
        public CalculateDateEntryIntoForceRequestModel(EntryIntoForceRecognitionModel entryIntoForceRecognitionModel, DateTime? publishDate, DateTime? actDate)
        {
            EntryIntoForceRecognitionModel = entryIntoForceRecognitionModel;
            PublishDate = publishDate;
            ActDate = actDate;
        }
    }
}
