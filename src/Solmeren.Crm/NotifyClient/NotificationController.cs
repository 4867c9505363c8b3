using System;
using System.Collections.Generic;
using System.IO;
using Solmeren.Common.Crm;
using Solmeren.Extensions.Json;
using Attachment = Solmeren.Common.Crm.Attachment;

namespace Solmeren.Crm.NotifyClient
{
    public class NotificationController : BaseController
    {
        /// <summary>
        /// Adres punktu końcowego REST do dodawania i edycji zgłoszeń.
        /// </summary>
        /// <returns>Adres punktu końcowego</returns>
        private string REST_URL
        {
            get
            {
                return Utils.URL_PREFIX + "savenotification";
            }
        }

        /// <summary>
        /// Adres punktu końcowego REST do pobierania listy zgłoszeń.
        /// </summary>
        /// <returns>Adres punktu końcowego</returns>
        private string REST_URL_LIST
        {
            get
            {
                return Utils.URL_PREFIX + "notifications/list";
            }
        }

        /// <summary>
        /// Adres punktu końcowego REST do pobierania aktualnej listy projektów wydawnianych w ramach zgłoszeń
        /// </summary>
        private string REST_URL_PROJECTNAMES
        {
            get
            {
                return Utils.URL_PREFIX + "notification/application/get/list";
            }
        }

        private List<NotificationProject> Projects = null;

        /// <summary>
        /// Pobieranie wszystkich zgłoszeń dla określonego adresu e-mai
        /// </summary>
        /// <param name="email">adres e-mail</param>
        /// <returns>W przypadku braku zgłoszeń zawsze zwracana jest lista z pustymi obiektami.</returns>
        public List<NotificationRegistered> GetNotificationsList(string email)
        {
            return GetNotificationsList(email, string.Empty);
        }

        /// <summary>
        /// Pobieranie wszystkich zgłoszeń dla określonego adresu e-mai
        /// </summary>
        /// <param name="email">adres e-mail</param>
        /// <param name="status">aktualny status zgłoszenia do filtracji wyswietlanych wierszy, wartość pusta - bez filtrów</param>
        /// <returns>W przypadku braku zgłoszeń zawsze zwracana jest lista z pustymi obiektami.</returns>
        public List<NotificationRegistered> GetNotificationsList(string email, string status)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                throw new Exception("Nie przekazano adresu e-mail!");
            }
            using (TokenController token = new TokenController())
            {
                string currentToken = token.GetToken();
                var request = Utils.GetRequest(REST_URL_LIST, currentToken);
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    var reqData = new NotificationListRequest {
                        email = email,
                        status = status
                    };
                    string json = reqData.ToJson();
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                    var httpResponse = (System.Net.HttpWebResponse)BetterGetResponse(request);
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();
                        if (result.StartsWith("{\"result\":"))
                        {
                            var crm_result = result.FromJson<NotificationResult>();
                            throw new Exception(crm_result.result);
                        }
                        var notifications = result.FromJson<List<NotificationRegistered>>();
                        return notifications;
                    }
                }
            }
        }

        /// <summary>
        /// Zwraca aktualny słownik projektów opublikowanych w ramach zgłoszeń.
        /// </summary>
        /// <returns>Lista projektów pobrana z serwera CRM</returns>
        public List<NotificationProject> GetProjectNames()
        {
            if (Projects != null) return Projects;
            using (TokenController token = new TokenController())
            {
                string currentToken = token.GetToken();
                var request = Utils.GetRequest(REST_URL_PROJECTNAMES, currentToken);
                var httpResponse = (System.Net.HttpWebResponse)BetterGetResponse(request);
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    string result = streamReader.ReadToEnd();
                    if (result.StartsWith("{\"result\":"))
                    {
                        var crm_result = result.FromJson<NotificationResult>();
                        throw new Exception(crm_result.result);
                    }
                    Projects = result.FromJson<List<NotificationProject>>();
                    return Projects;
                }
            }
        }

        /// <summary>
        /// Wysyłanie zgłoszenia do serwera CRM
        /// </summary>
        /// <param name="notification">Obiekt Notification</param>
        /// <param name="filePaths">Tablica adresów lokalnych plików na dysku do dodania jako załączniki</param>
        /// <returns>Krótka charakterystyka wyniku w formacie tekstowym</returns>
        public string SendNotification(Notification notification, params string[] filePaths)
        {
            if (notification == null)
            {
                throw new Exception("Nie przekazano obiektu Notification!");
            }
            string message = string.Empty;
            if (notification.Validate(out message) == false)
            {
                throw new Exception(message);
            }

            if (filePaths != null)
            {
                foreach (var item in filePaths)
                {
                    var sfFileInfo = new System.IO.FileInfo(item);
                    notification.notificationAttachments.Add(new Attachment {
                        attachmentExtension = System.IO.Path.GetExtension(sfFileInfo.Name),
                        attachmentName = BinaryToBase64String(sfFileInfo.FullName),
                        attachmentOriginalName = sfFileInfo.Name,
                        attachmentSize = Convert.ToInt32(sfFileInfo.Length)
                    });
                }
            }
            using (TokenController token = new TokenController())
            {
                string currentToken = token.GetToken();
                var request = Utils.GetRequest(REST_URL, currentToken);
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    string strNotification = notification.ToJson();
                    streamWriter.Write(strNotification);
                    streamWriter.Flush();
                    streamWriter.Close();
                    var httpResponse = (System.Net.HttpWebResponse)request.GetResponse();
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();
                        var crm_result = result.FromJson<NotificationResponse>();
                        return crm_result.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Metoda wewętrzna służąca do kodowania plików w wiadomości e-mail.
        /// </summary>
        /// <param name="filePath">Lokalizacja załącznika na dysku</param>
        /// <returns>zakodowana zawartość załącznika w formacie base64</returns>
        private string BinaryToBase64String(string filePath)
        {
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        byte[] buffer = br.ReadBytes((int)fs.Length);
                        return Convert.ToBase64String(buffer); ;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas dodawania pliku do wiadomości!", ex);
            }
        }
    }
}
