/*
 * Holds the entry-into-force fields shared by whole-act and per-regulation recognition: type,
 * exact date, extra text, rule and binding date.
 */
using System;

namespace CommonShared.Models.Recognition.Regulation.EntryIntoForce
{
    public class EntryIntoForceRecognitionBaseModel
    {
        public Enumerations.Recognition.EntryIntoForceType EntryIntoForceType { get; set; }
        public DateTime? EntryIntoForceExactDate { get; set; }
        public string EntryIntoForceAdditionalText { get; set; }
        public string EntryIntoForceRule { get; set; }
        public DateTime? BindingForceDate { get; set; }
    }
}
