/*
 * Exercises the .zipx act package through ZipxFileController. CreateAct is the shared starting
 * point, also used by the signing and archive tests: it saves a small resolution into a new
 * package and fills its mark. Each test reopens the package from disk to check what was actually
 * saved, including the mark, password protection, locking and namespace validation. Separate tests
 * cover zip folder removal, splitting an act into its main part and attachments, reading an
 * amendment citation back, and ordering attachments by number. NewPath gives every file its own
 * random folder, so tests never share paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using CommonShared.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Xunit;

namespace Solmeren.Zipx.Tests
{
    /// <summary>
    /// The .zipx package through ZipxFileController, the way the editors use it: create, save the
    /// act, change the mark, open again; password protection; the checks made on opening.
    /// </summary>
    public class ZipxPackageTests
    {
        internal static readonly XNamespace Edap = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";

        /// <summary>
        /// The random folder name keeps fixed names such as "uchwala.zipx" from clashing between
        /// tests and runs. The folder is created, but the file is not.
        /// </summary>
        internal static string NewPath(string name)
        {
            var dir = Path.Combine(Path.GetTempPath(), "ZipxTests", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// The namespace is a parameter so one test can build the same act outside the EDAP
        /// namespace.
        /// </summary>
        internal static XElement Act(XNamespace ns)
        {
            return new XElement(ns + "uchwala", new XAttribute("id", "A1"),
                new XElement(ns + "metryka", new XAttribute("id", "M1"), new XAttribute("numer", "XII/12/2024"),
                    new XElement(ns + "tytul", "w sprawie budżetu")),
                new XElement(ns + "paragraf", new XAttribute("id", "P1"), "Uchwała wchodzi w życie z dniem podjęcia."));
        }

        /// <summary>A new package holding the act, with its mark set to the act's number, date and title.</summary>
        internal static string CreateAct()
        {
            var path = NewPath("uchwala.zipx");
            using (var zipx = ZipxFileController.Create(path))
            {
                // The act goes in first, so the mark below belongs to a package that already holds
                // its XML.
                zipx.Save(ZipxFiles.XML, Act(Edap), true);
                var mark = zipx.GetMark();
                mark.FullTitle.Type = LegalActType.uchwala;
                mark.FullTitle.SetDefaultNumber("XII/12/2024");
                mark.FullTitle.Date = new DateTime(2024, 3, 5);
                mark.FullTitle.Title = "w sprawie budżetu";
                // Until SaveConfig runs, changes to the mark exist only in memory.
                zipx.SaveConfig(mark, true);
            }
            return path;
        }

        [Fact]
        public void ActAndMarkSurviveReopening()
        {
            var path = CreateAct();

            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true, validate: true))
            {
                Assert.Equal("uchwala", zipx.GetXml().Name.LocalName);
                Assert.Equal("P1", zipx.GetXml().Element(Edap + "paragraf").Attribute("id").Value);
                var mark = zipx.GetMark();
                Assert.Equal("XII/12/2024", mark.FullTitle.GetDefaultNumber());
                Assert.Equal(new DateTime(2024, 3, 5), mark.FullTitle.Date);
                Assert.Equal("w sprawie budżetu", mark.FullTitle.Title);
                // The predefined name joins the act type, the number without its slashes
                // ("XII/12/2024" becomes "XII122024") and the date.
                Assert.Equal("Uchwała.XII122024.2024-03-05.zipx", mark.GetPredefinedZipxFileName());

                mark.FullTitle.SetDefaultNumber("XIII/1/2024");
                // Saving the changed number inside this block is what the next open checks.
                zipx.SaveConfig(mark, true);
            }

            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                Assert.Equal("XIII/1/2024", zipx.GetMark().FullTitle.GetDefaultNumber());
            }
        }

        [Fact]
        public void ProtectedPackageOpensOnlyWithItsPassword()
        {
            var path = CreateAct();
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                // Protection is set on the original path, and disposing the controller releases
                // the file before it is copied.
                zipx.ProtectFile("tajne");
            }
            // The passwords given in this process are remembered by path, so the protected file
            // is tried under a path of its own, as a file received from someone else.
            var received = NewPath("otrzymana.zipx");
            File.Copy(path, received);

            // With no password handler, a protected package cannot be opened, and Open returns
            // null instead of throwing.
            Assert.Null(ZipxFileController.Open(received, forceExtractAll: true));
            // A handler that gives a wrong password also makes Open return null.
            Assert.Null(ZipxFileController.Open(received, (s, e) => e.Password = "zle", forceExtractAll: true));
            // Only with throwExceptionOnBadPassword does a missing password become an exception
            // from the zip library.
            Assert.Throws<Ionic.Zip.BadPasswordException>(() => ZipxFileController.Open(received, throwExceptionOnBadPassword: true, forceExtractAll: true));
            using (var zipx = ZipxFileController.Open(received, (s, e) => e.Password = "tajne", forceExtractAll: true))
            {
                Assert.Equal("XII/12/2024", zipx.GetMark().FullTitle.GetDefaultNumber());
                Assert.Equal("uchwala", zipx.GetXml().Name.LocalName);
            }
        }

        [Fact]
        public void APackageProtectedAgainWithAnotherPasswordCanBeUnprotected()
        {
            var path = CreateAct();
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                zipx.ProtectFile("tajne");
                // Unprotecting right after protecting, and then again with a second password, must
                // leave no protection behind.
                zipx.UnprotectFile();
                zipx.ProtectFile("inne");
                zipx.UnprotectFile();
                // IsProtected returns a nullable result, and null means the package is not
                // protected.
                Assert.Null(zipx.IsProtected());
            }
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                Assert.Equal("uchwala", zipx.GetXml().Name.LocalName);
            }
        }

        [Fact]
        public void OpeningWithValidationRefusesAnActOutsideTheEdapNamespace()
        {
            var path = NewPath("obcy.zipx");
            using (var zipx = ZipxFileController.Create(path))
            {
                zipx.Save(ZipxFiles.XML, Act("http://example.org/other"), true);
            }

            // Validation on open rejects an act outside the EDAP namespace with an XmlException.
            // Without validate the same package opens.
            Assert.Throws<XmlException>(() => ZipxFileController.Open(path, forceExtractAll: true, validate: true));
        }

        [Fact]
        public void LockingTheDocumentFreezesIt()
        {
            var path = CreateAct();
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                Assert.False(zipx.IsBlocked);
                // Locking is saved into the package, so it still applies when the package is
                // reopened.
                zipx.LockDocument();
            }
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                // After reopening, the package reports both frozen and blocked.
                Assert.True(zipx.IsFrozen);
                Assert.True(zipx.IsBlocked);
            }
        }

        [Fact]
        public void RemovingAFolderKeepsAFolderWhoseNameEndsTheSame()
        {
            var path = NewPath("pliki.zip");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                zip.AddEntry("zalaczniki/a.txt", "a");
                zip.AddEntry("stare_zalaczniki/b.txt", "b");
                zip.Save(path);
            }

            // Only entries under a folder named exactly "zalaczniki" are removed. A folder whose
            // name merely ends with that text, such as "stare_zalaczniki", is kept.
            Ionic.Zip.ArchiveHelper.RemoveDirectory(path, "zalaczniki");

            using (var zip = Ionic.Zip.ZipFile.Read(path))
            {
                // Directory entries are skipped, so only the one remaining file is compared.
                Assert.Equal(new[] { "stare_zalaczniki/b.txt" }, zip.Where(e => !e.IsDirectory).Select(e => e.FileName).ToArray());
            }
        }

        [Fact]
        public void SplittingASignedActWithAnAttachmentKeepsItsSignature()
        {
            XNamespace ds = "http://www.w3.org/2000/09/xmldsig#";
            var act = Act(Edap);
            act.Add(new XElement(Edap + "zalaczniki", new XElement(Edap + "zalacznik", new XAttribute("nr", "1"),
                    new XElement(Edap + "paragraf", "Treść załącznika."))),
                new XElement(ds + "Signature", new XAttribute("Id", "S1")));

            using (var controller = new GetXmlInfoListBasedXmlFileController())
            {
                // Splitting gives one item per part. The main part must exist exactly once, or
                // Single throws.
                var main = controller.GetXmlInfoListBasedXmlFile(act).Single(x => x.RelationType == InternalRelationType.Main);
                // The signature stays with the main part and is neither dropped nor copied twice.
                Assert.Single(main.Xml.Elements(ds + "Signature"));
            }
        }

        [Fact]
        public void AnAmendmentsCitationIsReadBackFromTheSavedItem()
        {
            var item = new Solmeren.Zipx.Package.Properties.AmendmentElements.AmendmentsItem { CitationElement = new XElement(Edap + "cytowanie", "„Art. 1. Treść.”") };

            var read = new Solmeren.Zipx.Package.Properties.AmendmentElements.AmendmentsItem();
            // Loading the XML that another item wrote must give back the same citation element.
            read.LoadXml(item.GetXml());

            // The null-conditional makes a missing citation fail as a mismatch instead of a
            // NullReferenceException.
            Assert.Equal("„Art. 1. Treść.”", read.CitationElement?.Value);
        }

        [Fact]
        public void AttachmentsAreOrderedByTheirNumbers()
        {
            // The numbers are given out of order on purpose, with "10" before "2" and a letter
            // suffix in "3a".
            var list = new[] { "10", "2", "3a", "3" }.Select(n => (IXmlInfo)new XmlInfo { Number = n }).ToList();

            using (var sorter = new AttachmentOrderSorter())
            {
                // Numbers are compared by value, so "2" comes before "10". A number with a suffix
                // comes after the same number without one, so "3" comes before "3a".
                Assert.Equal(new[] { "2", "3", "3a", "10" }, sorter.SetAttachmentsOrder(list).Select(x => x.Number).ToArray());
            }
        }
    }
}
