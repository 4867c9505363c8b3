/*
 * Implements the BELTETO client calls that search, validate and fetch legal acts, amendments,
 * keywords and current regulations, on top of the inherited login logic. Most methods follow one
 * pattern: call EnsureClientIsLogged on the caller's HttpClient, serialize the request to UTF-8
 * JSON, POST it (or GET for the parameterless calls) to a fixed endpoint, and deserialize the body
 * on a success status. Any non-success status, including 401, yields null; unlike the inherited
 * CheckUnit methods, these calls do not clear the token and retry. FullCheckUnit instead hands its
 * work to the injected units service.
 */
using CommonShared.Models.BELTETO;
using CommonShared.Models.BELTETORequestModels;
using CommonShared.BeltetoBrameBex.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using CommonShared.Enumerations;

namespace CommonShared.BeltetoBrameBex.Services
{
    /// <summary>
    /// Klasa do komunikacji z SOLMEREN BELTETO przy użyciu metod HttpClient
    /// </summary>
    public class BeltetoBrameBexService : BeltetoBrameBexBaseService, IBeltetoBrameBexService
    {
        /// <summary>
        /// Set through the constructor and used only by FullCheckUnit.
        /// </summary>
        IBeltetoBrameBexUnitsService _beltetoBrameBexUnitsService;

        #region HEADER

        #region GetPrimaryLegalact
        private const string GET_PRIMARY_LEGALACT = "/api/LegalAct/GetPrimaryLegalact/";

        #endregion

        #region Search
        private const string SEARCH_BY_TITLE = "/api/LegalAct/GetLegalActTitleSuggestionsForSearch/";

        /// <summary>
        /// SEARCH_BY_DATE, GET_MELTAZA_CALENDAR_FOR_DATE and SEARCH_DECISIONS_BY_DATE all receive
        /// the same title-and-date body, and the title is always sent empty.
        /// </summary>
        private const string SEARCH_BY_DATE = "/api/LegalAct/GetLegalActsByDate/";

        private const string GET_MELTAZA_CALENDAR_FOR_DATE = "/api/LegalAct/GetMeltazaCalendarForDate/";

        private const string SEARCH_DECISIONS_BY_DATE = "/api/Decision/GetDecisionsByDate/";

        #endregion

        #region Validate
        private const string GET_LEGALACT_BY_ID = "/api/LegalActObservatory/GetLegalActById/";
        private const string VALIDATE_ACT = "/api/LegalActObservatory/ValidateLegalAct/";
        private const string VALIDATE_ACT_UNITS_AND_GET_INFO = "/api/LegalActObservatory/ValidateLegalActUnitsAndGetInfo/";
        private const string VALIDATE_ACT_UNITS = "/api/LegalActObservatory/ValidateLegalActUnits/";

        #endregion

        #endregion

        #region STRUCTURE
        /// <summary>
        /// This path has no leading slash, like GET_AMENDMENT_CONTENT_FOR_ID and
        /// GET_CURRENT_LEGAL_REGULATIONS, so it resolves relative to the BaseAddress path. The
        /// slash-prefixed paths resolve from the host root.
        /// </summary>
        private const string GET_KEYWORDS = "api/Keyword/GetKeywords";
        #endregion

        #region TEXT

        #region AmendmentText
        private const string GET_AMENDMENT_CONTENT_FOR_ID = "api/Amendment/GetAmendmentContentForId/";
        #endregion

        private const string GET_UPDATE_FOR_LEGAL_ACT_UNITS = "/api/LegalActObservatory/GetUpdateForLegalActUnits/";

        #endregion

        #region LEGISLATOR INTEGRATION

        private const string GET_CURRENT_LEGAL_REGULATIONS = "api/LegislatorIntegration/GetCurrentLegalRegulations";

        #endregion

        public BeltetoBrameBexService(IBeltetoBrameBexUnitsService beltetoBrameBexUnitsService)
        {
            _beltetoBrameBexUnitsService = beltetoBrameBexUnitsService;
        }

