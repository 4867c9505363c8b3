/*
 * Declares calls that ask the recognition service whether a text is an amending, repealing,
 * entry-into-force or announcement regulation, plus one date calculation. The four checks share
 * one shape: HttpClient, text and an optional XElement that defaults to null. Each returns its own
 * recognition model.
 */
using CommonShared.Models.Recognition.Regulation.Amendment;
using CommonShared.Models.Recognition.Regulation.Announcement;
using CommonShared.Models.Recognition.Regulation.EntryIntoForce;
using CommonShared.Models.Recognition.Regulation.Repeal;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace CommonShared.BrameBex.Interfaces.Recognition
{
    /// <summary>
    /// Rozpoznawanie przepisów (zmieniających, uchylających, o wejściu w życie, o ogłoszeniu) przez usługę rozpoznawania.
    /// </summary>
    public interface IRegulationRecognitionClientService
    {
        Task<AmendmentRecognitionModel> CheckIsAmendingRegulation(HttpClient httpClient, string text, XElement element = null);
        Task<RepealRecognitionModel> CheckIsRepealingRegulation(HttpClient httpClient, string text, XElement element = null);
        Task<EntryIntoForceRecognitionModel> CheckIsEntryIntoForceRegulation(HttpClient httpClient, string text, XElement element = null);
        Task<AnnouncementRecognitionModel> CheckIsAnnouncementRegulation(HttpClient httpClient, string text, XElement element = null);
        /// <summary>
        /// Takes the model type that CheckIsEntryIntoForceRegulation returns. The publish date, the
        /// act date and the result are all nullable.
        /// </summary>
        Task<DateTime?> CalculateEntryIntoForceDate(HttpClient httpClient, EntryIntoForceRecognitionModel entryIntoForceRecognitionModel, DateTime? publishDate, DateTime? actDate);
    }
}
