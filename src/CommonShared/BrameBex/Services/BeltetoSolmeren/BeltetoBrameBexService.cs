/*
 * Wraps the remote legal-act API for callers that pass in their own HttpClient. Nearly every
 * endpoint method first awaits the base service's login check, which puts a Bearer header on that
 * client once. It then sends either a JSON body serialized by Newtonsoft as UTF-8 or a plain GET,
 * and deserializes the reply into a model. A non-success status returns null rather than throwing.
 * The unit-check methods make no login call of their own and hand all their work to the units
 * service.
 */
using CommonShared.BrameBex.Interfaces.BeltetoSolmeren;
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommonShared.Models.BELTETO;
using System.Text;
using CommonShared.Models.BELTETORequestModels;
using Newtonsoft.Json;
using CommonShared.Models;
using CommonShared.Enumerations;

namespace CommonShared.BrameBex.Services.BeltetoSolmeren
{
	/// <summary>
	/// Keeps no state beyond the two collaborators set in the constructor; login state lives on
	/// each HttpClient passed in, not on this object.
	/// </summary>
	public class BeltetoBrameBexService : IBeltetoBrameBexService
	{


		#region CONSTS
		/// <summary>
		/// These paths begin with "/", so HttpClient resolves them against the root of its
		/// BaseAddress host and drops any path part of BaseAddress, while the login services post
		/// to a relative path without the slash. Two of the paths get segments appended by GET
		/// methods below.
		/// </summary>
		private const string GET_PRIMARY_LEGALACT = "/api/LegalAct/GetPrimaryLegalact/";
		private const string GET_LEGALACT_BY_TITLE = "/api/LegalAct/GetLegalActByTitle/";
		private const string GET_LEGALACT_BY_BELTETO_MELTAZA_ID = "/api/LegalAct/GetLegalActFromBeltetoById/";
		private const string GET_LEGALACT_BY_JOURNAL = "/api/LegalAct/GetLegalActByJournal/";
		private const string SEARCH_BY_TITLE = "/api/LegalAct/GetLegalActTitleSuggestionsForSearch/";
		private const string SEARCH_BY_DATE = "/api/LegalAct/GetLegalActsByDate/";
		private const string GET_MELTAZA_CALENDAR_FOR_DATE = "/api/LegalAct/GetMeltazaCalendarForDate/";
		private const string SEARCH_DECISIONS_BY_DATE = "/api/Decision/GetDecisionsByDate/";
		private const string GET_LEGALACT_BY_ID = "/api/LegalActObservatory/GetLegalActById/";
		private const string VALIDATE_ACT = "/api/LegalActObservatory/ValidateLegalAct/";
		private const string VALIDATE_ACT_UNITS_AND_GET_INFO = "/api/LegalActObservatory/ValidateLegalActUnitsAndGetInfo/";
		private const string VALIDATE_ACT_UNITS = "/api/LegalActObservatory/ValidateLegalActUnits/";
		private const string GET_KEYWORDS = "/api/Keyword/GetKeywords";
		private const string GET_AMENDMENT_CONTENT_FOR_ID = "/api/Amendment/GetAmendmentContentForId/";
		private const string GET_UNIT_HISTORY_BY_AMENDMENT_ID = "/api/Amendment/GetUnitHistoryByAmendmentId/";
		private const string GET_UPDATE_FOR_LEGAL_ACT_UNITS = "/api/LegalActObservatory/GetUpdateForLegalActUnits/";
		private const string GET_UPDATE_FOR_REMOVED_CONTENTS = "/api/LegalActObservatory/GetUpdateForRemovedContents/";
		private const string GET_CURRENT_LEGAL_REGULATIONS = "/api/LegislatorIntegration/GetCurrentLegalRegulations";
		private const string GET_ELI_KEYWORDS_FOR_LEGAL_ACT = "/api/KeywordELI/GetELIKeywordsForLegalAct";
		private const string SAVE_LEGAL_ACT_INCORRECT_TITLE = "/api/LegalAct/SaveLegalActIncorrectTitle/";
		private const string GET_LEGAL_ACT_VIEW_URL_WITH_TOKEN = "/api/LegalAct/GetLegalActViewUrlWithToken/";
		private const string GET_LEGAL_ACTS_FOR_PRIMARY_LEGAL_ACT_ID = "/api/LegalAct/GetLegalActsForPrimaryLegalActId/";

