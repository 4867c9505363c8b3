using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;
using CommonShared.Models.BELTETORequestModels;
using CommonShared.Models.BELTETOResult;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace CommonShared.BeltetoBrameBex.Interfaces
{
    /// <summary>
    /// Full set of operations on the legal information service: login, searching and validating
    /// acts and units, updates, keywords and calendar data.
    /// </summary>
    public interface IBeltetoBrameBexService
    {
        /// <summary>
        /// Checks is BeltetoBrameBex is logged, and logs the client if it is not logged.
        /// </summary>
        /// <param name="client"></param>
        /// <returns>True - if client was already logged, or if it was logged in this invocation. False - if there was an error when logging the client.</returns>
        Task<bool> EnsureClientIsLogged(HttpClient client);

        /// <summary>
        /// Получава заглавие и дата на нормативен акт и проверява в СИП дали има нормативен акт с такова заглавие.
        /// Ако има такъв, резултатът е този нормативен акт. Ако няма такъв, значи се търси акт, който има парвален акт същото заглавие.
        /// Чрез папралнят акт се извиква СИП и се връща списък с нормативните актове от последната му редакция, които са разширили обхвата  на първичния акт.
        /// Изхожда се от предпоставката, че всеки разширил обхвата акт, е разглеждан като самостоятелен акт, което води до това, че един нормативен акт може да  се своди до няколко акта - актове, които са разширили приложното му поле.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="actTitle"></param>
        /// <param name="validFrom"></param>
        /// <returns></returns>
        Task<LegalActWithStatusBeltetoModel> GetPrimaryLegalactTheSameTitle(HttpClient client, string actTitle, DateTime validFrom);

        /// <param name="client"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        Task<ResponseValidateUnitsModel> ValidateLegalAct(HttpClient client, ValidateLegalActRequestModel model);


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
        /// Актове по заглавие, но търсенето не е по точни заглавия --> връща списък с актове, които съответстват на подаденото заглавие.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="title"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        Task<List<LegalActBeltetoModel>> SearchByTitle(HttpClient client, string title, DateTime date);

        /// <summary>
        /// Връща основния нормативен акт и неговите първични акт (актове) към него, по сип ID основен нормативен акт.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="beltetoLegalActId"></param>
        /// <returns></returns>
        Task<ResponseValidateUnitsModel> GetLegalBasisActByBeltetoLegalActId(HttpClient client, int beltetoLegalActId);

        /// <summary>
        /// Единици по дадени чл/ал/т. Използва се за проверка дали на една група единици, на даден основен нормативен акт, не са попълнени минимум три единици.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        Task<List<LegalActUnitBaseBeltetoModel>> ValidateLegalActUnits(HttpClient client, ValidateLegalActRequestModel requestModel);

        /// <summary>
        /// Единици по дадени чл/ал/т. Използва се за проверка дали на една група единици, на даден основен нормативен акт, не са попълнени минимум три единици.
        /// Добавена е информация: 
        /// •	Нормативен акт, в който е разширен обхвата на първичния акт, или е променен. В случаите, когато идва списък на актове, които са променили първичния акт, се взема последния от списъка. Това е единствената информация, която искаме. 
        /// •	ID на нормативен акт, в който е разширен обхвата на първичния акт, или е променен 
        /// </summary>
        /// <param name="client"></param>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        Task<ResponseValidateUnitsModel> ValidateLegalActUnitsAndGetInfo(HttpClient client, ValidateLegalActRequestModel requestModel);

        /// <summary>
        /// Връща текста на разширения обхват, или изменителния акт отговарящ на дадено ID.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        Task<LegalActAmendmentContentBeltetoModel> GetAmendmentContentForId(HttpClient client, LegalActAmendmentContentRequestModel requestModel);

        /// <summary>
        /// Връща списъка с ключови думи на нормативните актове.
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        Task<List<LegalActKeywordBeltetoModel>> GetKeywords(HttpClient client);

        /// <summary>
        /// Връща обновените данни при обновяване на НА, ЕУ и ДР.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="requestModel"></param>
        /// <returns></returns>
        Task<ResponseLegalActUnitsInfoModel> GetUpdateForLegalActUnits(HttpClient client, UpdateLegalActRequestModel requestModel);

        /// <summary>
        /// Получава всички текущо действащи нормативни актове, общо и актуализирани, с разширен и променен обхват.
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        Task<CurrentLegalRegulationsModel> GetCurrentLegalRegulations(HttpClient client);

        /// <summary>
        /// Пълна проверка на правна единица.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="journal"></param>
        /// <param name="unitModel"></param>
        /// <param name="documentDate"></param>
        /// <returns></returns>
        Task<List<LegalActUnitBeltetoModel>> FullCheckUnit(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate);

        /// <summary>
        /// Search for legal acts with given publish date.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        Task<List<LegalActBeltetoModel>> SearchByDate(HttpClient client, DateTime date);

        /// <summary>
        /// Search for meltaza decisions with given publish date.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        Task<List<DecisionBeltetoModel>> SearchDecisionsByDate(HttpClient client, DateTime date);

        /// <summary>
        /// Get Meltaza Calendar (всички нови НА, ДЕ и изменителни актове)
        /// </summary>
        /// <param name="client"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        Task<List<MeltazaCalendarResultModel>> GetMeltazaCalendarForDate(HttpClient client, DateTime date);
    }
}
