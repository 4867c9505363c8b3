using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using Solmeren.Common.Crm;
using Solmeren.Extensions.Json;
using Attachment = Solmeren.Common.Crm.Attachment;

namespace Solmeren.Crm.NotifyClient
{
    public class CorespondenceController : BaseController
    {
        /// <summary>
        /// Adres punktu końcowego REST do dodawania i edycji korespondencji.
        /// </summary>
        private string REST_URL
        {
            get
            {
                return Utils.URL_PREFIX + "savecorespondence";
            }
        }

        /// <summary>
        /// Adres punktu końcowego REST do pobierania listy korespondencji dla zgłoszenia.
        /// </summary>
        private string REST_URL_LIST
        {
            get
            {
                return Utils.URL_PREFIX + "notification/corespondences/list";
            }
        }

        /// <summary>
        /// Adres punktu końcowego REST do ściągania pliku załącznika.
        /// </summary>
        private string REST_URL_GET_ATTACHMENT
        {
            get
            {
                return Utils.URL_PREFIX + "notification/corespondences/get/attachment";
            }
        }

        /// <summary>
        /// Adres punktu końcowego REST do pobierania listy nieprzeczytanych korespondencji dla wszystkich zgłoszeń.
        /// </summary>
        private string REST_URL_GET_UREADED
        {
            get
            {
                return Utils.URL_PREFIX + "notification/corespondences/get/unread";
            }
        }

        /// <summary>
        /// Adres punktu końcowego REST do ustawienia profilu wiadomości jako przeczytanej.
        /// </summary>
        private string REST_URL_SET_AS_READED
        {
            get
            {
                return Utils.URL_PREFIX + "notification/corespondence/set/isread";
            }
        }

        /// <summary>
        /// Wysyłanie korespondencji do serwera CRM
        /// </summary>
        /// <param name="corespondence">Obiekt korespondencji</param>
        /// <param name="filePaths">Tablica adresów lokalnych plików na dysku do dodania jako załączniki</param>
        /// <returns>Krótka charakterystyka wyniku w formacie tekstowym</returns>
        public string SendCorespondence(Corespondence corespondence, params string[] filePaths)
        {
            if (corespondence == null)
            {
                throw new Exception("Nie przekazano obiektu Corespondence!");
            }
            string message = string.Empty;
            if(corespondence.Validate(out message) == false)
            {
                throw new Exception(string.Format("{0}", message));
            }
            if (filePaths != null)
                foreach (var item in filePaths)
                {
                    var sfFileInfo = new System.IO.FileInfo(item);
                    corespondence.corespondenceAttachment.Add(new Attachment {
                        attachmentExtension = System.IO.Path.GetExtension(sfFileInfo.Name),
                        attachmentName = BinaryToBase64String(sfFileInfo.FullName),
                        attachmentOriginalName = sfFileInfo.Name,
                        attachmentSize = Convert.ToInt32(sfFileInfo.Length)
                    });
                }
            using (TokenController token = new TokenController())
            {
                string currentToken = token.GetToken();
                var request = Utils.GetRequest(REST_URL, currentToken);
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    string strCorespondence = corespondence.ToJson();
                    streamWriter.Write(strCorespondence);
                    streamWriter.Flush();
                    streamWriter.Close();
                    var httpResponse = (HttpWebResponse)request.GetResponse();
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();
                        var crm_result = result.FromJson<CorespondenceResponse>();
                        return crm_result.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Pobieranie wszystkich wysłanych wiadomości dla określonego zgłoszenia
        /// </summary>
        /// <param name="notificationNumber">Numer zgłoszenia</param>
        /// <returns>W przypadku braku wiadomości zawsze zwracana jest lista z pustymi obiektami.</returns>
        public List<CorespondenceRegistered> GetCorespondencesList(string notificationNumber)
        {
            if (string.IsNullOrWhiteSpace(notificationNumber))
            {
                throw new Exception("Nie przekazano numeru zgłoszenia!");
            }
            using (TokenController token = new TokenController())
            {
                string currentToken = token.GetToken();
                var request = Utils.GetRequest(REST_URL_LIST, currentToken);
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    var reqData = new CorespondencesListRequest {
                        notificationNumber = notificationNumber
                    };
                    string json = reqData.ToJson();
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                    var httpResponse = (HttpWebResponse)BetterGetResponse(request);
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();
                        if (result.StartsWith("{\"result\":"))
                        {
                            var crm_result = result.FromJson<NotificationResult>();
                            throw new Exception(crm_result.result);
                        }
                        var notificaitons = result.FromJson<List<CorespondenceRegistered>>();
                        return notificaitons;
                    }
                }
            }
        }

