/*
 * Expands a legal-act unit whose article, paragraph, subparagraph, point or letter holds a range
 * such as "3-6" into one unit per value, and checks units against a remote service.
 * GetMultiplyUnitType finds the ranged level, GetUnitsOfMultiplyValue splits it at the dash, and
 * GetValuesOfNumbers checks the first and last values and walks between them by following each
 * reply's NextUnitNumber. Every value becomes a clone of the original with that level replaced,
 * and CheckUnitsOfMultiplyValue then checks each clone in detail and copies the reply onto it. All
 * requests pass through CheckUnitFromBelteto to CheckUnit or CheckUnitInDetails, which POST JSON
 * to one relative path and retry once after a 401.
 */
using CommonShared.BrameBex.Interfaces.BeltetoSolmeren;
using CommonShared.Enumerations;
using CommonShared.Helpers;
using CommonShared.Models.BELTETO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace CommonShared.BrameBex.Services.BeltetoSolmeren
{
    public class BeltetoBrameBexUnitsService : IBeltetoBrameBexUnitsService
    {
        /// <summary>
        /// This is a relative path, so each HttpClient passed in needs a BaseAddress, because
        /// HttpClient.PostAsync rejects a relative URI without one. CheckUnit and
        /// CheckUnitInDetails both post here and differ only by the checkInDetails flag in the
        /// body.
        /// </summary>
        private const string CHECK_UNIT = "/api/LegalActObservatory/CheckUnit/";
        /// <summary>
        /// Login helper shared by every request. EnsureClientIsLogged runs through it before each
        /// POST and again after a 401.
        /// </summary>
        private readonly IBeltetoBrameBexBaseService _beltetoBrameBexBaseService;
        public BeltetoBrameBexUnitsService(IBeltetoBrameBexBaseService beltetoBrameBexBaseService)
        {
            _beltetoBrameBexBaseService = beltetoBrameBexBaseService;
            // When the injected service is reported missing, a default BeltetoBrameBexBaseService
            // is built so the field is set for all later calls.
            if (_beltetoBrameBexBaseService.IsNull())
                _beltetoBrameBexBaseService = new BeltetoBrameBexBaseService();
        }
        /// <summary>
        /// Passes the client to the shared base service and returns its result unchanged.
        /// </summary>
        public async Task<bool> EnsureClientIsLogged(HttpClient client)
        {
            return await _beltetoBrameBexBaseService.EnsureClientIsLogged(client);
        }

        /// <summary>
        /// Requires type to name the ranged level, normally taken from GetMultiplyUnitType. The
        /// value is split at its first dash, the numbers in the range are found through the
        /// service, and one clone per number is returned in walk order. These clones carry no
        /// status yet.
        /// </summary>
        public async Task<List<LegalActUnitBeltetoModel>> GetUnitsOfMultiplyValue(HttpClient client, LegalActUnitBeltetoModel unit, 
            LegalActUnitType type, JournalBeltetoModel journal, DateTime documentDate)
        {
            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;
            List<LegalActUnitBeltetoModel> units = new List<LegalActUnitBeltetoModel>();
            // The lazy FIRST_NR stops at the first hyphen or en dash and LAST_NR takes the rest,
            // so "12a–15" gives "12a" and "15". Spaces around the dash stay in the groups, since
            // IgnorePatternWhitespace only affects the pattern text.
            string pattern = @"(?<FIRST_NR>.*?)(–|-)(?<LAST_NR>.*)";
            string firstNr = string.Empty;
            string lastNr = string.Empty;
            // For type None this is an empty string. The selected field must not be null, because
            // Regex.Match throws ArgumentNullException on null input.
            string val = GetUnitValueByType(unit, type);
            Regex regex = new Regex(pattern, options);
            Match m = regex.Match(val);
            // With no dash the match fails and both groups give empty values, so
            // GetValuesOfNumbers returns an empty list and no units are produced.
            firstNr = GetGroupValue(m.Groups, "FIRST_NR");
            lastNr = GetGroupValue(m.Groups, "LAST_NR");
            var values = await GetValuesOfNumbers(client, unit, type, firstNr, lastNr, journal, documentDate);
            foreach (var value in values)
            {
                // Each clone copies the original's levels and Identifier, then overwrites only the
                // ranged level with this value.
                LegalActUnitBeltetoModel newUnitClone = GetCloneUnit(unit, type, value);
                units.Add(newUnitClone);
            }
            return units;
        }
        /// <summary>
        /// Returns the same clones as GetUnitsOfMultiplyValue, each then checked in detail. The
        /// awaits run one at a time, so a range of n values costs n more requests after those spent
        /// finding the values.
        /// </summary>
        public async Task<List<LegalActUnitBeltetoModel>> CheckUnitsOfMultiplyValue(HttpClient client, LegalActUnitBeltetoModel unit, 
            LegalActUnitType type, JournalBeltetoModel journal, DateTime documentDate)
        {
            List<LegalActUnitBeltetoModel> units = await GetUnitsOfMultiplyValue(client, unit, type, journal, documentDate);
            foreach (var u in units)
            {
                // Mutates the clone in place. A clone whose check returns null keeps the unset
                // status fields from GetCloneUnit.
                await CheckUnitAndMapResult(client, journal, documentDate, u, true);
            }
            return units;
        }
        /// <summary>
        /// Sends only the six level fields of unit, not its Identifier, and writes Status,
        /// StatusDetails, EditorialTitle, Id and ValidFrom back onto the same object. When the
        /// request fails or yields no reply object, unit is left as it was. checkInDetails chooses
        /// CheckUnitInDetails over CheckUnit.
        /// </summary>
        public async Task CheckUnitAndMapResult(HttpClient client, JournalBeltetoModel journal, DateTime documentDate, LegalActUnitBeltetoModel unit, bool checkInDetails)
        {
            var newUnit = await CheckUnitFromBelteto(client, journal, unit.AttachmentUnit, unit.ArticleUnit, 
                unit.ParagraphUnit, unit.SubParagraphUnit, unit.PointUnit, unit.LetterUnit, documentDate, checkInDetails);
            if (newUnit.IsNotNull())
            {
                unit.Status = newUnit.Status;
                unit.StatusDetails = newUnit.StatusDetails;
                unit.EditorialTitle = newUnit.EditorialTitle;
                unit.Id = newUnit.Id;
                unit.ValidFrom = newUnit.ValidFrom;
            }
        }
        /// <summary>
        /// Returns the first level, in the order article, paragraph, subparagraph, point, letter,
        /// whose text contains a hyphen or an en dash, the same two characters the split regex
        /// accepts. For article "2" and paragraph "1-3" the result is Paragraph, while an article
        /// of "2-4" would win instead. The attachment level is never examined, and a unit with no
        /// dash anywhere yields None.
        /// </summary>
        public LegalActUnitType GetMultiplyUnitType(LegalActUnitBeltetoModel unit)
        {
            if (unit.ArticleUnit.IsNotNull())
            {
                if (unit.ArticleUnit.Contains("-") || unit.ArticleUnit.Contains("–"))
                    return LegalActUnitType.Article;
            }
            if (unit.ParagraphUnit.IsNotNull())
            {
                if (unit.ParagraphUnit.Contains("-") || unit.ParagraphUnit.Contains("–"))
                    return LegalActUnitType.Paragraph;
            }
            if (unit.SubParagraphUnit.IsNotNull())
            {
                if (unit.SubParagraphUnit.Contains("-") || unit.SubParagraphUnit.Contains("–"))
                    return LegalActUnitType.SubParagraph;
            }
            if (unit.PointUnit.IsNotNull())
            {
                if (unit.PointUnit.Contains("-") || unit.PointUnit.Contains("–"))
                    return LegalActUnitType.Point;
            }
            if (unit.LetterUnit.IsNotNull())
            {
                if (unit.LetterUnit.Contains("-") || unit.LetterUnit.Contains("–"))
                    return LegalActUnitType.Letter;
            }
            return LegalActUnitType.None;
        }
        /// <summary>
        /// Posts a plain check with checkInDetails false and returns the deserialized reply. It
        /// returns null for any non-success status, for a second 401, or for a body that
        /// deserializes to null. The anonymous object serializes with the property names unit,
        /// documentDate, journal and checkInDetails, which form the request body.
        /// </summary>
        public async Task<LegalActUnitBaseBeltetoModel> CheckUnit(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate)
        {
            await EnsureClientIsLogged(client);
            var data = new { unit = unitModel, documentDate, journal, checkInDetails = false };
            var stringContent = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            var response = await client.PostAsync(CHECK_UNIT, stringContent);
            // A 401 clears the Authorization header before EnsureClientIsLogged runs again, then
            // the same payload is sent once more in a new StringContent; only one retry is made.
            // Clearing the header changes the HttpClient itself, so it affects every later request
            // on that client.
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                client.DefaultRequestHeaders.Authorization = null;
                await EnsureClientIsLogged(client);
                response = await client.PostAsync(CHECK_UNIT, new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json"));
            }
            // Response bodies are read only on a success status.
            if (response.IsSuccessStatusCode)
            {
                LegalActUnitBaseBeltetoModel u = JsonConvert.DeserializeObject<LegalActUnitBaseBeltetoModel>(await response.Content.ReadAsStringAsync());
                if (u != null)
                    return u;
            }
            return null;
        }
        /// <summary>
        /// Identical to CheckUnit except that the body carries checkInDetails true.
        /// CheckUnitAndMapResult uses it when its flag is set, and CheckUnitsOfMultiplyValue always
        /// sets that flag.
        /// </summary>
        public async Task<LegalActUnitBaseBeltetoModel> CheckUnitInDetails(HttpClient client, JournalBeltetoModel journal, LegalActUnitBeltetoModel unitModel, DateTime documentDate)
        {
            await EnsureClientIsLogged(client);
            var data = new { unit = unitModel, documentDate, journal, checkInDetails = true };
            var stringContent = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            var response = await client.PostAsync(CHECK_UNIT, stringContent);
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                client.DefaultRequestHeaders.Authorization = null;
                await EnsureClientIsLogged(client);
                response = await client.PostAsync(CHECK_UNIT, new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json"));
            }
            if (response.IsSuccessStatusCode)
            {
                LegalActUnitBaseBeltetoModel u = JsonConvert.DeserializeObject<LegalActUnitBaseBeltetoModel>(await response.Content.ReadAsStringAsync());
                if (u != null)
                    return u;
            }
            return null;
        }
        /// <summary>
        /// Status, StatusDetails, EditorialTitle, Id and ValidFrom are not copied, so the clone
        /// starts without check results.
        /// </summary>
        private LegalActUnitBeltetoModel GetCloneUnit(LegalActUnitBeltetoModel unit, LegalActUnitType type, string v)
        {
            LegalActUnitBeltetoModel clone = new LegalActUnitBeltetoModel
            {
                AttachmentUnit = unit.AttachmentUnit,
                ArticleUnit = unit.ArticleUnit,
                LetterUnit = unit.LetterUnit,
                ParagraphUnit = unit.ParagraphUnit,
                PointUnit = unit.PointUnit,
                SubParagraphUnit = unit.SubParagraphUnit,
                Identifier = unit.Identifier
            };
            // For None no level is replaced, and the clone repeats the original's levels.
            switch (type)
            {
                case LegalActUnitType.Article:
                    clone.ArticleUnit = v;
                    break;
                case LegalActUnitType.Paragraph:
                    clone.ParagraphUnit = v;
                    break;
                case LegalActUnitType.SubParagraph:
                    clone.SubParagraphUnit = v;
                    break;
                case LegalActUnitType.Point:
                    clone.PointUnit = v;
                    break;
                case LegalActUnitType.Letter:
                    clone.LetterUnit = v;
                    break;
            }
            return clone;
        }
        /// <summary>
        /// Returns the named group's Value, which is empty when the match failed. The empty default
        /// covers a null collection.
        /// </summary>
        protected string GetGroupValue(GroupCollection groups, string groupName)
        {
            string groupValue = string.Empty;
            if (groups != null && groups[groupName] != null)
            {
                return groups[groupName].Value;
            }
            return groupValue;
        }
        /// <summary>
        /// Maps a level to the field that holds its text. None and any other value give an empty
        /// string.
        /// </summary>
        private string GetUnitValueByType(LegalActUnitBeltetoModel unit, LegalActUnitType type)
        {
            switch (type)
            {
                case LegalActUnitType.Article:
                    return unit.ArticleUnit;
                case LegalActUnitType.Paragraph:
                    return unit.ParagraphUnit;
                case LegalActUnitType.SubParagraph:
                    return unit.SubParagraphUnit;
                case LegalActUnitType.Point:
                    return unit.PointUnit;
                case LegalActUnitType.Letter:
                    return unit.LetterUnit;
            }
            return string.Empty;
        }
        private async Task<List<string>> GetValuesOfNumbers1(HttpClient client, LegalActUnitBeltetoModel unit, 
            LegalActUnitType type, string firstNr, string lastNr, JournalBeltetoModel journal, DateTime documentDate)
        {
            List<string> values = new List<string>();
            string nextVal = firstNr;
            values.Add(firstNr);
            string attachmentNr = unit.AttachmentUnit;
            string articleNr = unit.ArticleUnit;
            string paragraphNr = unit.ParagraphUnit;
            string subParagraphNr = unit.SubParagraphUnit;
            string pointNr = unit.PointUnit;
            Regex numVal = new Regex(@"(?<NUM>[0-9]+)[a-z]*", RegexOptions.IgnoreCase);
            Match m = numVal.Match(lastNr);
            int lastNrInt = GetGroupValue(m.Groups, "NUM").FastToInteger();
            if (lastNr.IsNullOrEmpty())
                return values;
            if (!await CheckUnitExist(type, unit, lastNr, client, journal, documentDate))
            {
                return values;
            }
            while (nextVal != lastNr)
            {
                List<string> nextValues = UnitNumberingHelper.NextValuesOfDigitLetter(nextVal);
                string valueToCheck = nextValues[1];
                int lastN;
                if (journal != null)
                {
                    List<string> nextValuesOfValueToCheck = new List<string>();
                    LegalActUnitBaseBeltetoModel checkedResult;
                    do
                    {
                        switch (type)
                        {
                            case LegalActUnitType.Article:
                                articleNr = valueToCheck;
                                break;
                            case LegalActUnitType.Paragraph:
                                paragraphNr = valueToCheck;
                                break;
                            case LegalActUnitType.SubParagraph:
                                subParagraphNr = valueToCheck;
                                break;
                            case LegalActUnitType.Point:
                                pointNr = valueToCheck;
                                break;
                        }
                        checkedResult = await CheckUnitFromBelteto(client, journal, attachmentNr, articleNr, paragraphNr, subParagraphNr, pointNr, string.Empty, documentDate, false);
                        if (checkedResult != null)
                        {
                            if (checkedResult.Status != LegalActUnitStatus.NotExists
                                && checkedResult.Status != LegalActUnitStatus.NotValid)
                            {
                                values.Add(valueToCheck);
                            }
                            else
                            {
                                if ((nextValues.Count > 1) && (valueToCheck == nextValues[1]))
                                {
                                    valueToCheck = nextValues[0];
                                    continue;
                                }
                                else if ((nextValuesOfValueToCheck.Count > 1) && (valueToCheck == nextValuesOfValueToCheck[1]))
                                {
                                    valueToCheck = nextValuesOfValueToCheck[0];
                                    continue;
                                }
                            }
                            if (valueToCheck == lastNr)
                                break;
                            nextValuesOfValueToCheck = UnitNumberingHelper.NextValuesOfDigitLetter(valueToCheck);
                            valueToCheck = nextValuesOfValueToCheck[1];
                        }
                    }
                    while ((checkedResult != null) && (valueToCheck != lastNr));
                    if (valueToCheck == lastNr)
                    {
                        if (!values.Contains(lastNr))
                            values.Add(lastNr);
                        break;
                    }
                }
                m = numVal.Match(nextValues[0]);
                lastN = GetGroupValue(m.Groups, "NUM").FastToInteger();
                if (nextValues[1] == lastNr || nextValues[0] == lastNr || lastN > lastNrInt)
                {
                    if (!values.Contains(lastNr))
                        values.Add(lastNr);
                    break;
                }
                nextVal = nextValues[0];                
                values.Add(nextVal);
            }
            return values;
        }
        /// <summary>
        /// Builds the list as firstNr, then every value reached by following NextUnitNumber from
        /// firstNr while each reached value exists, then lastNr. Example with range "3-6": unit 3
        /// points to "4", 4 to "5" and 5 to "6". The walk adds 4 and 5 and stops because the next
        /// value equals lastNr. It then adds 6, giving 3, 4, 5, 6.
        /// </summary>
        private async Task<List<string>> GetValuesOfNumbers(HttpClient client, LegalActUnitBeltetoModel unit,
            LegalActUnitType type, string firstNr, string lastNr, JournalBeltetoModel journal, DateTime documentDate)
        {
            List<string> values = new List<string>();
            // A range with nothing after the dash yields no values.
            if (lastNr.IsNullOrEmpty())
                return values;
            string nextValue = string.Empty;
            // Only the first unit's NextUnitNumber seeds the walk. If firstNr is not found,
            // nextValue stays empty and the loop below is skipped, so the result is just firstNr
            // and lastNr.
            LegalActUnitBaseBeltetoModel startedUnitInBelteto = await CheckUnitExistAndGetValue(type, unit, firstNr, client, journal, documentDate);
            if (startedUnitInBelteto.IsNotNull())
                nextValue = startedUnitInBelteto.NextUnitNumber;
            // firstNr is kept whether or not the service knows it.
            values.Add(firstNr);
            // If lastNr is unknown, no walk is made and the result is firstNr and lastNr alone,
            // with no values between them.
            if (!await CheckUnitExist(type, unit, lastNr, client, journal, documentDate))
            {
                values.Add(lastNr);
                return values;
            }
            // The walk stops on reaching lastNr, on an empty NextUnitNumber, or at the first value
            // the service does not report as present. Each step costs one request.
            while (nextValue != lastNr && nextValue.IsNotNullOrEmpty())
            {
                LegalActUnitBaseBeltetoModel unitInBelteto = await CheckUnitExistAndGetValue(type, unit, nextValue, client, journal, documentDate);
                if (unitInBelteto.IsNotNull())
                {
                    values.Add(nextValue);
                    nextValue = unitInBelteto.NextUnitNumber;
                    continue;
                }
                break;
            }
            // lastNr is appended after the walk in every path that reaches here, including a walk
            // cut short by a missing value.
            values.Add(lastNr);
            return values;
        }
        /// <summary>
        /// Wraps CheckUnitExistAndGetValue and discards the reply, turning a non-null result into
        /// true.
        /// </summary>
        private async Task<bool> CheckUnitExist(LegalActUnitType type, LegalActUnitBeltetoModel unit, string valueToCheck, HttpClient client, JournalBeltetoModel journal, DateTime documentDate)
        {
            if ((await CheckUnitExistAndGetValue(type, unit, valueToCheck, client, journal, documentDate)).IsNotNull())
                return true;
            return false;
        }
        /// <summary>
        /// Builds the unit from the original with only the level of type replaced by valueToCheck.
        /// A result counts as present only when it is non-null and is neither NotExists nor
        /// NotValid; otherwise null is returned.
        /// </summary>
        private async Task<LegalActUnitBaseBeltetoModel> CheckUnitExistAndGetValue(LegalActUnitType type, LegalActUnitBeltetoModel unit, string valueToCheck, HttpClient client, JournalBeltetoModel journal, DateTime documentDate)
        {
            string attachmentNr = unit.AttachmentUnit;
            string articleNr = unit.ArticleUnit;
            string paragraphNr = unit.ParagraphUnit;
            string subParagraphNr = unit.SubParagraphUnit;
            string pointNr = unit.PointUnit;
            string letterUnit = unit.LetterUnit;
            // For None the unit's own levels are sent unchanged. Identifier is not part of the
            // request.
            switch (type)
            {
                case LegalActUnitType.Article:
                    articleNr = valueToCheck;
                    break;
                case LegalActUnitType.Paragraph:
                    paragraphNr = valueToCheck;
                    break;
                case LegalActUnitType.SubParagraph:
                    subParagraphNr = valueToCheck;
                    break;
                case LegalActUnitType.Point:
                    pointNr = valueToCheck;
                    break;
                case LegalActUnitType.Letter:
                    letterUnit = valueToCheck;
                    break;
            }
            // Uses the plain check, so existence tests during the walk never ask for details.
            var checkResult = await CheckUnitFromBelteto(client, journal, attachmentNr, articleNr, paragraphNr, subParagraphNr, pointNr, letterUnit, documentDate, false);
            if (checkResult != null 
                && checkResult.Status != LegalActUnitStatus.NotExists 
                && checkResult.Status != LegalActUnitStatus.NotValid)
            {                
                return checkResult;
            }
            return null;
        }
        /// <summary>
        /// Builds a fresh model from the six level strings, leaving Identifier and the status
        /// fields unset. It returns the chosen request's task directly without awaiting it here.
        /// </summary>
        private Task<LegalActUnitBaseBeltetoModel> CheckUnitFromBelteto(HttpClient client, JournalBeltetoModel journal, string attachmentNr, string articleNr, string paragraphNr, string subParagraphNr, 
            string pointNr, string letterUnit, DateTime documentDate, bool checkInDetails)
        {
            LegalActUnitBeltetoModel u = new LegalActUnitBeltetoModel
            {
                AttachmentUnit = attachmentNr,
                ArticleUnit = articleNr,
                ParagraphUnit = paragraphNr,
                SubParagraphUnit = subParagraphNr,
                PointUnit = pointNr,
                LetterUnit = letterUnit,
            };
            if (checkInDetails)
                return CheckUnitInDetails(client, journal, u, documentDate);
            return CheckUnit(client, journal, u, documentDate);
        }
        private async Task<List<string>> GetValuesOfLetters(HttpClient client, LegalActUnitBeltetoModel unit,
            LegalActUnitType type, string firstLetter, string lastLetter, JournalBeltetoModel journal, DateTime documentDate)
        {
            List<string> values = new List<string>();
            string nextLetter = firstLetter;
            while (nextLetter != lastLetter)
            {
                LegalActUnitBaseBeltetoModel unitInBelteto = await CheckUnitExistAndGetValue(type, unit, nextLetter, client, journal, documentDate);
                if (unitInBelteto.IsNotNull())
                {
                    values.Add(nextLetter);
                    nextLetter = unitInBelteto.NextUnitNumber;
                    continue;
                }
                break;
            }
            return values;
        }
    }
}
