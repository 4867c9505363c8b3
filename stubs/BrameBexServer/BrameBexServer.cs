// Stand-in for the SOLMEREN.BELTETO and recognition REST services (103's clients): an HTTP server on
// this machine that logs a client in (POST api/Authentication/GetToken with an AuthenticationKey made
// by the suite's CryptographyProvider) and answers the api/... calls from the acts it holds in
// BrameBexServer.data.json. Calls it does not know answer 404.
//   mono BrameBexServer.exe [port]: serves at http://localhost:<port>/ (3190 by default) until it is ended.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;
using CommonShared.Models.BELTETORequestModels;
using CommonShared.Models.Recognition;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solmeren.Common.Cryptography;
using Solmeren.StandIns;

namespace BrameBexServer
{
    /// <summary>What the server holds: the login secrets it accepts, the acts, keywords and current regulations.</summary>
    public class ServerData
    {
        public List<string> Secrets { get; set; } = new List<string>();
        public List<LegalActBeltetoModel> LegalActs { get; set; } = new List<LegalActBeltetoModel>();
        public List<LegalActKeywordBeltetoModel> Keywords { get; set; } = new List<LegalActKeywordBeltetoModel>();
        public List<CurrentLegalRegulationModel> CurrentLegalRegulations { get; set; } = new List<CurrentLegalRegulationModel>();

