// Stand-in for the CRM REST service: an OAuth token for client credentials, then the api/ calls of the
// clients with that token: tickets (zgłoszenia) and their correspondence with attachments, the read
// marks, the projects, the FAQ. Tickets, replies and files are what the clients sent; projects, FAQ and
// the support staff's answers are the CRM's own data (AddProject, AddFaq, Answer, or a data file: Load). The
// licence-key check always refuses.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Solmeren.StandIns.Crm
{
    public class CrmServer : IDisposable
    {
        private readonly SmallHttpServer http;
        private readonly object sync = new object();
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly List<JObject> tickets = new List<JObject>();
        private readonly List<JObject> letters = new List<JObject>();
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private readonly HashSet<string> reads = new HashSet<string>();
        private readonly List<JObject> projects = new List<JObject>();
        private readonly List<JObject> faq = new List<JObject>();
        private int lastId;

        public CrmServer(int port = 0)
        {
            http = new SmallHttpServer(port, null, Handle);
        }

        /// <summary>
        /// The address to give the clients in their "crm" setting.
        /// </summary>
        public string Url => http.BaseUrl;

        public void AddProject(string name)
        {
            lock (sync)
                projects.Add(new JObject { ["id"] = ++lastId, ["projectName"] = name });
        }

        public void AddFaq(string product, string group, string question, string answer)
        {
            lock (sync)
                faq.Add(new JObject { ["Id"] = ++lastId, ["Product"] = product, ["Group"] = group, ["Question"] = question, ["Answer"] = answer });
        }

        /// <summary>
        /// The support staff answers a ticket: a letter to the client (OUTGOING), unread until the client
        /// marks it.
        /// </summary>
        public void Answer(string notificationNumber, string subject, string content, string fileName = null, byte[] file = null)
        {
            lock (sync)
            {
                var letter = Letter(notificationNumber, "OUTGOING", subject, content, "Dział wsparcia");
                if (file != null)
                    ((JArray)letter["attachments"]).Add(Store(fileName, file));
            }
        }

        /// <summary>
        /// The CRM's own data from a JSON file: "projects" (their names), "faq" (objects of "product", "group", "question"
        /// and "answer") and "tickets" (each with the fields a client sends to savenotification, and the support staff's
        /// "answers": objects of "subject" and "content"), taken in the order they stand.
        /// </summary>
        public void Load(string dataFile)
        {
            var data = JObject.Parse(System.IO.File.ReadAllText(dataFile));
            foreach (JToken project in data["projects"] ?? new JArray())
                AddProject((string)project);
            foreach (JToken item in data["faq"] ?? new JArray())
                AddFaq((string)item["product"], (string)item["group"], (string)item["question"], (string)item["answer"]);
            foreach (JObject ticket in (data["tickets"] ?? new JArray()).OfType<JObject>())
            {
                string number;
                lock (sync)
                    number = (string)SaveNotification(ticket)["numberResponse"];
                if (number.Length == 0)
                    throw new System.IO.InvalidDataException("Zgłoszenie \"" + ticket["notificationTitle"] + "\" bez wymaganych pól.");
                foreach (JToken answer in ticket["answers"] ?? new JArray())
                    Answer(number, (string)answer["subject"], (string)answer["content"]);
            }
        }

        private HttpResponseData Handle(HttpRequestData request)
        {
            lock (sync)
            {
                if (request.Method == "GET" && request.Path == "/oauth/v2/token")
                    return Token(request.Query);
                if (!request.Path.StartsWith("/api/"))
                    return Json(404, new JObject { ["result"] = "Nieznany adres " + request.Path });
                string authorization = request.Header("Authorization") ?? string.Empty;
                if (!authorization.StartsWith("Bearer ") || !tokens.Contains(authorization.Substring(7)))
                    return Json(401, new JObject { ["result"] = "Brak autoryzacji." });
                JObject body = request.Body.Length == 0 ? new JObject() : JObject.Parse(request.BodyText);
                JToken answer = Api(request.Path.Substring(5), body);
                return answer == null ? Json(404, new JObject { ["result"] = "Nieznana usługa " + request.Path }) : Json(200, answer);
            }
        }

        private static HttpResponseData Json(int status, JToken json) => HttpResponseData.Text(status, "application/json; charset=utf-8", json.ToString(Newtonsoft.Json.Formatting.None));

        private HttpResponseData Token(string query)
        {
            var arguments = query.Split('&').Select(p => p.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
            string id, secret, grant;
            if (!arguments.TryGetValue("client_id", out id) || !arguments.TryGetValue("client_secret", out secret) || !arguments.TryGetValue("grant_type", out grant)
                || grant != "client_credentials" || id.Length == 0 || secret.Length == 0)
                return Json(400, new JObject { ["error"] = "invalid_client" });
            string token = Guid.NewGuid().ToString("N");
            // Issued tokens are kept for the server's whole life and never checked against the
            // 3600-second expires_in reported below, so a token never lapses here, unlike under
            // OAuth 2.0, where the client must fetch a new one once that time has passed.
            tokens.Add(token);
            return Json(200, new JObject { ["access_token"] = token, ["expires_in"] = 3600, ["token_type"] = "bearer" });
        }

        private JToken Api(string call, JObject body)
        {
            Func<string, string> text = name => (string)body[name] ?? string.Empty;
            switch (call)
            {
                case "savenotification": return SaveNotification(body);
                case "notifications/list":
                    return new JArray(tickets.Where(t => string.Equals((string)t["notificationContactEmail"], text("email"), StringComparison.OrdinalIgnoreCase)
                                                         && (text("status").Length == 0 || (string)t["notificationStatus"] == text("status"))));
                case "notification/application/get/list": return new JArray(projects);
                case "savecorespondence": return SaveLetter(body);
                case "notification/corespondences/list":
                    if (Ticket(text("notificationNumber")) == null)
                        return new JObject { ["result"] = "Nie znaleziono zgłoszenia " + text("notificationNumber") + "." };
                    return new JArray(letters.Where(l => (string)l["notificationNumber"] == text("notificationNumber")));
                case "notification/corespondences/get/attachment":
                    byte[] file;
                    return files.TryGetValue(text("attachmentId"), out file)
                        ? new JObject { ["fileContent"] = Convert.ToBase64String(file) }
                        : new JObject { ["result"] = "Nie znaleziono załącznika." };
                case "notification/corespondences/get/unread":
                    var mine = tickets.Where(t => string.Equals((string)t["notificationContactEmail"], text("email"), StringComparison.OrdinalIgnoreCase)
                                                  && (string)t["notificationClientTaxNumber"] == text("taxid"));
                    return new JArray(mine.Select(t => new JObject
                    {
                        ["notificationNumber"] = t["notificationNumber"],
                        ["notificationCorespondence"] = new JArray(letters.Where(l => (string)l["notificationNumber"] == (string)t["notificationNumber"]
                                                                                      && (string)l["corespondenceType"] == "OUTGOING" && !reads.Contains(text("email").ToLower() + "/" + l["corespondenceId"]))
                            .Select(l => new JObject { ["corespondenceId"] = l["corespondenceId"] }))
                    }).Where(t => ((JArray)t["notificationCorespondence"]).Count > 0));
                case "notification/corespondence/set/isread":
                    if (!letters.Any(l => (int)l["corespondenceId"] == (int?)body["corespondenceId"]))
                        return new JObject { ["result"] = "Nie znaleziono korespondencji." };
                    reads.Add(text("corespondenceClientReadEmail").ToLower() + "/" + body["corespondenceId"]);
                    return new JObject();
                case "key/check":
                case "key/used/save":
                    return new JObject { ["status"] = "Error", ["message"] = "Klucz licencyjny nie został potwierdzony.", ["keyisok"] = "0" };
                case "faq/get/products":
                    return new JArray(faq.Select(f => (string)f["Product"]).Distinct().Select(p => new JObject { ["Id"] = ProductId(p), ["ProductName"] = p }));
                case "faq/get/groups":
                    return new JArray(faq.Where(f => ProductId((string)f["Product"]) == (int?)body["ProductId"]).Select(f => (string)f["Group"]).Distinct()
                        .Select(g => new JObject { ["Id"] = GroupId(g), ["GroupName"] = g }));
                case "faq/get/items/faqgroup":
                    return new JArray(faq.Where(f => GroupId((string)f["Group"]) == (int?)body["GroupId"]).Select(f => new JObject { ["Id"] = f["Id"], ["Question"] = f["Question"] }));
                case "faq/get/items/productgroup":
                    return new JArray(faq.Where(f => ProductId((string)f["Product"]) == (int?)body["ProductId"]).Select(f => new JObject { ["Id"] = f["Id"], ["Question"] = f["Question"] }));
                case "faq/get/content":
                    return faq.FirstOrDefault(f => (int)f["Id"] == (int?)body["Id"]) ?? new JObject();
                case "client/statistics":
                    return new JObject { ["notifications"] = tickets.Count, ["corespondences"] = letters.Count };
            }
            return null;
        }

        private int ProductId(string product) => (int)faq.First(f => (string)f["Product"] == product)["Id"];

        private int GroupId(string group) => (int)faq.First(f => (string)f["Group"] == group)["Id"];

        private JObject Ticket(string number) => tickets.FirstOrDefault(t => (string)t["notificationNumber"] == number);

        private JToken SaveNotification(JObject n)
        {
            string[] required = { "notificationType", "notificationTitle", "notificationContent", "notificationEmail", "notificationContactPerson" };
            if (required.Any(name => string.IsNullOrWhiteSpace((string)n[name])))
                return new JObject { ["statusResponse"] = 400, ["messageResponse"] = string.Empty, ["numberResponse"] = string.Empty };
            string number = "ZGL/" + ++lastId + "/" + DateTime.Now.Year;
            string project = projects.FirstOrDefault(p => (int)p["id"] == ((int?)n["notificationProject"] ?? 0))?["projectName"]?.ToString();
            tickets.Add(new JObject
            {
                ["notificationNumber"] = number,
                ["notificationDate"] = DateTime.Now,
                ["notificationStatus"] = "Nowe",
                ["notificationPrior"] = "Normalny",
                ["notificationContactEmail"] = n["notificationEmail"],
                ["notificationContactPhone"] = n["notificationPhone"],
                ["notificationType"] = n["notificationType"],
                ["notificationTitle"] = n["notificationTitle"],
                ["notificationContent"] = n["notificationContent"],
                ["notificationContactPerson"] = n["notificationContactPerson"],
                ["notificationProject"] = project,
                ["notificationClientTaxNumber"] = n["notificationClientTaxNumber"]
            });
            var first = Letter(number, "INCOMING", (string)n["notificationTitle"], (string)n["notificationContent"], (string)n["notificationContactPerson"]);
            foreach (JObject attachment in (n["notificationAttachments"] as JArray ?? new JArray()).OfType<JObject>())
                ((JArray)first["attachments"]).Add(Store((string)attachment["attachmentOriginalName"], Convert.FromBase64String((string)attachment["attachmentName"])));
            return new JObject { ["statusResponse"] = 201, ["messageResponse"] = "Zgłoszenie zostało zapisane.", ["numberResponse"] = number };
        }

        private JToken SaveLetter(JObject c)
        {
            string number = (string)c["notificationNumber"];
            if (Ticket(number) == null)
                return new JObject { ["corespondenceStatus"] = 404, ["corespondenceMessage"] = "Nie znaleziono zgłoszenia " + number + ".", ["corespondenceNumber"] = string.Empty };
            var letter = Letter(number, "INCOMING", (string)c["corespondenceSubject"], (string)c["corespondenceContent"], (string)c["corespondenceUserEmail"]);
            foreach (JObject attachment in (c["corespondenceAttachment"] as JArray ?? new JArray()).OfType<JObject>())
                ((JArray)letter["attachments"]).Add(Store((string)attachment["attachmentOriginalName"], Convert.FromBase64String((string)attachment["attachmentName"])));
            return new JObject { ["corespondenceStatus"] = 201, ["corespondenceMessage"] = "Korespondencja została zapisana.", ["corespondenceNumber"] = letter["corespondenceId"].ToString() };
        }

        private JObject Letter(string number, string type, string subject, string content, string user)
        {
            var letter = new JObject
            {
                ["notificationNumber"] = number,
                ["corespondenceId"] = ++lastId,
                ["corespondenceDate"] = DateTime.Now,
                ["corespondenceType"] = type,
                ["corespondenceSubject"] = subject,
                ["corespondenceContent"] = content,
                ["corespondenceUser"] = user,
                ["attachments"] = new JArray()
            };
            letters.Add(letter);
            return letter;
        }

        private JObject Store(string originalName, byte[] content)
        {
            string id = (++lastId).ToString();
            files[id] = content;
            return new JObject
            {
                ["attachmentId"] = id,
                ["attachmentName"] = id + "_" + originalName,
                ["attachmentOriginalName"] = originalName,
                ["attachmentExtension"] = System.IO.Path.GetExtension(originalName).TrimStart('.'),
                ["attachmentSize"] = content.Length
            };
        }

        public void Dispose()
        {
            http.Dispose();
        }
    }
}
