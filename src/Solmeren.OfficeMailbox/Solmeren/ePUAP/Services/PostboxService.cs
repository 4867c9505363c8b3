/*
 * Sends an issue to an ePUAP postbox. Each local attachment is first uploaded to the file
 * repository, and the returned identifiers are written back into the issue model. The issue XML is
 * then built from that model, optionally signed, and posted to the postbox as a text/xml document.
 * Endpoints for both services are fixed in the constructor by the sandbox flag. Proxy settings are
 * copied to both clients again at the start of every send. Any exception during a send becomes an
 * unsuccessful SendRequestResponse, and the last built XML is kept in IssueXML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Solmeren.ePUAP;
using Solmeren.ePUAP.Builders;
using Solmeren.ePUAP.Client.FileRepo;
using Solmeren.ePUAP.Client.FileRepo.Models;
using Solmeren.ePUAP.Client.PostBox;
using Solmeren.ePUAP.Client.PostBox.Models;
using Solmeren.ePUAP.Client.Shared.Models;
using Solmeren.ePUAP.Helpers;
using Solmeren.ePUAP.Interfaces;
using Solmeren.ePUAP.Models.Service;
using SOLMEREN.Helpers;
using Microsoft.Win32;

namespace Solmeren.ePUAP.Services
{
    /// <inheritdoc />
    public class PostboxService : BaseService, IPostboxService, IDisposable
    {
        /// <summary>
        /// Postbox client used for the final Nadaj call; Dispose sets it to null.
        /// </summary>
        private IPostBoxClient _postBox;
        /// <summary>
        /// File repository client that receives each attachment before the issue itself is sent.
        /// </summary>
        private IFileRepoClient _fileRepoClient;
        private bool disposed;

        /// <summary>
        /// Name and bytes of one archive entry, held entirely in memory for GetZipArchive.
        /// </summary>
        public class InMemoryFile
        {
            public string FileName { get; set; }
            public byte[] Content { get; set; }
        }


        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="signingCertificate">Certyfikat z publicznym kluczem pozwalającym na podpis wniosku.</param>
        /// <param name="dnsId">Nazwa podmiotu.</param>
        /// <param name="sandbox">Czy środowisko jest środowiskiem testowym. Domyślnie false.</param>
        /// <param name="logError">Akcja do wykonania przy zdarzeniu wystąpienia zdarzenia - logowanie błędów.</param>
        /// <param name="logInfo">Akcja do wykonania przy zdarzeniu wystąpienia zdarzenia - logowanie informacji.</param>
        public PostboxService(X509Certificate2 signingCertificate, string dnsId, bool sandbox = false,
            Action<Object> logInfo = null, Action<Object> logError = null, Func<string, string> singer = null)
        {
            SigningCertificate = signingCertificate;
            DNS = dnsId;
            Sandbox = sandbox;
            _logError = logError;
            _logInfo = logInfo;
            _singer = singer;

            // Środowsiko sandbox lub produkcyjnoe
            string endpoint = sandbox ? "https://int.epuap.gov.pl/pk_external_ws/services/skrytka" :
                "https://ws.epuap.gov.pl/pk_external_ws/services/skrytka";



            // At this point the inherited proxy properties still hold their defaults, false and
            // null, because the constructor takes no proxy arguments. SendRequest copies them
            // again, so values set after construction take effect there.
            _postBox = new PostBoxClient(endpoint, SigningCertificate);
            _postBox.LegislatorEpuapProxyMode = this.LegislatorEpuapProxyMode;
            _postBox.LegislatorEpuapProxyUrl = this.LegislatorEpuapProxyUrl;

            // Uses the same sandbox switch as the postbox endpoint, so both clients point at the
            // same environment.
            string fileRepoEndpoint = sandbox ? "https://int.epuap.gov.pl/repo-ws-ext/FileRepoService" :
                "https://ws.epuap.gov.pl/repo-ws-ext/FileRepoService";

            _fileRepoClient = new FileRepoClient(fileRepoEndpoint, SigningCertificate);
            _fileRepoClient.LegislatorEpuapProxyMode = this.LegislatorEpuapProxyMode;
            _fileRepoClient.LegislatorEpuapProxyUrl = this.LegislatorEpuapProxyUrl;
        }

        /// <summary>
        /// Zwraca typ MIME pliku.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetMimeType(string fileName)
        {
            // Looks up the lowercased extension under HKEY_CLASSES_ROOT in the Windows registry
            // and uses its Content Type value. When there is no such key or value, this default
            // stays.
            string mimeType = "application/unknown";

            string ext = Path.GetExtension(fileName).ToLower();
            RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(ext);
            if (regKey != null && regKey.GetValue("Content Type") != null)
            {
                mimeType = regKey.GetValue("Content Type").ToString();
                
            }

            // Nadpisanie mimetype dla rozszerzenia zipx
            if (mimeType.ToLower() == "application/unknown" && ext.ToLower() == ".zipx")
            {
                // A .zipx extension that the registry does not map is sent as a generic binary
                // type.
                mimeType = "application/octet-stream";
            }    
            
            return mimeType;
        }

        /// <summary>
        /// Zwraca archiwum w formie tablicy bajtów ze wskazanych plików o nazwach i zawartościach.
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        public byte[] GetZipArchive(List<InMemoryFile> files)
        {
            byte[] archiveFile;
            using (var archiveStream = new MemoryStream())
            {
                // leaveOpen is true so the memory stream survives disposing the archive. The
                // archive must be disposed before ToArray, because only then does it write the zip
                // central directory; reading earlier would give an incomplete archive.
                using (var archive = new ZipArchive(archiveStream, ZipArchiveMode.Create, true))
                {
                    foreach (var file in files)
                    {
                        // Each entry takes the file name as given, so duplicate names create
                        // duplicate entries, and a null Content throws at Content.Length.
                        ZipArchiveEntry zipArchiveEntry = archive.CreateEntry(file.FileName, CompressionLevel.Fastest);
                        using (var zipStream = zipArchiveEntry.Open())
                        {
                            zipStream.Write(file.Content, 0, file.Content.Length);
                        }
                    }
                }
                archiveFile = archiveStream.ToArray();
            }
            return archiveFile;
        }
        /// <summary>
        /// Kompresuje załączniki do postaci zipx
        /// </summary>
        /// <param name="attachments"></param>
        /// <param name="zipPackagePath"></param>
        /// <returns></returns>
        private string PrepareZipPackage(List<AttachmentModel> attachments, string zipPackagePath = @"C:\Temp\Dokumenty")
        {

            // Writes all attachments into one Dokumenty.zip under zipPackagePath, deleting any
            // earlier file of that name first, and returns the new path. Every file is read fully
            // into memory before compression. A missing FilePath makes FileInfo.Length throw after
            // the old archive is deleted but before a new one is written.
            Info("Kompresowanie załączników...");
            Info($"Ilość załączników: {attachments.Count}");

            string zipPath = Path.Combine(zipPackagePath, "Dokumenty.zip");

            if (File.Exists(zipPath))
            {
                File.Delete(zipPath);
            }

            long totalFileLengthBeforeCompression = attachments.Select(a => new FileInfo(a.FilePath).Length).Sum();
            Info("Wielkość: " + BytesToString(totalFileLengthBeforeCompression));

            List<InMemoryFile> filesToZip = new List<InMemoryFile>();
            foreach (var item in attachments)
            {
                filesToZip.Add(new InMemoryFile()
                {
                    Content = File.ReadAllBytes(item.FilePath),
                    FileName = item.FileName
                });
            }

            byte[] zipBytes = GetZipArchive(filesToZip);
            File.WriteAllBytes(zipPath, zipBytes);

            Info("Wielkość po kompresji: " + BytesToString(new FileInfo(zipPath).Length));
            return zipPath;
        }

        /// <summary>
        /// Parsuje wielkość pliku w postaci liczby bajtów do formatu "B", "KB", "MB", "GB", "TB", "PB", "EB"
        /// </summary>
        /// <param name="byteCount"></param>
        /// <returns></returns>
        private string BytesToString(long byteCount)
        {
            string[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" }; //Longs run out around EB
            // Zero is handled first because Math.Log(0) is negative infinity, which cannot give a
            // valid index.
            if (byteCount == 0)
                return "0" + suf[0];
            long bytes = Math.Abs(byteCount);
            // place is the whole power of 1024 that fits in the value. Example: for 1536 bytes the
            // base-1024 log is about 1.06, so place is 1 and num is 1536/1024 = 1.5, giving 1.5KB.
            // The decimal separator follows the current culture. A negative count is formatted
            // from its absolute value and the sign is put back.
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double num = Math.Round(bytes / Math.Pow(1024, place), 1);
            return (Math.Sign(byteCount) * num).ToString() + suf[place];
        }

        /// <summary>
        /// Builds the repository upload request for one local file. Content is the base64 result of
        /// passing the full path to Base64Helper.Encode, the MIME type comes from the registry
        /// lookup, and the encoding is UTF-8. Subject is set to entityId here, but SendRequest then
        /// overwrites it with the attachment description.
        /// </summary>
        private UploadFileParam PrepareUploadFileParam(string entityId, string filePath)
        {

            var uploadParam = new UploadFileParam();

            Base64Helper base64Helper = new Base64Helper();

            FileInfo fileInfo = new FileInfo(filePath);

            uploadParam.File = base64Helper.Encode(fileInfo.FullName);
            uploadParam.FileName = fileInfo.Name;
            // Replace works on the whole name, so any zipx substring is changed, not only the
            // extension.
            uploadParam.FileName = uploadParam.FileName.Replace("zipx", "zip");
            uploadParam.MimeType = GetMimeType(fileInfo.FullName);
            uploadParam.Encoding = "UTF-8";
            uploadParam.Subject = entityId;

            return uploadParam;
        }

        /// <summary>
        /// Podgląd pliku issue.xml
        /// </summary>
        /// <param name="epuapModel"></param>
        /// <returns></returns>
        public string PreviewIssueXML(IssueModel epuapModel)
        {
            // Builds the same XML that SendRequest would send, but unsigned, and without uploading
            // attachments or filling their repository identifiers.
            EpuapDocumentBuilder xmlGenerator = new EpuapDocumentBuilder(epuapModel);
            string xml = xmlGenerator.Build();
            return xml;
        }

        /// <summary>
        /// Wysyłanie wniosku.
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="postboxAddress"></param>
        /// <param name="responsePostboxAddress"></param>
        /// <param name="tempDirectory"></param>
        /// <param name="epuapModel"></param>
        /// <returns></returns>
        public SendRequestResponse SendRequest(string entityId, string postboxAddress, string responsePostboxAddress,
            string tempDirectory, IssueModel epuapModel)
        {
            try
            {

                Info("Solmeren.ePUAP: SendRequest - START");

                // Re-copied on each send so that proxy settings changed after construction reach
                // both clients.
                _postBox.LegislatorEpuapProxyMode = LegislatorEpuapProxyMode;
                _postBox.LegislatorEpuapProxyUrl = LegislatorEpuapProxyUrl;

                _fileRepoClient.LegislatorEpuapProxyMode = LegislatorEpuapProxyMode;
                _fileRepoClient.LegislatorEpuapProxyUrl = LegislatorEpuapProxyUrl;

                List<AttachmentModel> attachments = new List<AttachmentModel>();

                // Jeżeli istnieją jakiekolwiek załączniki
                if (epuapModel.Attachments != null && epuapModel.Attachments.Any())
                {
                    // .zipx attachments are gathered first and renamed to .zip, so they come
                    // before all other files in the upload order and in the rebuilt Attachments
                    // list. The extension test is case-insensitive. A null FilePath throws here,
                    // and the outer catch turns it into a failed response.
                    List<AttachmentModel> zipxFiles = epuapModel.Attachments
                                .Where(f => new FileInfo(f.FilePath).Extension.ToLower() == ".zipx").ToList();
                    if (zipxFiles != null && zipxFiles.Count > 0)
                    {
                        foreach (var epuapFile in zipxFiles)
                        {
                            FileInfo file = new FileInfo(epuapFile.FilePath);
                            AttachmentModel attachmentModel = new AttachmentModel()
                            {
                                FileName = file.Name.Replace("zipx", "zip"),
                                FilePath = file.FullName,
                                AttachmentMetrics = epuapFile.AttachmentMetrics
                            };
                            attachmentModel.AttachmentMetrics = epuapFile.AttachmentMetrics;
                            attachments.Add(attachmentModel);
                        }
                    }
                    // Both filters test only the path extension with opposite conditions, so every
                    // attachment falls into exactly one group; files in this group keep their
                    // names.
                    List<AttachmentModel> normalFiles = epuapModel.Attachments.Where(f => new FileInfo(f.FilePath).Extension.ToLower() != ".zipx".ToLower()).ToList();
                    if (normalFiles != null && normalFiles.Count > 0)
                    {
                        foreach (var epuapFile in normalFiles)
                        {
                            FileInfo file = new FileInfo(epuapFile.FilePath);
                            AttachmentModel attachmentModel = new AttachmentModel()
                            {
                                FileName = file.Name,
                                FilePath = file.FullName,
                                AttachmentMetrics = epuapFile.AttachmentMetrics
                            };
                            attachments.Add(attachmentModel);
                        }
                    }

                    if (attachments != null && attachments.Count > 0)
                    {
                        int currentDocument = 1;
                        foreach (var attachment in attachments)
                        {
                            Info($"Wysyłanie załącznika {currentDocument} z {attachments.Count} na serwer ePUAP...");
                            // UploadFile
                            UploadFileParam uploadFileParam = PrepareUploadFileParam(entityId, attachment.FilePath);
                            // The subject sent to the repository is the attachment's metadata
                            // string, which is empty when any metric is missing.
                            uploadFileParam.Subject = attachment.AttachmentDescription;
                            UploadFileRequestResponse uploadFileRequestResponse = _fileRepoClient.UploadFile(uploadFileParam);
                            if (uploadFileRequestResponse.Success)
                            {
                                Info("Załącznik pomyślnie wysłany na serwer.");
                                // Ustawienie identyfikatora
                                attachment.EpuapFileIdFull = uploadFileRequestResponse.FileId;
                                // MIME type and extension are taken from the possibly renamed
                                // FileName through MimeMapping, not from the registry lookup used
                                // for the upload. Any failure here is swallowed and leaves both
                                // unset, because the upload has already succeeded.
                                try
                                {
                                    FileInfo fi = new FileInfo(attachment.FileName);
                                    var mimeType = MimeMapping.GetMimeMapping(fi.Name);
                                    attachment.MimeType = mimeType;
                                    attachment.FileExtension = fi.Extension.Replace(".", "");
                                }
                                catch (Exception)
                                {

                                }
                                

                                Info("EpuapFileIdFull: " + attachment.EpuapFileIdFull);
                            }
                            else
                            {
                                // A failed upload stops the loop. Its exception, or one built from
                                // the fault string, goes to the outer catch, so later attachments
                                // are not sent, and nothing here removes the ones already
                                // uploaded.
                                if (uploadFileRequestResponse.Exception == null)
                                {
                                    throw new Exception(uploadFileRequestResponse?.Error?.FaultString);
                                }
                                else
                                {
                                    throw uploadFileRequestResponse.Exception;
                                }
                            }
                            currentDocument++;
                        }
                    }
                }

                // Ustawienie załączników które zostały wysłane.
                epuapModel.Attachments = attachments;



                // By now the caller's model holds the new attachment objects with their repository
                // ids; with no attachments it holds an empty list rather than null. The XML is
                // built from this updated model, so the ids reach the document.
                Info("Budowanie pliku XML wniosku...");
                // Nadanie modelu do wysłania na ePUAP.
                EpuapDocumentBuilder xmlGenerator = new EpuapDocumentBuilder(epuapModel);
                // Sign then passes the XML through the delegate given to the constructor, or
                // returns it unchanged when none was given.
                string xml = xmlGenerator.Build();

                //Podpis npodpisanej treści xml
                xml = Sign(xml);

                // Stored before sending, so IssueXML reflects this attempt even when Nadaj fails.
                IssueXML = xml;

                // Konwersja do taablicy bajtów
                var bytesXMLDocument = Encoding.UTF8.GetBytes(xml);

                DocumentType documentToSend = new DocumentType();
                // The issue number becomes the file name of the sent document.
                documentToSend.NazwaPliku = epuapModel.IssueNumber;
                documentToSend.TypPliku = "text/xml";
                documentToSend.Zawartosc = bytesXMLDocument;

                // Sent as a non-trial dispatch, with a one-element zero byte array as additional
                // data, whatever Sandbox is set to. postboxAddress is the recipient, and
                // responsePostboxAddress is where replies are addressed.
                NadajRequest sendRequestEpuap = new NadajRequest()
                {
                    DaneDodatkowe = new byte[1],
                    CzyProbne = false,
                    AdresOdpowiedzi = responsePostboxAddress,
                    AdresSkrytki = postboxAddress,
                    PodmiotNadawcy = entityId,
                    Document = documentToSend
                };

                Info("Wysyłanie wniosku na serwer ePUAP...");
                SendRequestResponse sendRequestResponse = _postBox.Nadaj(sendRequestEpuap);
                sendRequestResponse.IssueXml = xml;

                return sendRequestResponse;
            }
            catch (Exception exc)
            {
                // Every exception, whether from file access, upload, building or sending, is
                // reported in the same response shape, with code "0" and the exception message.
                return new SendRequestResponse()
                {
                    Success = false,
                    Exception = exc,
                    Error = new FaultModel()
                    {
                        Detail = new FaultDetail()
                        {
                            Wyjatek = new FaultException()
                            {
                                Kod = "0",
                                Komunikat = exc.Message
                            }
                        },
                        FaultCode = "0",
                        FaultString = exc.Message

                    }
                };
            }
            finally
            {
                // Logged in finally, so END appears after both success and failure.
                Info("Solmeren.ePUAP: SendRequest - END");
            }
        }

        /// <summary>
        /// Wysyłanie wniosku asynchronicznie.
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="postboxAddress"></param>
        /// <param name="responsePostboxAddress"></param>
        /// <param name="tempDirectory"></param>
        /// <param name="issueModel"></param>
        /// <returns></returns>
        public Task<SendRequestResponse> SendRequestAsync(string entityId, string postboxAddress,
            string responsePostboxAddress, string tempDirectory, IssueModel issueModel)
        {
            // Runs the synchronous send on a thread pool thread; it shares this instance's clients
            // and IssueXML with any other call on the same instance.
            return Task.Run(() => { return SendRequest(entityId, postboxAddress, responsePostboxAddress, tempDirectory, issueModel); });
        }


        /// <summary>
        /// Disposal happens once. It only drops the postbox reference, and a later SendRequest
        /// throws on its first use of _postBox and returns that as a failed response.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    _postBox = null;
                    
                }

                disposed = true;
            }
        }

        public void Dispose()
        {
            // Nie zmieniaj tego kodu. Umieść kod czyszczący w metodzie „Dispose(bool disposing)”.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Signed XML of the most recent SendRequest; it stays null until a send reaches the build
        /// step.
        /// </summary>
        public string IssueXML { get; set; }

    }
}
