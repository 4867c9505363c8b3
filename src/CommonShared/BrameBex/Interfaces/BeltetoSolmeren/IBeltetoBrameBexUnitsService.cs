using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace CommonShared.BrameBex.Interfaces.BeltetoSolmeren
{
    /// <summary>
    /// Every remote call takes the HttpClient as an argument, so the caller owns its lifetime and
    /// its base address, and the service keeps no client of its own. CheckUnitAndMapResult returns
    /// no value, so its outcome reaches the caller only through changes to the unit it is given,
    /// which must be the same instance the caller reads afterwards. The two multi-value methods
    /// take a link type explicitly, and the parameter docs mark it as required for BELTETO 7.
    /// GetMultiplyUnitType is synchronous and takes no client or date, so it can supply that type
    /// from the unit alone before either multi-value method is called. Each lookup is tied to both
    /// a journal and a date of action.
    /// </summary>
    public interface IBeltetoBrameBexUnitsService : IBeltetoBrameBexBaseService
    {
        /// <summary>Провери за съответстващи обекти (Номенклатура).</summary>
        /// <param name="client">HttpClient с базов адрес към SOLMEREN → BELTETO услугата.</param>
        /// <param name="journal">Журнал, от който се чете обекта.</param>
        /// <param name="unitModel">Обекта</param>
        /// <param name="documentDate">Дата на действие.</param>
        Task<LegalActUnitBaseBeltetoModel> CheckUnit(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate);

        /// <summary>Провери за съответстващи обекти (Номенклатура).</summary>
        /// <param name="client">HttpClient с базов адрес към SOLMEREN → BELTETO услугата.</param>
        /// <param name="journal">Журнал, от който се чете обекта.</param>
        /// <param name="unitModel">Обекта</param>
        /// <param name="documentDate">Дата на действие.</param>
        Task<LegalActUnitBaseBeltetoModel> CheckUnitInDetails(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate);

        /// <summary>Подготовка за множествена стойност.</summary>
        /// <param name="client">HttpClient с базов адрес към SOLMEREN → BELTETO услугата.</param>
        /// <param name="unit">Модел.</param>
        /// <param name="type">Тип връзка, необходим при BELTETO 7.</param>
        /// <param name="journal">Журнал, от който се чете обекта.</param>
        /// <param name="documentDate">Дата на действие.</param>
        Task<List<LegalActUnitBeltetoModel>> GetUnitsOfMultiplyValue(HttpClient client, LegalActUnitBeltetoModel unit, LegalActUnitType type, JournalBeltetoModel journal, DateTime documentDate);

        /// <summary>Проверява множествена стойност.</summary>
        /// <param name="client">HttpClient с базов адрес към SOLMEREN → BELTETO услугата.</param>
        /// <param name="unit">Модел.</param>
        /// <param name="type">Тип връзка, необходим при BELTETO 7.</param>
        /// <param name="journal">Журнал, от който се чете обекта.</param>
        /// <param name="documentDate">Дата на действие.</param>
        Task<List<LegalActUnitBeltetoModel>> CheckUnitsOfMultiplyValue(HttpClient client, LegalActUnitBeltetoModel unit, LegalActUnitType type, JournalBeltetoModel journal, DateTime documentDate);

        /// <summary>Провери за резултат.</summary>
        /// <param name="client">HttpClient с базов адрес към SOLMEREN → BELTETO услугата.</param>
        /// <param name="journal">Журнал, от който се чете обекта.</param>
        /// <param name="documentDate">Дата на действие.</param>
        /// <param name="unit">Обекта</param>
        /// <param name="checkInDetails">Дали да се проверява в детайли.</param>
        Task CheckUnitAndMapResult(HttpClient client, JournalBeltetoModel journal, DateTime documentDate, LegalActUnitBeltetoModel unit, bool checkInDetails);

        /// <summary>Връща тип множествена стойност.</summary>
        /// <param name="unit">Обекта</param>
        LegalActUnitType GetMultiplyUnitType(LegalActUnitBeltetoModel unit);
    }
}
