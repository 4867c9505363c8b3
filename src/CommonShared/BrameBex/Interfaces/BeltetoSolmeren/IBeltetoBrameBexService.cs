/*
 * Declares the calls to the SOLMEREN.BELTETO service for legal acts, units, amendments, keywords,
 * decisions and the calendar. It extends the base interface, so any implementation also exposes
 * EnsureClientIsLogged. Every method takes the HttpClient first, which leaves the client and its
 * login state with the caller. Most act and unit lookups also take a date.
 */
using CommonShared.Models;
using CommonShared.Models.BELTETO;
using CommonShared.Models.BELTETORequestModels;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace CommonShared.BrameBex.Interfaces.BeltetoSolmeren
{
    /// <summary>
    /// Wywołania usługi SOLMEREN.BELTETO; klient HTTP z adresem bazowym podaje wywołujący.
    /// </summary>
    public interface IBeltetoBrameBexService : IBeltetoBrameBexBaseService
    {
        /// <summary>
        /// Takes the same arguments and returns the same type as GetLegalActByTitle, so a caller
        /// can switch between the two without changing the call.
        /// </summary>
        Task<LegalActWithStatusBeltetoModel> GetPrimaryLegalactTheSameTitle(HttpClient client, string actTitle, DateTime validFrom);
        Task<LegalActWithStatusBeltetoModel> GetLegalActByTitle(HttpClient client, string actTitle, DateTime validFrom);
        /// <summary>
        /// Finds the act by a journal model instead of a title string, with the same date argument
        /// as the title lookups.
        /// </summary>
        Task<LegalActWithStatusBeltetoModel> GetLegalActByJournal(HttpClient client, JournalBeltetoSimpleModel journal, DateTime validFrom);
        Task<ResponseValidateUnitsModel> ValidateLegalAct(HttpClient client, ValidateLegalActRequestModel model);
        Task<List<LegalActBeltetoModel>> SearchByTitle(HttpClient client, string title, DateTime date);
        /// <summary>
        /// The two legal basis lookups differ in key and result. This one takes an int Id and
        /// returns ResponseValidateUnitsModel. The next takes a string Id and returns
        /// LegalActWithStatusBeltetoModel.
        /// </summary>
        Task<ResponseValidateUnitsModel> GetLegalBasisActByBeltetoLegalActId(HttpClient client, int beltetoLegalActId);
        Task<LegalActWithStatusBeltetoModel> GetLegalBasisActByBeltetoMeltazaId(HttpClient client, string beltetoMeltazaId);
        /// <summary>
        /// Both validation calls take the same request model. This one returns a plain list of
        /// units, and the next returns a ResponseValidateUnitsModel.
        /// </summary>
        Task<List<LegalActUnitBaseBeltetoModel>> ValidateLegalActUnits(HttpClient client, ValidateLegalActRequestModel requestModel);
        Task<ResponseValidateUnitsModel> ValidateLegalActUnitsAndGetInfo(HttpClient client, ValidateLegalActRequestModel requestModel);
        Task<LegalActAmendmentContentBeltetoModel> GetAmendmentContentForId(HttpClient client, LegalActAmendmentContentRequestModel requestModel);
        Task<List<LegalActKeywordBeltetoModel>> GetKeywords(HttpClient client);
        Task<ResponseLegalActUnitsInfoModel> GetUpdateForLegalActUnits(HttpClient client, UpdateLegalActRequestModel requestModel);
        Task<ResponseAmendmentsWithActualChangesInfoModel> GetUpdateForRemovedContents(HttpClient client, UpdateRemovedContentsRequestModel requestModel);
        /// <summary>
        /// Takes the same arguments as CheckUnit and CheckUnitInDetails at the end, but returns a
        /// list of units rather than one.
        /// </summary>
        Task<List<LegalActUnitBeltetoModel>> FullCheckUnit(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate);
        Task<List<LegalActBeltetoModel>> SearchByDate(HttpClient client, DateTime date);
        Task<List<DecisionBeltetoModel>> SearchDecisionsByDate(HttpClient client, DateTime date);
        Task<List<MeltazaCalendarResultModel>> GetMeltazaCalendarForDate(HttpClient client, DateTime date);
        /// <summary>
        /// The result is nullable, so callers must handle a missing Id.
        /// </summary>
        Task<int?> SaveLegalActIncorrectTitle(HttpClient client, string title, int primaryBeltetoLegalActId);
        Task<string> GetUnitHistoryHtmlForAmendmentId(HttpClient client, int amendmentId, bool ignoreChanges, bool darkMode);
        Task<string> GetLegalActViewUrlWithToken(HttpClient client, int primaryLegalActId, DateTime date);
        Task<List<LegalActBeltetoModel>> GetLegalActsForPrimaryLegalActId(HttpClient client, int primaryLegalActId);
        Task<CurrentLegalRegulationsModel> GetCurrentLegalRegulations(HttpClient client);
        Task<List<LegalActKeywordELIBeltetoModel>> GetELIKeywordsForLegalAct(HttpClient client, JournalBeltetoSimpleModel journalModel);
        Task<LegalActUnitBaseBeltetoModel> CheckUnit(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate);
        Task<LegalActUnitBaseBeltetoModel> CheckUnitInDetails(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate);
    }
}