		/// <summary>
		/// Does the unit checking for FullCheckUnit, CheckUnit and CheckUnitInDetails.
		/// </summary>
		private readonly CommonShared.BrameBex.Interfaces.BeltetoSolmeren.IBeltetoBrameBexUnitsService _beltetoBrameBexUnitsService;
		/// <summary>
		/// Performs the login that every endpoint method awaits before it sends anything.
		/// </summary>
		private readonly CommonShared.BrameBex.Interfaces.BeltetoSolmeren.IBeltetoBrameBexBaseService _beltetoBrameBexBaseService;
		#endregion

		/// <summary>
		/// If IsNull reports either dependency missing, a default takes its place: the units
		/// service is built with a null argument, and the base service is the plain variant, not
		/// the code-page 1250 one.
		/// </summary>
		public BeltetoBrameBexService(Interfaces.BeltetoSolmeren.IBeltetoBrameBexUnitsService beltetoBrameBexUnitsService, Interfaces.BeltetoSolmeren.IBeltetoBrameBexBaseService beltetoBrameBexBaseService)
		{
			_beltetoBrameBexUnitsService = beltetoBrameBexUnitsService;
			if (_beltetoBrameBexUnitsService.IsNull())
			{
				_beltetoBrameBexUnitsService = new BeltetoBrameBexUnitsService(null);
			}

			_beltetoBrameBexBaseService = beltetoBrameBexBaseService;
			if (_beltetoBrameBexBaseService.IsNull())
			{
				_beltetoBrameBexBaseService = new BeltetoBrameBexBaseService();
			}
		}

		public async Task<LegalActWithStatusBeltetoModel> GetPrimaryLegalactTheSameTitle(HttpClient client, string actTitle, DateTime validFrom)
		{
			// The returned bool is ignored. With the shown login services, a failed token request
			// throws here, and the exception leaves this method before any request is sent.
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			// The anonymous property names become the JSON keys exactly as written, e.g.
			// {"ActTitle":"...","ValidFrom":"..."} with the date in Newtonsoft's default ISO 8601
			// form, so renaming them changes what the server receives.
			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				ActTitle = actTitle,
				ValidFrom = validFrom
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_PRIMARY_LEGALACT, httpContent);

			// A failed status and a body of JSON null both end in the null return below, so
			// callers cannot tell the two apart.
			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				var result = JsonConvert.DeserializeObject<LegalActWithStatusBeltetoModel>(strData);

				if (!result.IsNull())
				{
					return result;
				}
			}