        /// <summary>
        /// Posts the title and validFrom to GET_PRIMARY_LEGALACT and returns the deserialized act
        /// with its status. It returns null on a non-success status or a JSON null body.
        /// </summary>
        public async Task<LegalActWithStatusBeltetoModel> GetPrimaryLegalactTheSameTitle(HttpClient client, string actTitle, DateTime validFrom)
        {
            await EnsureClientIsLogged(client);

            var requestModel = new
            {
                title = actTitle,
                validFrom = validFrom
            };

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(GET_PRIMARY_LEGALACT, requestModelString);

            // With an expired token, the server's 401 ends here and the method returns null.
            // Nothing clears the header, so the next call sends the same token again.
            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                var resultModel = JsonConvert.DeserializeObject<LegalActWithStatusBeltetoModel>(resultString);

                if (resultModel != null)
                {
                    return resultModel;
                }
            }

            return null;
        }

        /// <summary>
        /// The caller's model is serialized as it is. The response is returned without a null
        /// check, so a JSON null body also comes back as null.
        /// </summary>
        public async Task<ResponseValidateUnitsModel> ValidateLegalAct(HttpClient client, ValidateLegalActRequestModel model)
        {
            await EnsureClientIsLogged(client);

            var requestModelString = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(VALIDATE_ACT, requestModelString);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                var resultModel = JsonConvert.DeserializeObject<ResponseValidateUnitsModel>(resultString);

                return resultModel;
            }

