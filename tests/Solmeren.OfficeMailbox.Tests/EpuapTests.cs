/*
 * Sends documents through PostboxService in proxy mode to the fixture's ePUAP proxy and inspects
 * the returned UPP, the recorded request XML and the fixture's boxes. It also renders UPP,
 * proposal and UPO PDFs, checking only their header. Other tests cover building the request letter
 * from an XML file and reporting an unknown box or an empty attachment as a fault.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Legislator.ePUAP.UI.Controllers;
using Solmeren.ePUAP.Builders;
using Solmeren.ePUAP.Client.PostBox.Models;
using Solmeren.ePUAP.Models.Service;
using Solmeren.ePUAP.Services;
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.Upp;
using Xunit;

namespace Solmeren.OfficeMailbox.Tests
{
    /// <summary>
    /// Shares one StandInServers instance with CrmTests, and the collection's tests run one at a
    /// time.
    /// </summary>
    [Collection("servers")]
    public class EpuapTests
    {
        private readonly StandInServers servers;
        /// <summary>
        /// Both service callbacks append here; no test reads it.
        /// </summary>
        private readonly List<object> log = new List<object>();

        public EpuapTests(StandInServers servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// Each test gets a new service pointed at the fixture's proxy URL and disposes it with
        /// using.
        /// </summary>
        private PostboxService Service()
        {
            var service = new PostboxService(null, "gmina-dobrzen", false, log.Add, log.Add);
            service.LegislatorEpuapProxyMode = true;
            service.LegislatorEpuapProxyUrl = servers.Epuap.ProxyUrl;
            return service;
        }

        /// <summary>
        /// Every file path becomes one attachment with identical act metrics, so calling it with no
        /// arguments yields an issue without attachments.
        /// </summary>
        private static IssueModel Issue(params string[] files) => new IssueModel
        {
            Id = 41,
            RequestType = RequestTypes.LegalSupervision,
            IssueNumber = "OR.0050.12.2024",
            IssueDate = new DateTime(2024, 3, 5),
            RequestCity = "Dobrzeń Wielki",
            SourceInstitution = new InstitutionInfo { Name = "Gmina Dobrzeń Wielki", TaxPayerId = "9910305678", Email = "gmina@dobrzen.example", Address = new AddressModel { City = "Dobrzeń Wielki", PostCode = "46-081", StreetName = "Namysłowska", BuildingNo = "44" } },
            TargetInstitution = new InstitutionInfo { Name = "Urząd Wojewódzki w Opolu", TaxPayerId = "7540001234", Address = new AddressModel { City = "Opole", PostCode = "45-082", StreetName = "Piastowska", BuildingNo = "14" } },
            Attachments = files.Select(f => new AttachmentModel
            {
                FilePath = f,
                AttachmentMetrics = new AttachmentMetrics { Number = "XII/85/2024", NominativeBodyName = "Rada Gminy", GenitiveBodyName = "Rady Gminy", Date = new DateTime(2024, 2, 28), Title = "w sprawie budżetu" }
            }).ToList()
        };

        /// <summary>
        /// A GUID subdirectory keeps the file name exactly as given. The class must be written as
        /// System.IO.File because this method's name hides it.
        /// </summary>
        private static string File(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void SendsDocumentToBoxAndRendersItsUppAndProposal()
        {
            string act = File("uchwala_85.zipx", "akt");
            using (PostboxService service = Service())
            {
                SendRequestResponse response = service.SendRequest("gmina-dobrzen", StandInServers.VoivodeBox, "/gmina/odpowiedzi", Path.GetTempPath(), Issue(act));

                Assert.True(response.Success, response.Error?.FaultString ?? response.Exception?.Message);
                Assert.True(response.UppId > 0);
                // The UPP is UTF-8 XML whose last element holds the attachment name; the ".zipx"
                // file comes back named ".zip".
                XElement upp = XElement.Parse(Encoding.UTF8.GetString(response.Attachment.Zawartosc));
                Assert.Equal("uchwala_85.zip", upp.Elements().Last().Value);
                XElement sent = XElement.Parse(service.IssueXML);
                Assert.Equal("Pismo z aktami do nadzoru prawnego Wojewody", sent.Descendants().First(e => e.Name.LocalName == "Tytul").Value);
                // The date is concatenated with DateTime's default formatting, so the expected
                // text follows the current culture.
                Assert.Equal("Numer|XII/85/2024;Organ|Rada Gminy;OrganDopelniacz|Rady Gminy;Data|" + new DateTime(2024, 2, 28) + ";Tytul|w sprawie budżetu;",
                    sent.Descendants().First(e => e.Name.LocalName == "OpisZalacznika").Value);

                var renderer = new UppVisualizationService();
                Assert.StartsWith("%PDF", Encoding.ASCII.GetString(renderer.GenerateUppPdf(response.Attachment.Zawartosc), 0, 4));
                Assert.StartsWith("%PDF", Encoding.ASCII.GetString(renderer.GenerateEPUAPProposalPdf(Encoding.UTF8.GetBytes(service.IssueXML)), 0, 4));
                // The UPO is written by hand around the DocumentId the send returned.
                string upo = File("UPO.xml", "<UPO><IdentyfikatorDokumentu>" + response.DocumentId + "</IdentyfikatorDokumentu><DataOdbioru>2024-03-06</DataOdbioru></UPO>");
                renderer.GenerateUpoPdf(upo, upo + ".pdf");
                Assert.StartsWith("%PDF", System.IO.File.ReadAllText(upo + ".pdf"));
            }
            // Exactly one document in the voivode box may carry a positive UppId.
            Assert.Single(servers.Epuap.Boxes[StandInServers.VoivodeBox], d => d.UppId > 0);
        }

        [Fact]
        public void LetterOfARequestNamesEachActByItsNumber()
        {
            // The data file and attachments are read from the Data folder relative to the test's
            // working directory.
            IssueModel issue = new EpuapControllerSingleton(null).GenerateDocumentModel(XElement.Load(Path.Combine("Data", "Wniosek.xml")), "Data", RequestTypes.LegalSupervision);

            XElement letter = XElement.Parse(new EpuapDocumentBuilder(issue).Build());
            // Splitting on ';' keeps the first "Numer|..." pair of each description, one per act,
            // in document order.
            Assert.Equal(new[] { "Numer|XII/85/2024", "Numer|XII/86/2024" },
                letter.Descendants().Where(e => e.Name.LocalName == "OpisZalacznika").Select(e => e.Value.Split(';')[0]));
        }

        [Fact]
        public void UnknownBoxIsReportedAsFault()
        {
            using (PostboxService service = Service())
            {
                SendRequestResponse response = service.SendRequest("gmina-dobrzen", "/nie/ma/takiej", "/gmina/odpowiedzi", Path.GetTempPath(), Issue());

                Assert.False(response.Success);
                // An unknown box comes back as a SOAP-style fault in Error, not as a caught
                // exception.
                Assert.Null(response.Exception);
                Assert.Equal("Skrytka /nie/ma/takiej nie istnieje.", response.Error.Detail.Wyjatek.Komunikat);
            }
        }

        [Fact]
        public void FailedUploadStopsTheSending()
        {
            string empty = File("pusty.pdf", string.Empty);
            using (PostboxService service = Service())
            {
                SendRequestResponse response = service.SendRequest("gmina-dobrzen", StandInServers.VoivodeBox, "/gmina/odpowiedzi", Path.GetTempPath(), Issue(empty));

                Assert.False(response.Success);
                // For a file without content the fault code is "0" and IssueXML stays null, so
                // sending stopped before the request XML was recorded.
                Assert.Equal("0", response.Error.FaultCode);
                Assert.Equal("Plik bez nazwy lub bez treści.", response.Error.FaultString);
                Assert.Null(service.IssueXML);
            }
        }
    }
}