			return null;
		}
		/// <summary>
		/// Sends the same payload and returns the same model as GetPrimaryLegalactTheSameTitle, but
		/// posts to the by-title path.
		/// </summary>
		public async Task<LegalActWithStatusBeltetoModel> GetLegalActByTitle(HttpClient client, string actTitle, DateTime validFrom)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				ActTitle = actTitle,
				ValidFrom = validFrom
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_LEGALACT_BY_TITLE, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				var result = JsonConvert.DeserializeObject<LegalActWithStatusBeltetoModel>(strData);

				if (!result.IsNull())
				{
					return result;
				}
			}

			return null;
		}
		public async Task<LegalActWithStatusBeltetoModel> GetLegalActByJournal(HttpClient client, JournalBeltetoSimpleModel journal, DateTime validFrom)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			// The journal model is nested under a "Journal" key with whatever properties
			// Newtonsoft finds on it, unlike GetELIKeywordsForLegalAct, which sends the journal as
			// the whole body.
			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				Journal = journal,
				ValidFrom = validFrom
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_LEGALACT_BY_JOURNAL, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				var result = JsonConvert.DeserializeObject<LegalActWithStatusBeltetoModel>(strData);



				if (!result.IsNull())
				{
					return result;
				}
			}

			return null;
		}
		public async Task<ResponseValidateUnitsModel> ValidateLegalAct(HttpClient client, ValidateLegalActRequestModel model)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			// The caller's model is serialized as the entire body with no wrapper, so its property
			// names define the request.
			var httpContent = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(VALIDATE_ACT, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				return JsonConvert.DeserializeObject<ResponseValidateUnitsModel>(strData);
			}

			return null;
		}
		public async Task<List<LegalActBeltetoModel>> SearchByTitle(HttpClient client, string title, DateTime date)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			// Payload keys are Title and Date, and SearchByDate, SearchDecisionsByDate and
			// GetMeltazaCalendarForDate reuse this shape with an empty Title.
			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				Title = title,
				Date = date
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(SEARCH_BY_TITLE, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				var result = JsonConvert.DeserializeObject<List<LegalActBeltetoModel>>(strData);

				if (!result.IsNull())
				{
					return result;
				}
			}

			return null;
		}
		/// <summary>
		/// Despite its name this calls the observatory lookup by BELTETO id and returns a validation
		/// response model, not a legal act.
		/// </summary>
		public async Task<ResponseValidateUnitsModel> GetLegalBasisActByBeltetoLegalActId(HttpClient client, int beltetoLegalActId)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			// The id goes in the body rather than the path; for example, 7 is sent as
			// {"BeltetoLegalActId":7}.
			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				BeltetoLegalActId = beltetoLegalActId
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_LEGALACT_BY_ID, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				return JsonConvert.DeserializeObject<ResponseValidateUnitsModel>(strData);
			}

			return null;
		}
		/// <summary>
		/// Takes a string id and posts it to the GetLegalActFromBeltetoById path, wrapped as
		/// {"BeltetoMeltazaId":"..."}.
		/// </summary>
		public async Task<LegalActWithStatusBeltetoModel> GetLegalBasisActByBeltetoMeltazaId(HttpClient client, string beltetoMeltazaId)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				BeltetoMeltazaId = beltetoMeltazaId
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_LEGALACT_BY_BELTETO_MELTAZA_ID, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				return JsonConvert.DeserializeObject<LegalActWithStatusBeltetoModel>(strData);
			}

			return null;
		}
		/// <summary>
		/// Posts the same request model as ValidateLegalActUnitsAndGetInfo, but this path returns a
		/// bare list of units instead of the wrapping response model.
		/// </summary>
		public async Task<List<LegalActUnitBaseBeltetoModel>> ValidateLegalActUnits(HttpClient client, ValidateLegalActRequestModel requestModel)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(VALIDATE_ACT_UNITS, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				return JsonConvert.DeserializeObject<List<LegalActUnitBaseBeltetoModel>>(strData);
			}

			return null;
		}
		public async Task<ResponseValidateUnitsModel> ValidateLegalActUnitsAndGetInfo(HttpClient client, ValidateLegalActRequestModel requestModel)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(VALIDATE_ACT_UNITS_AND_GET_INFO, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				return JsonConvert.DeserializeObject<ResponseValidateUnitsModel>(strData);
			}

			return null;
		}
		public async Task<LegalActAmendmentContentBeltetoModel> GetAmendmentContentForId(HttpClient client, LegalActAmendmentContentRequestModel requestModel)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_AMENDMENT_CONTENT_FOR_ID, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				return JsonConvert.DeserializeObject<LegalActAmendmentContentBeltetoModel>(strData);
			}

			return null;
		}
		/// <summary>
		/// A GET with no body or parameters, so the Bearer header set by the login step is its only
		/// input.
		/// </summary>
		public async Task<List<LegalActKeywordBeltetoModel>> GetKeywords(HttpClient client)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpResult = await client.GetAsync(GET_KEYWORDS);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				return JsonConvert.DeserializeObject<List<LegalActKeywordBeltetoModel>>(strData);
			}

			return null;
		}
		/// <summary>
		/// Posts an UpdateLegalActRequestModel and returns unit information;
		/// GetUpdateForRemovedContents below follows the same pattern with its own request and
		/// response types.
		/// </summary>
		public async Task<ResponseLegalActUnitsInfoModel> GetUpdateForLegalActUnits(HttpClient client, UpdateLegalActRequestModel requestModel)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_UPDATE_FOR_LEGAL_ACT_UNITS, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				return JsonConvert.DeserializeObject<ResponseLegalActUnitsInfoModel>(strData);
			}

			return null;
		}
		public async Task<ResponseAmendmentsWithActualChangesInfoModel> GetUpdateForRemovedContents(HttpClient client, UpdateRemovedContentsRequestModel requestModel)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(requestModel), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_UPDATE_FOR_REMOVED_CONTENTS, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				return JsonConvert.DeserializeObject<ResponseAmendmentsWithActualChangesInfoModel>(strData);
			}

			return null;
		}

		/// <summary>
		/// Makes no login call itself; the units service is handed the client for any requests it
		/// makes.
		/// </summary>
		public async Task<List<LegalActUnitBeltetoModel>> FullCheckUnit(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate)
		{
			// A unit type other than None sends the model down the multiple-value path, whose
			// returned list goes straight back to the caller.
			var multplyUnitType = _beltetoBrameBexUnitsService.GetMultiplyUnitType(unitModel);
			if (multplyUnitType != LegalActUnitType.None)
			{
				return await _beltetoBrameBexUnitsService.CheckUnitsOfMultiplyValue(client, unitModel, multplyUnitType, journal, documentDate);
			}
			else
			{
				// Any value this call returns is not used. The list below holds the caller's own
				// unitModel instance, so it reflects whatever state that call left on the object.
				await _beltetoBrameBexUnitsService.CheckUnitAndMapResult(client, journal, documentDate, unitModel, true);
				return new List<LegalActUnitBeltetoModel>() { unitModel };
			}
		}
		public async Task<List<LegalActBeltetoModel>> SearchByDate(HttpClient client, DateTime date)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			// An empty Title with only the date, e.g. {"Title":"","Date":...}, keeps the body
			// shape of SearchByTitle.
			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				Title = "",
				Date = date
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(SEARCH_BY_DATE, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				var result = JsonConvert.DeserializeObject<List<LegalActBeltetoModel>>(strData);

				if (!result.IsNull())
				{
					return result;
				}
			}

			return null;
		}
		/// <summary>
		/// Sends the same empty-title date payload as SearchByDate, but to the decisions path, and
		/// reads a list of decision models.
		/// </summary>
		public async Task<List<DecisionBeltetoModel>> SearchDecisionsByDate(HttpClient client, DateTime date)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				Title = "",
				Date = date
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(SEARCH_DECISIONS_BY_DATE, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				var result = JsonConvert.DeserializeObject<List<DecisionBeltetoModel>>(strData);

				if (!result.IsNull())
				{
					return result;
				}
			}

			return null;
		}
		/// <summary>
		/// Uses the same date payload again and returns calendar entries for that date.
		/// </summary>
		public async Task<List<MeltazaCalendarResultModel>> GetMeltazaCalendarForDate(HttpClient client, DateTime date)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				Title = "",
				Date = date
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_MELTAZA_CALENDAR_FOR_DATE, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				var result = JsonConvert.DeserializeObject<List<MeltazaCalendarResultModel>>(strData);

				if (!result.IsNull())
				{
					return result;
				}
			}

			return null;
		}
		public async Task<int?> SaveLegalActIncorrectTitle(HttpClient client, string title, int primaryBeltetoLegalActId)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				Title = title,
				PrimaryBeltetoLegalActId = primaryBeltetoLegalActId
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(SAVE_LEGAL_ACT_INCORRECT_TITLE, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				// The reply is read as a nullable int, so a body of 42 returns 42, while JSON null
				// returns null, just as a failed status does.
				var result = JsonConvert.DeserializeObject<int?>(strData);
				if (result.HasValue)
				{
					return result;
				}
			}

			return null;
		}
		public async Task<string> GetUnitHistoryHtmlForAmendmentId(HttpClient client, int amendmentId, bool ignoreChanges, bool darkMode)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			// The values become path segments, and bools print as "True"/"False"; for example, 42,
			// true, false gives "/api/Amendment/GetUnitHistoryByAmendmentId/42/True/False".
			var adress = new StringBuilder(GET_UNIT_HISTORY_BY_AMENDMENT_ID).Append(amendmentId).Append("/").Append(ignoreChanges).Append("/").Append(darkMode);

			var httpResult = await client.GetAsync(adress.ToString());

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				// The body is returned as received, without JSON deserialization.
				return strData;
			}

			return null;
		}
		public async Task<string> GetLegalActViewUrlWithToken(HttpClient client, int primaryLegalActId, DateTime date)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpContent = new StringContent(JsonConvert.SerializeObject(new
			{
				Date = date,
				PrimaryLegalActId = primaryLegalActId
			}), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_LEGAL_ACT_VIEW_URL_WITH_TOKEN, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var strData = await httpResult.Content.ReadAsStringAsync();
				// Only a body containing "LegalActView" is accepted, and it is returned verbatim;
				// a successful reply without that text returns null.
				if (strData.Contains("LegalActView"))
				{
					return strData;
				}
			}

			return null;
		}
		public async Task<List<LegalActBeltetoModel>> GetLegalActsForPrimaryLegalActId(HttpClient client, int primaryLegalActId)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			// The id is appended to the path; for example, 15 gives
			// "/api/LegalAct/GetLegalActsForPrimaryLegalActId/15".
			var httpResult = await client.GetAsync(GET_LEGAL_ACTS_FOR_PRIMARY_LEGAL_ACT_ID + primaryLegalActId.ToString());

			if (httpResult.IsSuccessStatusCode)
			{
				var result = JsonConvert.DeserializeObject<List<LegalActBeltetoModel>>(await httpResult.Content.ReadAsStringAsync());
				if (!result.IsNull())
				{
					return result;
				}
			}

			return null;
		}
		public async Task<CurrentLegalRegulationsModel> GetCurrentLegalRegulations(HttpClient client)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			var httpResult = await client.GetAsync(GET_CURRENT_LEGAL_REGULATIONS);

			if (httpResult.IsSuccessStatusCode)
			{
				var result = JsonConvert.DeserializeObject<CurrentLegalRegulationsModel>(await httpResult.Content.ReadAsStringAsync());
				// ClientDate is stamped with this machine's local time on receipt and replaces any
				// value from the response.
				result.ClientDate = DateTime.Now;
				return result;
			}

			return null;
		}
		public async Task<List<LegalActKeywordELIBeltetoModel>> GetELIKeywordsForLegalAct(HttpClient client, JournalBeltetoSimpleModel journalModel)
		{
			await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);

			// The journal model is the whole body here, not nested under a key as in
			// GetLegalActByJournal.
			var httpContent = new StringContent(JsonConvert.SerializeObject(journalModel), Encoding.UTF8, "application/json");

			var httpResult = await client.PostAsync(GET_ELI_KEYWORDS_FOR_LEGAL_ACT, httpContent);

			if (httpResult.IsSuccessStatusCode)
			{
				var result = JsonConvert.DeserializeObject<List<LegalActKeywordELIBeltetoModel>>(await httpResult.Content.ReadAsStringAsync());
				if (!result.IsNull())
				{
					return result;
				}
			}

			return null;
		}


		#region Używane do JW



		/// <summary>
		/// Lets callers log a client in before using it elsewhere, and passes the base service's
		/// result back unchanged: true on success with the shown implementations.
		/// </summary>
		public async Task<bool> EnsureClientIsLogged(HttpClient client)
		{
			return await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);
		}

		#endregion

		#region DELEGACJE

		/// <summary>
		/// Both delegating methods forward their arguments to the units service unchanged, and this
		/// class makes no login call for them.
		/// </summary>
		public async Task<LegalActUnitBaseBeltetoModel> CheckUnit(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate)
		{
			return await _beltetoBrameBexUnitsService.CheckUnit(client, journal, unitModel, documentDate);
		}

		public async Task<LegalActUnitBaseBeltetoModel> CheckUnitInDetails(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate)
		{
			return await _beltetoBrameBexUnitsService.CheckUnitInDetails(client, journal, unitModel, documentDate);
		}
		#endregion

	}


}