            return null;
        }

        public async Task<List<LegalActBeltetoModel>> SearchByTitle(HttpClient client, string title, DateTime date)
        {
            await EnsureClientIsLogged(client);

            var requestModel = new
            {
                title = title,
                date = date
            };

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(SEARCH_BY_TITLE, requestModelString);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                var resultModel = JsonConvert.DeserializeObject<List<LegalActBeltetoModel>>(resultString);

                if (resultModel != null)
                {
                    return resultModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Posts the id as a one-property object to GET_LEGALACT_BY_ID and reads the reply as the
        /// same ResponseValidateUnitsModel type that ValidateLegalAct returns.
        /// </summary>
        public async Task<ResponseValidateUnitsModel> GetLegalBasisActByBeltetoLegalActId(HttpClient client, int beltetoLegalActId)
        {
            await EnsureClientIsLogged(client);

            var requestModel = new
            {
                beltetoLegalActId = beltetoLegalActId
            };

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(GET_LEGALACT_BY_ID, requestModelString);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                var resultModel = JsonConvert.DeserializeObject<ResponseValidateUnitsModel>(resultString);

                return resultModel;
            }

            return null;
        }

        /// <summary>
        /// Takes the same ValidateLegalActRequestModel input as ValidateLegalAct, but posts to
        /// VALIDATE_ACT_UNITS and expects a list of unit results instead of a single response
        /// model.
        /// </summary>
        public async Task<List<LegalActUnitBaseBeltetoModel>> ValidateLegalActUnits(HttpClient client, ValidateLegalActRequestModel requestModel)
        {
            await EnsureClientIsLogged(client);

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(VALIDATE_ACT_UNITS, requestModelString);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<List<LegalActUnitBaseBeltetoModel>>(resultString);
            }

            return null;
        }

        /// <summary>
        /// Sends the same request as ValidateLegalActUnits to the endpoint that answers with a
        /// ResponseValidateUnitsModel.
        /// </summary>
        public async Task<ResponseValidateUnitsModel> ValidateLegalActUnitsAndGetInfo(HttpClient client, ValidateLegalActRequestModel requestModel)
        {
            await EnsureClientIsLogged(client);

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(VALIDATE_ACT_UNITS_AND_GET_INFO, requestModelString);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<ResponseValidateUnitsModel>(resultString);
            }

            return null;
        }

        /// <summary>
        /// Posts the request model to the amendment content endpoint and returns the deserialized
        /// content, or null on a non-success status.
        /// </summary>
        public async Task<LegalActAmendmentContentBeltetoModel> GetAmendmentContentForId(HttpClient client, LegalActAmendmentContentRequestModel requestModel)
        {
            await EnsureClientIsLogged(client);

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(GET_AMENDMENT_CONTENT_FOR_ID, requestModelString);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<LegalActAmendmentContentBeltetoModel>(resultString);
            }

            return null;
        }

        /// <summary>
        /// A GET with no request body; the keyword list is returned as deserialized, or null on a
        /// non-success status.
        /// </summary>
        public async Task<List<LegalActKeywordBeltetoModel>> GetKeywords(HttpClient client)
        {
            await EnsureClientIsLogged(client);

            var result = await client.GetAsync(GET_KEYWORDS);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<List<LegalActKeywordBeltetoModel>>(resultString);
            }

            return null;
        }

        /// <summary>
        /// Posts the update request to GET_UPDATE_FOR_LEGAL_ACT_UNITS and returns the units info
        /// model, or null on a non-success status.
        /// </summary>
        public async Task<ResponseLegalActUnitsInfoModel> GetUpdateForLegalActUnits(HttpClient client, UpdateLegalActRequestModel requestModel)
        {
            await EnsureClientIsLogged(client);

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(GET_UPDATE_FOR_LEGAL_ACT_UNITS, requestModelString);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<ResponseLegalActUnitsInfoModel>(resultString);
            }

            return null;
        }

        /// <summary>
        /// Does not call EnsureClientIsLogged itself; every request goes through the units service
        /// using the caller's client. When GetMultiplyUnitType reports any type other than
        /// LegalActUnitType.None, the list built by CheckUnitsOfMultiplyValue is returned as it is.
        /// </summary>
        public async Task<List<LegalActUnitBeltetoModel>> FullCheckUnit(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate)
        {
            var type = _beltetoBrameBexUnitsService.GetMultiplyUnitType(unitModel);

            if (type != LegalActUnitType.None)
                //sprawdzenie pojedynczych wartości jednostek rozbitych na "-"
                return await _beltetoBrameBexUnitsService.CheckUnitsOfMultiplyValue(client, unitModel, type, journal, documentDate);
            else
            {
                // The result of CheckUnitAndMapResult is discarded. The method returns the same
                // unitModel instance it received in a one-element list, so any changes that call
                // makes to the instance reach the caller.
                await _beltetoBrameBexUnitsService.CheckUnitAndMapResult(client, journal, documentDate, unitModel, true);
            }

            return new List<LegalActUnitBeltetoModel> { unitModel};
        }

        /// <summary>
        /// Posts an empty title together with the date. Null comes back for a non-success status or
        /// a JSON null body.
        /// </summary>
        public async Task<List<LegalActBeltetoModel>> SearchByDate(HttpClient client, DateTime date)
        {
            await EnsureClientIsLogged(client);

            var requestModel = new
            {
                title = "",
                date = date
            };

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(SEARCH_BY_DATE, requestModelString);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                var resultModel = JsonConvert.DeserializeObject<List<LegalActBeltetoModel>>(resultString);

                if (resultModel != null)
                {
                    return resultModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Same request shape as SearchByDate, sent to the decisions endpoint and read as a list of
        /// decisions.
        /// </summary>
        public async Task<List<DecisionBeltetoModel>> SearchDecisionsByDate(HttpClient client, DateTime date)
        {
            await EnsureClientIsLogged(client);

            var requestModel = new
            {
                title = "",
                date = date
            };

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(SEARCH_DECISIONS_BY_DATE, requestModelString);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                var resultModel = JsonConvert.DeserializeObject<List<DecisionBeltetoModel>>(resultString);

                if (resultModel != null)
                {
                    return resultModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Same request shape again, read as a list of calendar results for the date.
        /// </summary>
        public async Task<List<MeltazaCalendarResultModel>> GetMeltazaCalendarForDate(HttpClient client, DateTime date)
        {
            await EnsureClientIsLogged(client);

            var requestModel = new
            {
                title = "",
                date = date
            };

            var requestModelString = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

            var result = await client.PostAsync(GET_MELTAZA_CALENDAR_FOR_DATE, requestModelString);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                var resultModel = JsonConvert.DeserializeObject<List<MeltazaCalendarResultModel>>(resultString);

                if (resultModel != null)
                {
                    return resultModel;
                }
            }

            return null;
        }

        /// <summary>
        /// A GET with no request body; on success the model is stamped with the local time it was
        /// received.
        /// </summary>
        public async Task<CurrentLegalRegulationsModel> GetCurrentLegalRegulations(HttpClient client)
        {
            await EnsureClientIsLogged(client);

            var result = await client.GetAsync(GET_CURRENT_LEGAL_REGULATIONS);

            if (result.IsSuccessStatusCode)
            {
                var resultString = await result.Content.ReadAsStringAsync();

                var model = JsonConvert.DeserializeObject<CurrentLegalRegulationsModel>(resultString);
                // Overwrites ClientDate with DateTime.Now on the calling machine, whatever the
                // body held.
                model.ClientDate = DateTime.Now;

                return model;
            }

            return null;
        }
    }
}
