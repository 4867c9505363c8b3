/*
 * Tests of request documents built from Data/Wniosek.xml: the PDF model and PDF made from the
 * XML's bytes, the legal-basis text chosen from institution types, the date under a Thai culture,
 * the round trip of a content kind, and signature verification of archive packages. Each test
 * loads the XML afresh and edits it with LINQ to XML, finding elements by local name so their
 * namespace does not matter. The verification tests write the request and its attachment files to
 * a unique temp folder, sign the request with a self-signed certificate through SignedXml, pack it
 * with ArchivePackage, extract it again and call VerifyRequest. No state is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Solmeren.ArchivePackages;
using Solmeren.Common.Enumerations;
using Solmeren.OfficeMailbox.ArchivePackagesExtesions;
using Solmeren.OfficeMailbox.Models;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.RequestPdf.Model;
using Solmeren.OfficeMailbox.RequestPdf.Services;
using Solmeren.OfficeMailbox.RequestPdf.Services.ModelGenerators;
using Solmeren.Security.SBXML.Verification;
using Solmeren.StandIns;
using Xunit;
using InstitutionModel = Solmeren.OfficeMailbox.Models.InstitutionsModels.InstitutionModel;
using MailboxDistrictType = Solmeren.OfficeMailbox.Models.InstitutionsModels.DistrictType;
using MailboxEmployeeModel = Solmeren.OfficeMailbox.Models.InstitutionsModels.EmployeeModel;

namespace Solmeren.OfficeMailbox.Tests
{
    public class RequestPdfTests
    {
        /// <summary>
        /// The path is relative to the current directory, and every call gives a new tree, so one
        /// test's edits never reach another.
        /// </summary>
        private static XElement Request() => XElement.Load(Path.Combine("Data", "Wniosek.xml"));

        /// <summary>
        /// XElement.ToString writes no XML declaration; the text is encoded as UTF-8 for
        /// GenerateModel.
        /// </summary>
        private static byte[] Bytes(XElement request) => Encoding.UTF8.GetBytes(request.ToString());

        [Fact]
        public void BuildsRequestPdfFromRequestXml()
        {
            DocumentModel model = new PdfModelGeneratorService().GenerateModel(Bytes(Request()), false);

            Assert.Equal("AN_F.W.MELBEREL", model.Symbol);
            Assert.Equal("OR.0050.12.2024", model.RequestNumber);
            Assert.Equal("Urząd Wojewódzki w Opolu", model.ReceiverAddress.Single().InstitutionName);
            Assert.Equal("ul. Namysłowska 44", model.SenderAddress.StreetWithBuilding);
            // The attachment count must be two, one for each act number in the array.
            Assert.Equal(new[] { "XII/85/2024", "XII/86/2024" }.Length, model.Attachments.Count);
            Assert.StartsWith("Uchwała Nr XII/85/2024 Rady Gminy Dobrzeń Wielki z dnia 28 lutego 2024", model.Attachments[0].Title);
            Assert.True(model.ShowIsNotSendedLabel);

            // The model built above is turned into PDF bytes; only their first four bytes are
            // checked.
            byte[] pdf = new PdfServiceController().GenerateRequestPdf(model);

            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
            // DocumentTitle is checked after the PDF is generated, so it must hold once
            // GenerateRequestPdf has run.
            Assert.Equal("Wniosek o ogłoszenie aktów w Dzienniku Urzędowym Województwa", model.DocumentTitle);
        }

        [Fact]
        public void RequestWithoutTextGetsLegalBasisOfReceiverAndSender()
        {
            XElement request = Request();
            // The three edits: remove the first Informacja element, set AdditionalReceiver on the
            // first attachment, and set the ID of the first TypInstytucji in document order; with
            // true passed, the model's RequestText must then be exactly the county-act text below.
            request.Descendants().First(e => e.Name.LocalName == "Informacja").Remove();
            request.Descendants().First(e => e.Name.LocalName == "Zalacznik").SetAttributeValue("AdditionalReceiver", "Omws");
            request.Descendants().First(e => e.Name.LocalName == "TypInstytucji").SetAttributeValue("ID", (int)TerritorialDistrictType.gmina_wiejska);
            DocumentModel model = new PdfModelGeneratorService().GenerateModel(Bytes(request), true);

            new PdfServiceController().GenerateRequestPdf(model);

            Assert.Equal("W związku z art. 78 ustawy z dnia 5 czerwca 1998 r. o samorządzie powiatowym (Dz. U. z 2020 r. poz. 920 z późn. zm.) , "
                         + "niniejszym przekazuję celem ogłoszenia w Wojewódzkim Dzienniku Urzędowym niżej wymienione akty normatywne / inne akty prawne.", model.RequestText);
        }

        /// <summary>A supervision request of 5 March 2024 as the mailbox wizard creates it, from a sender of the type given.</summary>
        private static LegalSupervisionRequest SupervisionRequest(TerritorialDistrictType senderType)
        {
            // The receiver gets no InstitutionTypeId; both institutions get an empty district type
            // object.
            var sender = new InstitutionModel { Name = "Gmina Dobrzeń Wielki", InstitutionTypeId = (int)senderType, DistrictType = new MailboxDistrictType() };
            var receiver = new InstitutionModel { Name = "Urząd Wojewódzki w Opolu", DistrictType = new MailboxDistrictType() };
            var request = new LegalSupervisionRequest();
            // The date is fixed at 5 March 2024, and the request has no attachments.
            request.Create(new ProposalRequestModel(new MailboxEmployeeModel { FirstName = "Anna", LastName = "Nowak" }, sender, receiver) { Date = new DateTime(2024, 3, 5) }, new XAttachment[0]);
            return request;
        }

        [Fact]
        public void SupervisionRequestOfAMunicipalityCitesTheMunicipalAct()
        {
            LegalSupervisionRequest request = SupervisionRequest(TerritorialDistrictType.GminaWMPOWInternal);

            // Information.Data must hold exactly one text, citing the municipal act.
            Assert.StartsWith("W związku z art. 90 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym", request.Content.Information.Data.Single());
        }

        [Fact]
        public void RequestDateIsReadAlikeUnderAnotherCalendar()
        {
            LegalSupervisionRequest request = SupervisionRequest(TerritorialDistrictType.GminaWMPOWInternal);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The default calendar of th-TH is the Thai Buddhist one, where 2024 is shown as 2567;
            // the model must still hold 5 March 2024 of the Gregorian calendar.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                DocumentModel model = new PdfDataModelService().GetModel(request);

                Assert.Equal(new DateTime(2024, 3, 5), model.RequestCreateDate);
            }
            finally
            {
                // Restored in finally, so a failing assertion cannot leave the Thai culture on
                // this thread for later tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ReceiverWithoutInstitutionTypeIsReadToo()
        {
            XElement request = Request();
            // Only the TypInstytucji inside the first Adresaci element is removed; the sender's
            // type stays.
            request.Descendants().First(e => e.Name.LocalName == "Adresaci").Descendants().First(e => e.Name.LocalName == "TypInstytucji").Remove();

            DocumentModel model = new PdfModelGeneratorService().GenerateModel(Bytes(request), false);

            Assert.Equal("Urząd Wojewódzki w Opolu", model.ReceiverAddress.Single().InstitutionName);
        }

        [Fact]
        public void RequestContentKeepsItsKindWhenReadBack()
        {
            // GetXml returns a sequence, and Single requires it to hold exactly one element.
            var written = new XDocumentContent { Kind = XDocumentContentKind.wniosek, Format = "text/xml" }.GetXml().Single();

            // SetXml's result is cast back to XDocumentContent to read Kind.
            var read = (XDocumentContent)new XDocumentContent().SetXml(written);

            Assert.Equal(XDocumentContentKind.wniosek, read.Kind);
        }

        [Fact]
        public void RequestOfUnknownSymbolHasNoGenerator()
        {
            XElement request = Request();
            // The symbol is found by its typIdentyfikatora attribute; building the model with
            // "XYZ" still succeeds, and only PDF generation fails.
            request.Descendants().First(e => (string)e.Attribute("typIdentyfikatora") == "Symbol").Value = "XYZ";
            DocumentModel model = new PdfModelGeneratorService().GenerateModel(Bytes(request), false);

            // Assert.Throws requires the exact type Exception, not a type derived from it.
            var error = Assert.Throws<Exception>(() => new PdfServiceController().GenerateRequestPdf(model));
            Assert.Equal("Generator not found for request XYZ!", error.Message);
        }

        [Fact]
        public void ChangedAttachmentOfASignedRequestWithAnUnnamedDigestFailsVerification()
        {
            // A new folder under temp/RequestTests for each run, so files from earlier runs are
            // never reused.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "RequestTests", Path.GetRandomFileName())).FullName;
            XElement request = Request();
            XElement symbol = request.Descendants().First(e => (string)e.Attribute("typIdentyfikatora") == "Symbol");
            // The symbol's text is moved into a Wartosc child in the same namespace.
            symbol.ReplaceNodes(new XElement(symbol.Name.Namespace + "Wartosc", symbol.Value));
            var files = new List<string> { Path.Combine(dir, "Wniosek.xml") };
            foreach (XElement attachment in request.Descendants().Where(e => e.Name.LocalName == "Zalacznik"))
            {
                // An earlier request: the SHA-1 digest of the file, with no algorithm named.
                string file = Path.Combine(dir, (string)attachment.Attribute("nazwaPliku"));
                // Each attachment file is named by nazwaPliku and holds the text of its
                // DaneZalacznika element.
                File.WriteAllText(file, (string)attachment.Element(attachment.Name.Namespace + "DaneZalacznika"));
                using (var sha1 = SHA1.Create())
                    attachment.SetAttributeValue("Sh1Code", Convert.ToBase64String(sha1.ComputeHash(File.ReadAllBytes(file))));
                // Setting the attribute to null removes it, so the request names no digest
                // algorithm.
                attachment.SetAttributeValue(XAttachment.HASH_ALGORITM_NAME, null);
                files.Add(file);
            }
            // PreserveWhitespace keeps the document's whitespace on loading and saving, so the
            // saved text is the text the digest was computed over.
            var xml = new XmlDocument { PreserveWhitespace = true };
            xml.LoadXml(request.ToString());
            var certificate = SelfSignedCertificate.Create("Wójt Gminy Dobrzeń Wielki");
            var signed = new SignedXml(xml) { SigningKey = certificate.PrivateKey };
            // An empty URI signs the whole document; the enveloped transform leaves the Signature
            // element out of the digest, so appending it afterwards does not change the digest.
            var reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            // The certificate travels in KeyInfo, so the verifier finds the key in the document
            // itself.
            signed.KeyInfo.AddClause(new KeyInfoX509Data(certificate));
            signed.ComputeSignature();
            xml.DocumentElement.AppendChild(xml.ImportNode(signed.GetXml(), true));
            xml.Save(files[0]);
            // files[1] is the first attachment: after signing it gets extra text, so its SHA-1 no
            // longer matches Sh1Code while the signed request stays untouched.
            File.AppendAllText(files[1], " (zmieniona)");

            string action = Path.Combine(dir, "sprawa.xml"), package = Path.Combine(dir, "paczka.zip");
            new XElement("sprawa", new XAttribute("znak", "OR.0050.12.2024")).Save(action);
            using (var archive = new ArchivePackages.ArchivePackage(package))
            {
                // The request file comes first in the list, followed by the attachment files.
                archive.AddDocument(new ArchivePackageDocument("Wniosek", new List<string> { action }, action, files));
                archive.CreatePackage();
            }
            using (var read = ArchivePackages.ArchivePackage.ExtractPackage(package))
            {
                SignaturesVerifyInfo result = read.VerifyRequest();

                // Each reference is reported in ResultText: the changed file fails, the untouched
                // one passes, and the overall result is not vrOk.
                Assert.Contains("Referencja do pliku uchwala_12.zipx zweryfikowana negatywnie", result.ResultText);
                Assert.Contains("Referencja do pliku uchwala_13.zipx zweryfikowana poprawnie", result.ResultText);
                Assert.NotEqual(VerifyResult.vrOk, result.Result);
            }
        }

        [Fact]
        public void AttachmentThatCannotBeReadFailsVerificationOfASignedRequest()
        {
            // Built the same way as the previous test, but no attachment is changed after signing.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "RequestTests", Path.GetRandomFileName())).FullName;
            XElement request = Request();
            XElement symbol = request.Descendants().First(e => (string)e.Attribute("typIdentyfikatora") == "Symbol");
            symbol.ReplaceNodes(new XElement(symbol.Name.Namespace + "Wartosc", symbol.Value));
            var files = new List<string> { Path.Combine(dir, "Wniosek.xml") };
            foreach (XElement attachment in request.Descendants().Where(e => e.Name.LocalName == "Zalacznik"))
            {
                string file = Path.Combine(dir, (string)attachment.Attribute("nazwaPliku"));
                File.WriteAllText(file, (string)attachment.Element(attachment.Name.Namespace + "DaneZalacznika"));
                using (var sha1 = SHA1.Create())
                    attachment.SetAttributeValue("Sh1Code", Convert.ToBase64String(sha1.ComputeHash(File.ReadAllBytes(file))));
                attachment.SetAttributeValue(XAttachment.HASH_ALGORITM_NAME, null);
                files.Add(file);
            }
            var xml = new XmlDocument { PreserveWhitespace = true };
            xml.LoadXml(request.ToString());
            var certificate = SelfSignedCertificate.Create("Wójt Gminy Dobrzeń Wielki");
            var signed = new SignedXml(xml) { SigningKey = certificate.PrivateKey };
            var reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            signed.KeyInfo.AddClause(new KeyInfoX509Data(certificate));
            signed.ComputeSignature();
            xml.DocumentElement.AppendChild(xml.ImportNode(signed.GetXml(), true));
            xml.Save(files[0]);

            string action = Path.Combine(dir, "sprawa.xml"), package = Path.Combine(dir, "paczka.zip");
            new XElement("sprawa", new XAttribute("znak", "OR.0050.12.2024")).Save(action);
            using (var archive = new ArchivePackages.ArchivePackage(package))
            {
                archive.AddDocument(new ArchivePackageDocument("Wniosek", new List<string> { action }, action, files));
                archive.CreatePackage();
            }
            // The lock is taken on the extracted copy, found next to the path GetRequestPath
            // gives; FileShare.None refuses every other open until the block ends, after
            // VerifyRequest.
            using (var read = ArchivePackages.ArchivePackage.ExtractPackage(package))
            // The first attachment is held open by another program, so it cannot be read.
            using (File.Open(Path.Combine(new FileInfo(read.GetRequestPath()).DirectoryName, "uchwala_12.zipx"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                SignaturesVerifyInfo result = read.VerifyRequest();

                // The first signature itself must be reported invalid, not just noted in the text.
                Assert.Equal(VerifyResult.vrInvalid, result.Signatures[0].Result);
            }
        }

        [Fact]
        public void RequestOfUnknownSymbolInAPackageIsVerifiedWithoutItsAttachments()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "RequestTests", Path.GetRandomFileName())).FullName;
            XElement request = Request();
            XElement symbol = request.Descendants().First(e => (string)e.Attribute("typIdentyfikatora") == "Symbol");
            // The symbol becomes "XYZ", and the request is saved unsigned.
            symbol.ReplaceNodes(new XElement(symbol.Name.Namespace + "Wartosc", "XYZ"));
            string file = Path.Combine(dir, "Wniosek.xml"), action = Path.Combine(dir, "sprawa.xml"), package = Path.Combine(dir, "paczka.zip");
            request.Save(file);
            new XElement("sprawa", new XAttribute("znak", "OR.0050.12.2024")).Save(action);
            using (var archive = new ArchivePackages.ArchivePackage(package))
            {
                // Only the request file is packed; no attachment files exist.
                archive.AddDocument(new ArchivePackageDocument("Wniosek", new List<string> { action }, action, new List<string> { file }));
                archive.CreatePackage();
            }
            using (var read = ArchivePackages.ArchivePackage.ExtractPackage(package))
            {
                SignaturesVerifyInfo result = read.VerifyRequest();

                // Verification of this package must report in its text that the document is not
                // signed.
                Assert.Contains("Dokument nie jest podpisany", result.ResultText);
            }
        }
    }
}
