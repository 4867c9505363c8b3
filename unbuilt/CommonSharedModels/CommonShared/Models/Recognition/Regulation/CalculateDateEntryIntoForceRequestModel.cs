/*
 * Bundles an entry-into-force recognition with the publication date and act date needed to
 * calculate the date. Either date may be null.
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
        /// All values are taken as given, and a null model or null dates pass through unchanged.
        /// </summary>
        public CalculateDateEntryIntoForceRequestModel(EntryIntoForceRecognitionModel entryIntoForceRecognitionModel, DateTime? publishDate, DateTime? actDate)
        {
            EntryIntoForceRecognitionModel = entryIntoForceRecognitionModel;
            PublishDate = publishDate;
            ActDate = actDate;
        }
    }
}