        /// <summary>
        /// Pobranie treści pliku załącznika na lokalny dysk i opcjonalnie włączenie jego wyświetlania.
        /// </summary>
        /// <param name="attachment">Obiekt załącznika na który otrzymano odpowiedź od punktu endpoint serwisu CRM. Można wziąć z listy pobranej metodą <see cref="CorespondenceController"/>.GetCorespondencesList lub Inbox()</param>
        /// <param name="showAttachment">czy pokazać dany załącznik?</param>
        /// <returns>Miejsce na dysku w którym aktualnie zapisano załącznik</returns>
        public string DownloadAttachment(Attachment attachment, bool showAttachment)
        {
            // Miejsce na tymczasowym dysku na którym zapiszemy lub nadpiszemy załącznik.
            var tempDir = Path.GetFullPath(Path.GetTempPath());
            if (!tempDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                tempDir += Path.DirectorySeparatorChar;
            var tempFile = Path.GetFullPath(Path.Combine(tempDir, attachment.attachmentName));
            if (tempFile.Length <= tempDir.Length || !tempFile.StartsWith(tempDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Nieprawidłowa nazwa załącznika!");
            }

            // Jeśli załącznik wcześniej już ściągnięto nie wysyłając
            // ponownego zapytania na serwer:
            if (File.Exists(tempFile))
            {
                if (showAttachment)
                    Process.Start(tempFile);
                return tempFile;
            }

            // Wysyłanie żądania na serwer CRM:
            using (TokenController token = new TokenController())
            {
                string currentToken = token.GetToken();
                var request = Utils.GetRequest(REST_URL_GET_ATTACHMENT, currentToken);
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    var reqData = new AttachmentRequest {
                        attachmentId = attachment.attachmentId
                    };
                    string json = reqData.ToJson();
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                    var httpResponse = (HttpWebResponse)BetterGetResponse(request);
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();
                        if (result.StartsWith("{\"result\":"))
                        {
                            var crm_result = result.FromJson<NotificationResult>();
                            throw new Exception(crm_result.result);
                        }
                        var crmAttachment = result.FromJson<AttachmentResponse>();
                        byte[] buffer = Convert.FromBase64String(crmAttachment.fileContent);

                        // Najpierw próbujemy usunąć plik o ile istnieje ale powstała historyczna potrzeba
                        // wyświetlania nowego załącznika mimo braku jego rozpakowania i włączenia na
                        // dysku tymczasowym więc robimy próbę with catch.
                        try
                        {
                            if (File.Exists(tempFile))
                                File.Delete(tempFile);
                        }
                        catch { }

                        // Zapisanie treści załącznika wraz z ewentualnym przeźroczystym
                        // nadpisaniem istniejącego na dysku.
                        File.WriteAllBytes(tempFile, buffer);
                        if (showAttachment)
                            Process.Start(tempFile);

                        // Informacja dla wywołującego na temat lokalizacji na dysku
                        // w której włąściciel procesu zakłada przechowywanie załączników na
                        // dysku tymczasowym.
                        // Warto pamiętać o zbieraniu syfu z tego folderu.
                        return tempFile;
                    }
                }
            }
        }

        /// <summary>
        /// Pobieranie nieprzeczytanych wiadomości dla wszystkich zgłoszeń użytkownika
        /// </summary>
        /// <param name="email">E-mail użytkownika pobierającego z CRM dane na jego temat</param>
        /// <param name="taxid">Nip użytkownika pobierającego z CRM dane na jego temat</param>
        /// <returns>W przypadku braku wiadomości zawsze zwracana jest lista z pustymi obiektami.</returns>
        public List<CorespondencesUnreadedResponse> GetUnreaded(string email, string taxid)
        {
            using (TokenController token = new TokenController())
            {
                string currentToken = token.GetToken();
                var request = Utils.GetRequest(REST_URL_GET_UREADED, currentToken);
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    var reqData = new CorespondencesUnreadedRequest {
                        email = email,
                        taxid = taxid
                    };
                    string json = reqData.ToJson();
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                    var httpResponse = (HttpWebResponse)BetterGetResponse(request);
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();
                        if (result.StartsWith("{\"result\":"))
                        {
                            var crm_result = result.FromJson<NotificationResult>();
                            throw new Exception(crm_result.result);
                        }
                        var notificaitons = result.FromJson<List<CorespondencesUnreadedResponse>>();
                        return notificaitons;
                    }
                }
            }
        }

        /// <summary>
        /// Wysyła do punktu Endpoint wiadomość ustawiającą correspondence.isread = 1;
        /// </summary>
        /// <param name="email">E-mail użytkownika pobierającego z CRM dane na jego temat</param>
        /// <param name="corespondenceId">CorespondenceId zgłoszenia możliwe do pobrania metodami: Inbox() czy GetCorespondencesList</param>
        public void SetAsReaded(string email, int corespondenceId)
        {
            using (TokenController token = new TokenController())
            {
                string currentToken = token.GetToken();
                var request = Utils.GetRequest(REST_URL_SET_AS_READED, currentToken);
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    var reqData = new CorespondencesIsReadedRequest {
                        corespondenceClientReadEmail = email,
                        corespondenceId = corespondenceId
                    };
                    string json = reqData.ToJson();
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                    var httpResponse = (HttpWebResponse)BetterGetResponse(request);
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();
                        if (result.StartsWith("{\"result\":"))
                        {
                            var crm_result = result.FromJson<NotificationResult>();
                            throw new Exception(crm_result.result);
                        }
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
