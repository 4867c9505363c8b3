using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace CommonShared.BeltetoBrameBex.Interfaces
{
    /// <summary>
    /// Unit-level operations used to expand and check range references.
    /// </summary>
    public interface IBeltetoBrameBexUnitsService
    {
        /// <summary>
        /// Checks is BeltetoBrameBex is logged, and logs the client if it is not logged.
        /// </summary>
        /// <param name="client"></param>
        /// <returns>True - if client was already logged, or if it was logged in this invocation. False - if there was an error when logging the client.</returns>
        Task<bool> EnsureClientIsLogged(HttpClient client);

        /// <summary>
        /// Проверява правна единица в СИП, по подадени данни (чл./ал./т./б.)!
        /// Използва се за проверка на единица, само по якобян (изрично изискване), и връща резултата от СИП БЕЗ мап.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="journal"></param>
        /// <param name="unitModel"></param>
        /// <returns></returns>
        Task<LegalActUnitBaseBeltetoModel> CheckUnit(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate);

        /// <summary>
        /// Same as CheckUnit but the request is made with JSON data as body with checkInDetails = true. 
        /// </summary>
        /// <param name="client"></param>
        /// <param name="journal"></param>
        /// <param name="unitModel"></param>
        /// <param name="documentDate"></param>
        /// <returns></returns>
        Task<LegalActUnitBaseBeltetoModel> CheckUnitInDetails(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate);

        /// <summary>
        /// Get units of multiply value
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="type"></param>
        /// <param name="journal"></param>
        /// <param name="documentDate"></param>
        /// <returns></returns>
        Task<List<LegalActUnitBeltetoModel>> GetUnitsOfMultiplyValue(HttpClient client, LegalActUnitBeltetoModel unit, LegalActUnitType type, JournalBeltetoModel journal, DateTime documentDate);

        /// <summary>
        /// Expands the range and sets the in-details status on each resulting unit.
        /// </summary>
        Task<List<LegalActUnitBeltetoModel>> CheckUnitsOfMultiplyValue(HttpClient client, LegalActUnitBeltetoModel unit, LegalActUnitType type, JournalBeltetoModel journal, DateTime documentDate);

        /// <summary>
        /// Overwrites the unit's status fields only when the service returns a result.
        /// </summary>
        Task CheckUnitAndMapResult(HttpClient client, JournalBeltetoModel journal, DateTime documentDate, LegalActUnitBeltetoModel unit, bool checkInDetails);

        /// <summary>
        /// Returns None when no field contains a hyphen or en dash, meaning the unit holds no
        /// range.
        /// </summary>
        LegalActUnitType GetMultiplyUnitType(LegalActUnitBeltetoModel unit);
    }
}
