/*
 * Declares the lookup, dialog and checking operations that the legal-regulations controller
 * exposes. Callers pass a date for most operations.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommonShared.Models.Recognition;
using CommonShared.Models.BELTETO;
using CommonShared.Models.BELTETORequestModels;
using VELVENEX.Meltaza.Model;

namespace VELVENEX.Meltaza.Controllers
{
    /// <summary>
    /// Contract for statute lookup, for the search and choose dialogs, and for calls that check
    /// units, amendments and the calendar against the BELTETO and recognition services.
    /// </summary>
    public interface ICurrentLegalRegulationsControllerSingleton
    {
        /// <summary>
        /// Null unless the user confirms the dialog.
        /// </summary>
        LegalBasisFindDialogFormResult ShowSearchDialog(DateTime date);
        /// <summary>
        /// May return null when nothing matches. With showDialog true it may return a product
        /// titled "Cancel".
        /// </summary>
        Task<Product> FindProductByTitle(string title, DateTime date, bool showDialog = false);
        /// <summary>
        /// Empty, not null, for an empty title. Holds at most one product per title.
        /// </summary>
        Task<IEnumerable<Product>> FindProductsByTitle(string title, DateTime date);
        Task<LegalActWithStatusBeltetoModel> AddLegalActToQueue(string title, DateTime date);
        /// <summary>
        /// DateTime.MinValue for date is treated as the current time.
        /// </summary>
        Task<List<LegalActUnitBeltetoModel>> FullCheckUnit(int year, int position, string articles, DateTime date);
        Task<List<LegalActBeltetoModel>> SearchByTitle(string title, DateTime date);
        Task<LegalActUnitBaseBeltetoModel> CheckUnitInDetails(JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate);
        Task<LegalActAmendmentContentBeltetoModel> GetAmendmentContentForId(LegalActAmendmentContentRequestModel requestModel);
        Task<string> GetUnitHistoryHtmlForAmendmentId(int amendmentId, bool ignoreChanges = false, bool darkMode = false);
        Task<List<MeltazaCalendarResultModel>> GetMeltazaCalendarForDate(DateTime date);
        Task<LegalBasisFullCheckModel> LegalBasisFullCheck(string legalBasis, DateTime validFrom, string journalSymbolToCheckInSpartakus);
    }
}
