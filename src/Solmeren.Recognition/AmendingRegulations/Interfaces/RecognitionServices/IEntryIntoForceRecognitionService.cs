/*
 * Contract for recognizing entry-into-force rules in text or XML, and for turning a recognized
 * rule or a rule string into a nullable date from nullable publication and act dates.
 */
using CommonShared.Models.Recognition.Regulation.EntryIntoForce;
using System;
using System.Xml.Linq;

namespace Solmeren.Recognition.AmendingRegulations.Interfaces.RecognitionServices
{
    public interface IEntryIntoForceRecognitionService
    {
        EntryIntoForceRecognitionModel Recognize(string text);
        EntryIntoForceRecognitionModel Recognize(XElement element);
        DateTime? CalculateEntryIntoForceDate(EntryIntoForceRecognitionBaseModel entryIntoForce, DateTime? publishDate, DateTime? actDate);
        DateTime? CalculateEntryIntoForceDate(string entryIntoForceRule, DateTime? publishDate, DateTime? actDate, DateTime? actEntryIntoForceDate);
    }
}
