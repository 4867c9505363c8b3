/*
 * Turns an ePUAP request package into an IssueModel and handles the files that go with it.
 * CreateEpuapDocumentModel unpacks the archive into a fresh temp folder, and GenerateDocumentModel
 * reads the request XML by local element names into sender, recipient and attachment data. Other
 * members find a certificate by thumbprint, render request and UPP XML to PDF, normalize UPP
 * messages, write files, zip the results and check the ePUAP settings. Callers set the path
 * properties and IssueModel before calling SaveIssueData, which reads them. The extracted folder
 * must outlive the model, since each attachment's FilePath points into it.
 */
using Solmeren.Common.Extensions;
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.RequestPdf;
using Solmeren.OfficeMailbox.Upp;
using Ionic.Zip;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Legislator.Configuration.Models;
using Legislator.ePUAP.UI.Ioc;
using Legislator.Forms.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.ePUAP.Client.FileRepo;
using Solmeren.ePUAP.Models.Service;
using AddressModel = Solmeren.ePUAP.Models.Service.AddressModel;
using AttachmentModel = Solmeren.ePUAP.Models.Service.AttachmentModel;
using Solmeren.OfficeMailbox.RequestPdf.Model;
using Legislator.ePUAP.UI.Controls;

namespace Legislator.ePUAP.UI.Controllers
{
    /// <summary>
    /// Callers fill the path properties and IssueModel. The only member in this class that reads
    /// them is SaveIssueData.
    /// </summary>
    public class EpuapControllerSingleton : IEpuapControllerSingleton
    {
        private FileRepoClient _fileRepoClient;

        public string MineroIssuePath { get; set; }
        public string TempPath { get; set; }
        /// <summary>
        /// IssuePDFPath, IssueXMLPath, UppPDFPath and UppXMLPath are the four files SaveIssueData
        /// tries to put in the archive root. Any path whose file does not exist is skipped.
        /// </summary>
        public string IssuePDFPath { get; set; }
        public string IssueXMLPath { get; set; }
        public string UppPDFPath { get; set; }
        public string UppXMLPath { get; set; }
        public string PreviewIssuePDFPath { get; set; }

        /// <summary>
        /// SaveIssueData zips the attachments of this model under "Dokumenty". A null model adds no
        /// attachments.
        /// </summary>
        public IssueModel IssueModel { get; set; }

        private IMessageBoxControllerSingleton MessageBoxController { get; set; }

        public EpuapControllerSingleton(IMessageBoxControllerSingleton messageBoxController)
        {
            MessageBoxController = messageBoxController;
            Initalize();
        }

        private void Initalize()
        {
        }

        public void SendAttachmentsToEpuap(IssueModel model)
        {
        }

        // ReSharper disable once CyclomaticComplexity
        public IssueModel CreateEpuapDocumentModel(string packagePath,
            RequestTypes requestType,
            string concerns = null,
            string additionalInfo = null)
        {
            // Each call gets its own folder under the system temp path, so two packages never
            // share extracted files. The folder is not removed here, because the attachment
            // FilePath values built from it are read again later, for example when SaveIssueData
            // zips them.
            var extractDir = Path.Combine(Path.GetTempPath(), "Legislator", CommonSharedStringExtensions.GenerateId(string.Empty));
            extractDir.DirectoryCreate();

            ArchiveHelper.ExtractArchive(packagePath, extractDir);

            // The package must hold the request at Dokumenty\Wniosek\Wniosek.xml. Its attachments
            // are resolved against that same Wniosek folder.
            var xmlPath = Path.Combine(extractDir, "Dokumenty\\Wniosek\\Wniosek.xml");
            var path = Path.Combine(extractDir, "Dokumenty\\Wniosek");
            var requestXml = XElement.Load(xmlPath);
            return GenerateDocumentModel(requestXml, path,  requestType, concerns);
        }

