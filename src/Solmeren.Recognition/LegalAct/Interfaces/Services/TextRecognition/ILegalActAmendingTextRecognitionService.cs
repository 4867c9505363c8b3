/*
 * Declares a contract that builds regex pattern strings for amending regulations from parts of an
 * earlier match. Those parts are unit group names and values, Group objects from a
 * GroupCollection, and a LegalActElementType. Each method returns the pattern as a string, not a
 * compiled Regex.
 */
using Solmeren.Recognition.Shared.Enumerations;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition
{
    public interface ILegalActAmendingTextRecognitionService
    {
        string GetCorrectRegexStringForAmendingRegulation(string firstUnitGroup, string secondUnitGroup,
            string firstUnitValueGroup, string secondUnitValueGroup, LegalActElementType elementType);

        /// <summary>
        /// Takes the whole GroupCollection and single Group objects from it, so the caller must
        /// hold the Match that produced them. unitPattern and unitsPattern are passed in as
        /// strings.
        /// </summary>
        string GetCorrectRegexStringForHigerDegreeElements(GroupCollection groups, Group beforeGroup,
            Group firstHigerDegreeUnitGroup, LegalActElementType elementType, string unitPattern, string unitsPattern);

        string GetCorrectRegexStringForActContentAndAttachments(GroupCollection groups,
            Group actContentGroup, Group attachmentsGroup);
    }
}
