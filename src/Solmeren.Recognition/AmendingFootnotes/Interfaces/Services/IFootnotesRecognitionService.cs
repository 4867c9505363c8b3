/*
 * Contract for footnote recognition: GetAmendingActsWithUnits turns raw text into IAmendingAct
 * entries, and GetRegulationText turns one IRegulationAmendment into a string.
 */
using Solmeren.Recognition.AmendingFootnotes.Interfaces.Models;
using System.Collections.Generic;

namespace Solmeren.Recognition.AmendingFootnotes.Interfaces.Services
{
    /// <summary>
    /// Interfejs usługi rozpoznawania przypisów zmieniających
    /// </summary>
    public interface IFootnotesRecognitionService
    {
        List<IAmendingAct> GetAmendingActsWithUnits(string text);

        string GetRegulationText(IRegulationAmendment regulation);
    }
}