        // ReSharper disable once CyclomaticComplexity
        public IssueModel GenerateDocumentModel(XElement requestXml,
            string attachmentsPath, 
            RequestTypes requestType,
            string concerns = null)
        {
            // Every lookup below matches on Name.LocalName, so XML namespaces are ignored.
            // Descendants() searches at any depth, and the first match in document order wins.
            var epuapModel = new IssueModel();
            epuapModel.Epuap = true;
            // The sender and recipient blocks are found once. Their address fields are read only
            // from inside them, so the two "Miejscowosc" values cannot mix.
            var sourceInstitutionXml = requestXml.Descendants().Where(x => x.Name.LocalName == "Nadawcy").FirstOrDefault();
            var targetInstitutionXml = requestXml.Descendants().Where(x => x.Name.LocalName == "Adresaci").FirstOrDefault();
            epuapModel.Id = Convert.ToInt32(requestXml.Descendants().Where(x => x.Name.LocalName == "CID").FirstOrDefault().Value());
            epuapModel.RequestCity = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Miejscowosc").FirstOrDefault().Value();
            // The request number is taken from the "Identyfikator" element whose typIdentyfikatora
            // is "Nr wniosku". It is trimmed and then given the "Znak sprawy: " prefix below. For
            // example, " 15/2020 " becomes "Znak sprawy: 15/2020".
            epuapModel.IssueNumber = requestXml.Descendants().Where(x => x.Name.LocalName == "Identyfikator" && 
                                                                         x.Attribute("typIdentyfikatora").Value() == "Nr wniosku").FirstOrDefault().Value().Trim();
            epuapModel.RequestText = requestXml.Descendants().Where(x => x.Name.LocalName == "Informacja").FirstOrDefault().Value();
            
            epuapModel.IssueNumber = "Znak sprawy: " + epuapModel.IssueNumber;

            // The requestType argument decides only whether Concerns is filled. The model's
            // RequestType is set later from the Symbol identifier in the XML, not from this
            // argument.
            if (requestType == RequestTypes.Information)
            {
                epuapModel.Concerns = "Dotyczy: " + concerns;
            }
            var statementNode = requestXml.Descendants().Where(w => w.Name.LocalName == "Oswiadczenie").FirstOrDefault();
            // The statement element is optional. Without it, Comment keeps its default value.
            if (statementNode != null)
            {
                epuapModel.Comment = statementNode.Value.Trim();
            }
            //we take request type code to eventually choose appropriate form to show
            var reqestTypeSymbol = requestXml.Descendants().Where(x => x.Name.LocalName == "Identyfikator" &&
                                                                       x.Attribute("typIdentyfikatora").Value() == "Symbol").FirstOrDefault().Value().Trim();
            // The symbol string is mapped to a RequestTypes value. This value then drives which
            // form is shown.
            epuapModel.RequestType = reqestTypeSymbol.GetEnumBySymbol<RequestTypes>();
            epuapModel.IssueDate = requestXml.Descendants().Where(x => x.Name.LocalName == "Czas").FirstOrDefault().Value().ToDateTime();
          
            epuapModel.SourceInstitution = new InstitutionInfo
            {
                Id = 0,
                Email = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Email").FirstOrDefault().Value(),
                Name = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "NazwaInstytucji").FirstOrDefault().Value(),
                TaxPayerId = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "NIP").FirstOrDefault().Value(),
                CompanyId = "",
                Address = new AddressModel()
                {
                    PostCode = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "KodPocztowy").FirstOrDefault().Value(),
                    Post = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Poczta").FirstOrDefault().Value(),
                    City = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Miejscowosc").FirstOrDefault().Value(),
                    StreetName = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Ulica").FirstOrDefault().Value(),
                    FlatNo = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Lokal").FirstOrDefault().Value(),
                    BuildingNo = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Budynek").FirstOrDefault().Value(),
                    Voivodeship = sourceInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Wojewodztwo").FirstOrDefault().Value()
                }
            };
            epuapModel.TargetInstitution = new InstitutionInfo
            {
                Id = 0,
                Email = targetInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Email").FirstOrDefault().Value(),
                Name = targetInstitutionXml.Descendants().Where(x => x.Name.LocalName == "NazwaInstytucji").FirstOrDefault().Value(),
                TaxPayerId = targetInstitutionXml.Descendants().Where(x => x.Name.LocalName == "NIP").FirstOrDefault().Value(),
                CompanyId = "",
                Address = new AddressModel()
                {
                    PostCode = targetInstitutionXml.Descendants().Where(x => x.Name.LocalName == "KodPocztowy").FirstOrDefault().Value(),
                    Post = targetInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Poczta").FirstOrDefault().Value(),
                    City = targetInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Miejscowosc").FirstOrDefault().Value(),
                    StreetName = targetInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Ulica").FirstOrDefault().Value(),
                    FlatNo = targetInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Lokal").FirstOrDefault().Value(),
                    BuildingNo = targetInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Budynek").FirstOrDefault().Value(),
                    Voivodeship = targetInstitutionXml.Descendants().Where(x => x.Name.LocalName == "Wojewodztwo").FirstOrDefault().Value()
                }
            };
            var attachmentsList = new List<AttachmentModel>();
            var attachmentsElement = requestXml.Descendants().Where(x => x.Name.LocalName == "Zalaczniki").FirstOrDefault();
            
            // Each child of "Zalaczniki" is one attachment. The file name and format come from its
            // attributes, and its descriptive metrics come from the "OpisZalacznika" text.
            foreach (var attachment in attachmentsElement.Elements())
            {
                var attachmentMetrics = new AttachmentMetrics();
                
                // If reading the description, the content or the type throws, the exception is
                // caught. The attachment is still added, with whatever metrics were set before the
                // failure.
                try
                {
                    var data = new AttachmentDesciption(attachment.Elements().Where(x => x.Name.LocalName == "OpisZalacznika").FirstOrDefault().Value());
                    var content = attachment.Elements().Where(x => x.Name.LocalName == "DaneZalacznika").FirstOrDefault().Value();
                    var type = attachment.Attribute("rodzajZalacznika").Value().GetEnumByName<LegalActType>();
                    attachmentMetrics.Date = Convert.ToDateTime(data.Date);
                    attachmentMetrics.Number = data.Number;
                    attachmentMetrics.GenitiveBodyName = data.LegislativeBodyGenetive;
                    attachmentMetrics.NominativeBodyName = data.LegislativeBodyNominative;
                    // The title is built from parts: the type's description, then " Nr " and the
                    // number if present, then a space, then the genitive body name and a space if
                    // present, then the dated phrase and a space if a date is present, then the
                    // title text. For example, number "12" and body "Rady Gminy" give description
                    // + " Nr 12 Rady Gminy " + date phrase + " " + title. "\r\n" is replaced
                    // before "\n", so a CRLF becomes one space rather than two.
                    attachmentMetrics.Title = type.GetDescription() +
                                              (!string.IsNullOrEmpty(data.Number) ? " Nr " + data.Number : "") + " " +
                                              (!string.IsNullOrEmpty(data.LegislativeBodyGenetive)
                                                  ? data.LegislativeBodyGenetive + " "
                                                  : string.Empty) +
                                              (!string.IsNullOrEmpty(data.Date)
                                                  ? data.Date.ToDateTime().GetDateName("z dnia") + " "
                                                  : string.Empty) +
                                              data.Title.Replace("\r\n", " ").Replace("\n", " ");
                }
                catch (Exception ex)
                {
                }
                // The file name comes straight from the XML. It is joined to the attachments
                // folder and must resolve inside it, or the whole model build stops with
                // InvalidDataException.
                var fileName = attachment.Attribute("nazwaPliku").Value();
                var filePath = Path.Combine(attachmentsPath, fileName);
                if (!IsInsideFolder(attachmentsPath, filePath))
                {
                    throw new InvalidDataException("Nieprawidłowa nazwa pliku załącznika: " + fileName);
                }
                var attachmentModel = new AttachmentModel
                {
                    FileName = fileName,
                    FilePath = filePath,
                    Format = attachment.Attribute("format").Value(),
                    AttachmentMetrics = attachmentMetrics
                };
                attachmentsList.Add(attachmentModel);
            }
            epuapModel.Attachments = attachmentsList;
            return epuapModel;
        }

        /// <summary>
        /// Both paths are made absolute, so "..", "." and a rooted name (which Path.Combine returns
        /// unchanged) are resolved before comparing. With base "C:\t\Wniosek", the name "..\x.pdf"
        /// resolves to "C:\t\x.pdf", which does not start with "C:\t\Wniosek\", so the result is
        /// false. The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string filePath)
        {
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            // The trailing separator stops a sibling folder with the same prefix from matching.
            // With it, "C:\t\Wniosek2\a.pdf" does not count as being inside "C:\t\Wniosek".
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            var fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        public X509Certificate2 GetX509Certificate2(string thumbprint)
        {
            // The thumbprint is reduced to uppercase hex digits so that spaces, colons or other
            // separators copied from a certificate viewer don't matter. For example, "a1 b2:c3"
            // becomes "A1B2C3", which matches the uppercase hex form of
            // X509Certificate2.Thumbprint.
            thumbprint = Regex.Replace(thumbprint.ToUpper(), "[^0-9A-F]+", string.Empty);
            return LookupX509Certificate2(thumbprint);
        }

        // ReSharper disable once CyclomaticComplexity
        private X509Certificate2 LookupX509Certificate2(string thumbprint)
        {
            // Only the Personal store of the local machine is searched, read-only. The result is
            // null if no certificate matches or if opening the store throws, because the list then
            // stays empty.
            var certificates = new List<X509Certificate2>();
            X509Store certificateStore = null;
            try
            {
                certificateStore = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                certificateStore.Open(OpenFlags.ReadOnly);
                certificates.AddRange(certificateStore.Certificates.OfType<X509Certificate2>().ToList());
                certificateStore.Close();
                // Expired certificates are dropped, and duplicates with the same thumbprint are
                // reduced to the first one found.
                certificates = certificates.Where(c => c.NotAfter > DateTime.Now)
                                           .GroupBy(g => g.Thumbprint)
                                           .Select(s => s.FirstOrDefault())
                                           .ToList();
            }
            catch (Exception ex)
            {
                
            }
            return certificates.FirstOrDefault(x => x.Thumbprint == thumbprint);
        }
        public void GenerateIssuePDF(string sourceXML, string destPDF)
        {
            // If reading, rendering or writing throws, the exception is caught and the method
            // returns normally. SaveIssueData later skips any PDF that does not exist.
            try
            {
                var uppService = new UppVisualizationService();
                var bytesXmlUpp = File.ReadAllBytes(sourceXML);
                var data = uppService.GenerateEPUAPProposalPdf(bytesXmlUpp);
                File.WriteAllBytes(destPDF, data);
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// The technical-details marker is removed first, and then ".," is collapsed to ".". For
        /// example, "Błąd. ### Informacje techniczne" becomes "Błąd", and "a.,b" becomes "a.b".
        /// </summary>
        public string NormalizeUPPMessage(string message)
        {
            message = message.Replace(". ### Informacje techniczne", "");
            message = message.Replace(".,", ".");
            return message;
        }

        public void SaveIssue(string issueXMLPath, string issueXMLString)
        {
            // WriteAllText creates the file or overwrites an existing one.
            File.WriteAllText(issueXMLPath, issueXMLString);
        }

        public void SaveUppXML(string uppXMLPath, byte[] uppBytes)
        {
            File.WriteAllBytes(uppXMLPath, uppBytes);
        }

        /// <summary>
        /// Unlike GenerateIssuePDF, this method passes file paths to the service and does not catch
        /// exceptions, so rendering errors reach the caller.
        /// </summary>
        public void GenerateUppPDF(string uppXMLPath, string uppPDFPath)
        {
            var uppService = new UppVisualizationService();
            uppService.GenerateUppPdf(uppXMLPath, uppPDFPath);
        }

        /// <summary>
        /// Builds a zip at zipPath. The existing request and UPP files go in the archive root, and
        /// each attachment of IssueModel goes under "Dokumenty" by its file name alone. Two
        /// attachments with the same file name give two entries with the same name.
        /// </summary>
        public void SaveIssueData(string dest, string zipPath)
        {
            var files = new List<string>();
            if (File.Exists(IssuePDFPath)) files.Add(IssuePDFPath);
            if (File.Exists(IssueXMLPath)) files.Add(IssueXMLPath);
            if (File.Exists(UppPDFPath)) files.Add(UppPDFPath);
            if (File.Exists(UppXMLPath)) files.Add(UppXMLPath);

            using (var memoryStream = new MemoryStream())
            {
                // leaveOpen keeps memoryStream usable after the archive is disposed. The archive
                // must be disposed first, at the end of this block, so that its central directory
                // is written before the bytes are copied out.
                using (var zipArchive = new ZipArchive(memoryStream, ZipArchiveMode.Create, leaveOpen: true))
                {
                    foreach (var file in files)
                    {
                        ZipArchiveEntry readmeEntry = zipArchive.CreateEntry(Path.GetFileName(file), CompressionLevel.Fastest);
                        var bytes = File.ReadAllBytes(file);
                        using (Stream stream = readmeEntry.Open())
                        {
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    }

                    // Attachment paths point into the extracted package folder. If that folder has
                    // been deleted, ReadAllBytes throws and no zip file is created.
                    foreach (var attachmentItem in IssueModel?.Attachments ?? Enumerable.Empty<AttachmentModel>())
                    {
                        var path = attachmentItem.FilePath;
                        ZipArchiveEntry readmeEntry = zipArchive.CreateEntry(Path.Combine("Dokumenty",Path.GetFileName(path)), CompressionLevel.Fastest);
                        var bytes = File.ReadAllBytes(path);
                        using (Stream stream = readmeEntry.Open())
                        {
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    }
                }

                // FileMode.Create replaces any existing file at zipPath.
                using (var fileStream = new FileStream(zipPath, FileMode.Create))
                {
                    memoryStream.Position = 0;
                    memoryStream.WriteTo(fileStream);
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws a plain Exception whose
        /// message names the missing setting. At least one of the local or proxy modes must be on.
        /// </summary>
        public void ValidateConfiguration(ConfigFile configFile)
        {
            var epuapConfig = configFile.Epuap;
            var messageSb  = new StringBuilder();
            if (!epuapConfig.UseUseEpuapLocal && !epuapConfig.UseEpuapProxy)
            {
                messageSb.Append("Wysyłka wniosków została przekierowana do systemu ePUAP, ");
                messageSb.Append("aby kontynuować uzupełnij konfiguracje w zakładce 'Ustawienia sieciowe'.");
                throw new Exception(messageSb.ToString());
            }
            // Proxy mode needs a URL. If both modes are on, the local fields below are also
            // required.
            if (epuapConfig.UseEpuapProxy && string.IsNullOrEmpty(epuapConfig.EpuapProxyUrl))
            {
                messageSb.Append("Wysyłka wniosków została przekierowana do systemu ePUAP, ");
                messageSb.Append("aby kontynuować uzupełnij konfiguracje w zakładce 'Ustawienia sieciowe'. ");
                messageSb.Append("Wymagane pole tekstowe: 'Proxy url'");
                throw new Exception(messageSb.ToString());
            }
            // Local mode needs, in this order, EntityName, DnsIdentity and ThumbPrint. Only the
            // first empty one is reported.
            if (epuapConfig.UseUseEpuapLocal)
            {
                if (string.IsNullOrEmpty(epuapConfig.EntityName))
                {
                    messageSb.Append("Wysyłka wniosków została przekierowana do systemu ePUAP, ");
                    messageSb.Append("aby kontynuować uzupełnij konfiguracje w zakładce 'Ustawienia sieciowe'. ");
                    messageSb.Append("Wymagane pole tekstowe: 'Epuap Id'");
                    throw new Exception(messageSb.ToString());
                }
                if (string.IsNullOrEmpty(epuapConfig.DnsIdentity))
                {
                    messageSb.Append("Wysyłka wniosków została przekierowana do systemu ePUAP, ");
                    messageSb.Append("aby kontynuować uzupełnij konfiguracje w zakładce 'Ustawienia sieciowe'. ");
                    messageSb.Append("Wymagane pole tekstowe: 'DNS'");
                    throw new Exception(messageSb.ToString());
                }
                if (string.IsNullOrEmpty(epuapConfig.ThumbPrint))
                {
                    messageSb.Append("Wysyłka wniosków została przekierowana do systemu ePUAP, ");
                    messageSb.Append("aby kontynuować uzupełnij konfiguracje w zakładce 'Ustawienia sieciowe'. ");
                    messageSb.Append("Wymagane pole wyboru: 'Certyfikat'");
                    throw new Exception(messageSb.ToString());
                }
            }
        }
    }
}
