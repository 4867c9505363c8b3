/*
 * Declares three calls that check a legal basis, each returning LegalBasisFullCheckModel. All take
 * the HttpClient and a validFrom date, and their optional arguments default to null or false.
 */
using CommonShared.Models.Recognition;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace CommonShared.BrameBex.Interfaces.Recognition
{
    /// <summary>
    /// Rozpoznawanie podstawy prawnej przez usługę rozpoznawania.
    /// </summary>
    public interface ILegalBasisRecognitionClientService
    {
        Task<LegalBasisFullCheckModel> LegalBasisFullCheck(HttpClient client, string legalBasis, DateTime validFrom, string journalSymbolToCheckInSpartakus = null, bool checkAlsoForActualDate = false, bool checkInAttachments = false);
        Task<LegalBasisFullCheckModel> LegalBasisCheckWithoutCheckInBelteto(HttpClient client, string legalBasis, DateTime validFrom, string journalSymbolToCheckInSpartakus = null, bool checkAlsoForActualDate = false, bool checkInAttachments = false);
        /// <summary>
        /// Takes the act title and the regulations text separately instead of one legalBasis
        /// string, and has no checkAlsoForActualDate option.
        /// </summary>
        Task<LegalBasisFullCheckModel> LegalBasisFullCheckFromTitleAndRegulationsText(HttpClient client, string legalBasisActTitle, string regulationsText, DateTime validFrom, string journalSymbolToCheckInSpartakus = null, bool checkInAttachments = false);
    }
}
