/*
 * Client calls for correspondence on the remote service: send a message with files, list a
 * notification's messages, fetch an attachment into the temp folder, and read or mark unread
 * entries. Each call takes a cached bearer token from TokenController, builds a POST with
 * Utils.GetRequest, writes a JSON body and then reads the reply. All calls except sending go
 * through BetterGetResponse. They treat a body starting with {"result": as a server error whose
 * text becomes the exception message, and parse any other body into the return type.
 */
namespace Solmeren.Crm.Client
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using Solmeren.Common.Crm;

    public class CorespondenceController : BaseController
    {
        /// <summary>
        /// Endpoint addresses are rebuilt from Utils.URL_PREFIX on every read, so they follow
        /// whatever base address Utils resolved.
        /// </summary>
        private string REST_URL => Utils.URL_PREFIX + "savecorespondence";
        private string REST_URL_LIST => Utils.URL_PREFIX + "notification/corespondences/list";
        private string REST_URL_GET_ATTACHMENT => Utils.URL_PREFIX + "notification/corespondences/get/attachment";
        private string REST_URL_GET_UREADED => Utils.URL_PREFIX + "notification/corespondences/get/unread";
        private string REST_URL_SET_AS_READED => Utils.URL_PREFIX + "notification/corespondence/set/isread";

        public string SendCorespondence(Corespondence corespondence, params string[] filePaths)
        {
            if (corespondence == null)
                throw new ArgumentNullException(nameof(corespondence));

            // Validation runs before any file is read or token fetched, so an invalid message
            // costs no network call; its error text becomes the exception message.
            if (corespondence.Validate(out var error) == false)
                throw new Exception(error);

            // Each file is read whole and added to Attachments, with Name carrying the base64 of
            // the content and Size its byte count; Convert.ToInt32 throws OverflowException for
            // files beyond int.MaxValue bytes, and a missing file fails inside
            // BinaryToBase64String.
            if (filePaths != null)
                foreach (var path in filePaths)
                {
                    var file = new FileInfo(path);
                    corespondence.Attachments.Add(new Attachment { Extension = Path.GetExtension(file.Name), Name = BinaryToBase64String(file.FullName), OriginalName = file.Name, Size = Convert.ToInt32(file.Length) });
                }

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    stream.Write(corespondence.ToJson());
                    // The request body must be complete before the response is requested; the
                    // later dispose of the already closed writer is harmless.
                    stream.Flush();
                    stream.Close();

                    // Unlike the other calls, this one uses GetResponse directly, so an HTTP error
                    // status surfaces as a WebException rather than a readable body; the reply is
                    // parsed as CorespondenceResponse and its ToString is returned.
                    using (var response = new StreamReader(httpRequest.GetResponse().GetResponseStream()))
                    {
                        return response.ReadToEnd().FromJson<CorespondenceResponse>().ToString();
                    }
                }
            }
        }

        public List<CorespondenceRegistered> GetCorespondencesList(string notificationNumber)
        {
            if (string.IsNullOrWhiteSpace(notificationNumber))
                throw new ArgumentNullException(nameof(notificationNumber));

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL_LIST, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    var requestObject = new CorespondencesListRequest { NotificationNumber = notificationNumber };
                    var json = requestObject.ToJson();
                    stream.Write(json);
                    stream.Flush();
                    stream.Close();

                    var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);

                    using (var response = new StreamReader(responseObject.GetResponseStream()))
                    {
                        var result = response.ReadToEnd();

                        // A reply starting with exactly {"result": (no leading whitespace) is an
                        // error object and its Result text is thrown; any other body is parsed as
                        // a JSON array of registered entries.
                        if (result.StartsWith("{\"result\":"))
                        {
                            var r = result.FromJson<NotificationResult>();
                            throw new Exception(r.Result);
                        }
                        return result.FromJson<List<CorespondenceRegistered>>();
                    }
                }
            }
        }

        public string DownloadAttachment(Attachment attachment, bool showAttachment = false)
        {
            if (attachment == null)
                throw new ArgumentNullException(nameof(attachment));

            // The temp folder is normalized to end with exactly one separator, so the prefix test
            // below cannot match a sibling folder whose name merely begins with the temp folder's
            // name.
            var tempPath = Path.GetFullPath(Path.GetTempPath()).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var path = Path.GetFullPath(Path.Combine(tempPath, attachment.Name ?? string.Empty));
            // Rejects names that escape the folder or resolve to the folder itself: "a.pdf" gives
            // <temp>\a.pdf and passes, "..\x" resolves above <temp> and fails the prefix test, and
            // a null or empty name gives <temp>\, whose length equals tempPath, so it fails the
            // length test.
            if (!path.StartsWith(tempPath, StringComparison.OrdinalIgnoreCase) || path.Length <= tempPath.Length)
                throw new Exception("Nieprawidłowa nazwa załącznika!");

            // A file already present under that name counts as downloaded: it is returned, and
            // opened if asked, with no request sent.
            if (File.Exists(path))
            {
                if (showAttachment)
                    Process.Start(path);
                return path;
            }

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL_GET_ATTACHMENT, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    // Only the attachment Id is sent; the local file name comes from
                    // attachment.Name alone.
                    var requestObject = new AttachmentRequest { Id = attachment.Id };
                    var json = requestObject.ToJson();
                    stream.Write(json);
                    stream.Flush();
                    stream.Close();
                    var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);

                    using (var response = new StreamReader(responseObject.GetResponseStream()))
                    {
                        var result = response.ReadToEnd();

                        if (result.StartsWith("{\"result\":"))
                        {
                            var r = result.FromJson<NotificationResult>();
                            throw new Exception(r.Result);
                        }

                        var attachmentResponse = result.FromJson<AttachmentResponse>();
                        // Content holds base64 text; a malformed value throws FormatException
                        // before anything is written to disk.
                        var bytes = Convert.FromBase64String(attachmentResponse.Content);
                        try
                        {
                            // Removing a leftover file is best effort and failures are ignored;
                            // WriteAllBytes then creates or overwrites the file either way.
                            if (File.Exists(path))
                                File.Delete(path);
                        }
                        catch { }

                        // With showAttachment set, the written path is passed to Process.Start;
                        // the path is returned in both cases.
                        File.WriteAllBytes(path, bytes); if (showAttachment)
                            Process.Start(path);
                        return path;
                    }
                }
            }
        }

        public List<CorespondencesUnreadedResponse> GetUnreaded(string email, string taxid)
        {
            // Both email and tax id must be non-blank; together they form the request that selects
            // which unread entries come back.
            if (string.IsNullOrWhiteSpace(email))
                throw new ArgumentNullException(nameof(email));
            if (string.IsNullOrWhiteSpace(taxid))
                throw new ArgumentNullException(nameof(taxid));

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL_GET_UREADED, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    var requestObject = new CorespondencesUnreadedRequest { Email = email, TaxId = taxid };
                    var json = requestObject.ToJson();
                    stream.Write(json);
                    stream.Flush();
                    stream.Close();

                    var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);

                    using (var response = new StreamReader(responseObject.GetResponseStream()))
                    {
                        var result = response.ReadToEnd();

                        if (result.StartsWith("{\"result\":"))
                        {
                            var r = result.FromJson<NotificationResult>();
                            throw new Exception(r.Result);
                        }
                        return result.FromJson<List<CorespondencesUnreadedResponse>>();
                    }
                }
            }
        }

        public void SetAsReaded(string email, int corespondenceId)
        {
            if (string.IsNullOrWhiteSpace(email))
                throw new ArgumentNullException(nameof(email));
            // An id of 0 is refused, but any other value, negative included, is sent; the reply
            // body is read only to detect the error object.
            if (corespondenceId == 0)
                throw new ArgumentNullException(nameof(corespondenceId));

            using (var tokenController = new TokenController())
            {
                var token = tokenController.GetToken();

                var httpRequest = Utils.GetRequest(REST_URL_SET_AS_READED, token);

                using (var stream = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    var requestObject = new CorespondencesIsReadedRequest { Email = email, Id = corespondenceId };
                    var json = requestObject.ToJson();
                    stream.Write(json);
                    stream.Flush();
                    stream.Close();

                    var responseObject = (HttpWebResponse)BetterGetResponse(httpRequest);

                    using (var response = new StreamReader(responseObject.GetResponseStream()))
                    {
                        var result = response.ReadToEnd();

                        if (result.StartsWith("{\"result\":"))
                        {
                            var r = result.FromJson<NotificationResult>();
                            throw new Exception(r.Result);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the whole file into memory and returns it as base64; any failure, from a missing
        /// file to a denied read, is rethrown as a general exception with the cause kept as
        /// InnerException.
        /// </summary>
        private string BinaryToBase64String(string filePath)
        {
            try
            {
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (var binaryReader = new BinaryReader(fileStream))
                    {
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