        public static ServerData Load(string path)
        {
            return JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(path));
        }
    }

    public sealed class BrameBexServer : IDisposable
    {
        /// <summary>How far the time in a login key may stand from the server's clock.</summary>
        private static readonly TimeSpan KeyWindow = TimeSpan.FromMinutes(5);

        private readonly SmallHttpServer http;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly ServerData data;

        public Uri BaseAddress { get; private set; }

        /// <summary>The number of logins the server accepted.</summary>
        public int Logins { get; private set; }

        /// <param name="port">0 takes any free port.</param>
        public BrameBexServer(ServerData data, int port = 0)
        {
            this.data = data;
            http = new SmallHttpServer(port, null, Answer);
            BaseAddress = new Uri(http.BaseUrl);
        }

        /// <summary>A server holding the data of BrameBexServer.data.json beside this assembly.</summary>
        public static BrameBexServer Start(int port = 0)
        {
            return new BrameBexServer(ServerData.Load(Path.Combine(Path.GetDirectoryName(typeof(BrameBexServer).Assembly.Location), "BrameBexServer.data.json")), port);
        }

        public static void Main(string[] args)
        {
            using (var server = Start(args.Length > 0 ? int.Parse(args[0]) : 3190))
            {
                Console.WriteLine("BELTETO and recognition services at " + server.BaseAddress);
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }

        private HttpResponseData Answer(HttpRequestData request)
        {
            var path = request.Path.Trim('/');
            string body = request.BodyText;

            if (path.Equals("api/Authentication/GetToken", StringComparison.OrdinalIgnoreCase))
            {
                if (!KeyIsValid(request.Header("AuthenticationKey")))
                    return Write(401, null);
                var token = Guid.NewGuid().ToString("N");
                lock (tokens)
                    tokens.Add(token);
                Logins++;
                return Write(200, JsonConvert.SerializeObject(token));
            }

            var authorization = request.Header("Authorization") ?? string.Empty;
            bool known;
            lock (tokens)
                known = authorization.StartsWith("Bearer ") && tokens.Contains(authorization.Substring(7));
            if (!known)
                return Write(401, null);

            object result;
            if (!Handle(path.ToLowerInvariant(), body == string.Empty ? new JObject() : JObject.Parse(body), out result))
                return Write(404, null);
            return Write(200, JsonConvert.SerializeObject(result));
        }

        /// <summary>
        /// The key is the text "secret + time (yyyy.MM.dd.HH.mm)" encrypted with the suite's
        /// CryptographyProvider; it is accepted for a known secret and a time near the server's clock.
        /// </summary>
        private bool KeyIsValid(string key)
        {
            if (string.IsNullOrEmpty(key))
                return false;
            string text;
            try
            {
                text = CryptographyProvider.Decrypt(key);
            }
            catch
            {
                return false;
            }
            var secret = data.Secrets.FirstOrDefault(s => text.StartsWith(s, StringComparison.Ordinal));
            DateTime time;
            return secret != null
                && DateTime.TryParseExact(text.Substring(secret.Length), "yyyy.MM.dd.HH.mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time)
                && (time - DateTime.Now).Duration() <= KeyWindow;
        }

        private bool Handle(string path, JObject body, out object result)
        {
            result = null;
            switch (path)
            {
                case "api/legalact/getlegalactbytitle":
                    result = WithStatus(data.LegalActs.FirstOrDefault(a => string.Equals(a.Title, (string)body["ActTitle"], StringComparison.OrdinalIgnoreCase)), (DateTime)body["ValidFrom"]);
                    return true;
                case "api/legalact/getlegalactbyjournal":
                    var journal = body["Journal"].ToObject<JournalBeltetoSimpleModel>();
                    result = WithStatus(FindByJournal(journal.Type, journal.Year, journal.Position), (DateTime)body["ValidFrom"]);
                    return true;
                case "api/legalact/getlegalacttitlesuggestionsforsearch":
                    var title = ((string)body["Title"] ?? string.Empty).ToLower();
                    result = data.LegalActs.Where(a => a.Title.ToLower().Contains(title) || (a.ShortTitle ?? string.Empty).ToLower().Contains(title)).ToList();
                    return true;
                case "api/keyword/getkeywords":
                    result = data.Keywords;
                    return true;
                case "api/legislatorintegration/getcurrentlegalregulations":
                    result = new CurrentLegalRegulationsModel { ClientDate = DateTime.Now, Items = data.CurrentLegalRegulations };
                    return true;
                case "api/legalbasisrecognition/legalbasisfullcheck":
                    result = LegalBasisFullCheck(body.ToObject<LegalBasisFullCheckRequestModel>());
                    return true;
            }
            return false;
        }

        private LegalActBeltetoModel FindByJournal(JournalType type, int year, int position)
        {
            return data.LegalActs.FirstOrDefault(a => a.Journal != null && a.Journal.Type == type && a.Journal.Year == year && a.Journal.Position == position);
        }

        private static LegalActWithStatusBeltetoModel WithStatus(LegalActBeltetoModel act, DateTime date)
        {
            if (act == null)
                return null;
            return new LegalActWithStatusBeltetoModel { LegalAct = act, Status = Status(act, date) };
        }

        private static BELTETOLegalActStatus Status(LegalActBeltetoModel act, DateTime date)
        {
            if (date < act.ValidFrom)
                return BELTETOLegalActStatus.Pending;
            if (act.ValidTo.HasValue && date > act.ValidTo.Value)
                return BELTETOLegalActStatus.NotValid;
            return BELTETOLegalActStatus.Valid;
        }

        /// <summary>
        /// Finds the journal citations, e.g. "(Dz. U. z 2023 r. poz. 40)", in the legal basis and
        /// returns the held act of each one.
        /// </summary>
        private LegalBasisFullCheckModel LegalBasisFullCheck(LegalBasisFullCheckRequestModel request)
        {
            var result = new LegalBasisFullCheckModel { LegalBasisActsTree = new List<LegalBasisActFullCheckModel>(), DefaultLegalBasisText = request.LegalBasisText };
            foreach (Match m in Regex.Matches(request.LegalBasisText ?? string.Empty, @"\(((?:Dz\.\s*U\.|M\.\s*P\.)[^)]*)\)"))
            {
                int year, position;
                int? number;
                bool consolidated;
                var type = Utils.GetJournalInformation(m.Groups[1].Value, out year, out number, out position, out consolidated);
                var act = FindByJournal(type, year, position);
                if (act == null)
                    continue;
                var status = Status(act, request.Date);
                result.LegalBasisActsTree.Add(new LegalBasisActFullCheckModel
                {
                    Display = act.Title,
                    SolmerenBeltetoId = act.PrimaryLegalActBeltetoSolmerenId,
                    Title = act.Title,
                    ShortTitle = act.ShortTitle,
                    Date = act.Date,
                    Type = act.ActType,
                    Status = status,
                    UnitsString = request.LegalBasisText.Substring(0, m.Index).Trim(),
                    ExternalActInfo = new LegalBasisActExternalModel
                    {
                        PrimaryLegalActBeltetoSolmerenId = act.PrimaryLegalActBeltetoSolmerenId,
                        Status = status,
                        Journal = act.Journal
                    }
                });
            }
            return result;
        }

        private static HttpResponseData Write(int status, string json)
        {
            return HttpResponseData.Text(status, "application/json; charset=utf-8", json ?? string.Empty);
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
