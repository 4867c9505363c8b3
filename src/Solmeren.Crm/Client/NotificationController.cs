/*
 * Talks to the CRM's REST endpoints for tickets. It lists a user's tickets, fetches the project
 * list and caches it, and posts a new ticket with its files attached as Base64. Each call takes a
 * token from a new TokenController, builds a request with Utils.GetRequest for one of three URLs
 * built on Utils.URL_PREFIX, writes a JSON body where one is needed, and parses the JSON reply. In
 * the two read methods, a reply that starts with the error prefix is rethrown as an Exception
 * carrying its Result text. The only state kept between calls is the cached project list.
 */
namespace Solmeren.Crm.Client
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using Solmeren.Common.Crm;

    public class NotificationController : BaseController
    {
        /// <summary>
        /// The URLs are expression-bodied, so they are rebuilt from Utils.URL_PREFIX on every
        /// access and a changed prefix takes effect on the next call.
        /// </summary>
        private string REST_URL => Utils.URL_PREFIX + "savenotification";
        private string REST_URL_LIST => Utils.URL_PREFIX + "notifications/list";
        private string REST_URL_PROJECTNAMES => Utils.URL_PREFIX + "notification/application/get/list";

        public List<NotificationRegistered> GetNotificationsList(string email)
        {
            // An empty status is dropped from the JSON by DefaultValueHandling.Ignore only if
            // null; an empty string is still sent.
            return GetNotificationsList(email, string.Empty);
        }

        /// <summary>
        /// A blank or whitespace-only email also throws ArgumentNullException, not only null. The
        /// list comes back in the order the server sends it.
        /// </summary>
        public List<NotificationRegistered> GetNotificationsList(string email, string status)
        {
            if (string.IsNullOrWhiteSpace(email))
                throw new ArgumentNullException(nameof(email));

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL_LIST, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    var requestObject = new NotificationListRequest { Email = email, Status = status };
                    var json = requestObject.ToJson();
                    stream.Write(json);
                    stream.Flush();
                    // The request stream is closed before the response is requested, because
                    // HttpWebRequest expects the body to be complete by then.
                    stream.Close();

                    var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);

                    using (var response = new StreamReader(responseObject.GetResponseStream()))
                    {
                        var result = response.ReadToEnd();
                        // An error reply is recognised only by this exact prefix, with no
                        // whitespace after the brace. Any other body is parsed as the ticket list.
                        if (result.StartsWith("{\"result\":"))
                        {
                            var r = result.FromJson<NotificationResult>();
                            throw new Exception(r.Result);
                        }
                        return result.FromJson<List<NotificationRegistered>>();
                    }
                }
            }
        }

        /// <summary>
        /// Cached per instance after the first successful call; a failed call leaves it null, so
        /// the next call retries.
        /// </summary>
        private List<NotificationProject> Projects;
        /// <summary>
        /// Repeat calls return the same list instance, so a caller that changes the list also
        /// changes the cache. No body is written for this request.
        /// </summary>
        public List<NotificationProject> GetProjectNames()
        {
            if (Projects != null)
            {
                return Projects;
            }

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL_PROJECTNAMES, token);

                using (var response = new StreamReader(((HttpWebResponse)BetterGetResponse(httpRequest)).GetResponseStream()))
                {
                    var result = response.ReadToEnd();
                    if (result.StartsWith("{\"result\":"))
                    {
                        var r = result.FromJson<NotificationResult>();
                        throw new Exception(r.Result);
                    }
                    Projects = result.FromJson<List<NotificationProject>>();
                    return Projects;
                }
            }
        }

        /// <summary>
        /// A null notification throws a plain Exception, unlike the ArgumentNullException in
        /// CorespondenceController.
        /// </summary>
        public string SendNotification(Notification notification, params string[] filePaths)
        {
            if (notification == null)
                throw new Exception("Nie przekazano obiektu Notification!");

            // The text Validate reports becomes the exception message, so the user sees the same
            // wording.
            if (notification.Validate(out var error)==false)
                throw new Exception(error);

            // A null filePaths adds nothing. Files are appended to the caller's
            // notification.Attachments, so sending the same object twice attaches them twice.
            if (filePaths != null)
                foreach (var path in filePaths)
                {
                    var file = new FileInfo(path);
                    // Same layout as correspondence: the Base64 content is carried in Name, size
                    // capped at int range.
                    notification.Attachments.Add(new Attachment { Extension = Path.GetExtension(file.Name), Name = BinaryToBase64String(file.FullName), OriginalName = file.Name, Size = Convert.ToInt32(file.Length) });
                }

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    stream.Write(notification.ToJson());
                    stream.Flush();
                    stream.Close();

                    // Error statuses throw WebException here, since BetterGetResponse is not used.
                    using (var response = new StreamReader(httpRequest.GetResponse().GetResponseStream()))
                    {
                        // The reply is parsed into NotificationResponse, and its ToString is what
                        // callers show to the user.
                        return response.ReadToEnd().FromJson<NotificationResponse>().ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the whole file into memory and returns it as Base64. Any failure, such as a
        /// missing file or denied access, is rethrown with a fixed message and the original error
        /// as InnerException.
        /// </summary>
        private string BinaryToBase64String(string filePath)
        {
            try
            {
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (var binaryReader = new BinaryReader(fileStream))
                    {
                        // The file length is cast to int for ReadBytes.
                        return Convert.ToBase64String(binaryReader.ReadBytes((int)fileStream.Length));
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas dodawania pliku do wiadomości!", e);
            }
        }
    }
}
