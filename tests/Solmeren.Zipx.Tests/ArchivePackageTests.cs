/*
 * Creates an act package, writes NES metadata for it together with institution data, and exports
 * that metadata to a separate file. The package file, the metadata file and an action file then go
 * into a zip archive package, which is extracted again. The test checks that the extracted
 * document has the same package bytes, the same identifier and the same action attributes. The
 * metadata's identifier comes from the package mark, so it is read before the package is closed
 * and compared at every later stage.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Solmeren.ArchivePackage.Model;
using Solmeren.ArchivePackages;
using Solmeren.Nes;
using Xunit;

namespace Solmeren.Zipx.Tests
{
    /// <summary>An act's package with its NES metadata, put into an archive package and read back.</summary>
    public class ArchivePackageTests
    {
        [Fact]
        public void ArchivePackageHoldsTheActWithItsMetadata()
        {
            var zipxPath = ZipxPackageTests.CreateAct();
            var metadataPath = ZipxPackageTests.NewPath("uchwala.zipx.xml");
            string id;
            // forceExtractAll unpacks every entry, so the metadata can be generated from the full
            // package contents.
            using (var zipx = ZipxFileController.Open(zipxPath, forceExtractAll: true))
            {
                id = zipx.GetMark().Id;
                // The metadata is built from the open package, and the institution details fill
                // the creator part of the record.
                new MetadataFileController().CreateMetadataFile().CreateMedatada(zipx,
                    new InstitutionInfo { Name = "Urząd Gminy Testowo", TaxId = "1234563218", GusId = "123456785", AddressCity = "Testowo" });
                // All parts are saved into the package before the metadata entry is copied out, so
                // the exported file matches what the package holds.
                zipx.SaveAll();
                zipx.SaveAs(ZipxFiles.METADATA, metadataPath);
            }

            var metadata = XElement.Load(metadataPath);
            Assert.Equal("http://www.melberel.gov.pl/standardy/ndap", metadata.Name.NamespaceName);
            // The first "wartoscId" in the metadata must equal the mark's Id, which ties the
            // record to this package.
            Assert.Equal(id, metadata.Descendants().First(x => x.Name.LocalName == "wartoscId").Value);
            Assert.Contains(metadata.Descendants(), x => x.Name.LocalName == "nazwa" && x.Value == "Urząd Gminy Testowo");
            // The package's working folder is still found from the new metadata.
            using (var zipx = ZipxFileController.Open(zipxPath))
            {
                Assert.Equal("uchwala", zipx.GetXml().Name.LocalName);
            }

            var action = ZipxPackageTests.NewPath("sprawa.xml");
            new XElement("sprawa", new XAttribute("znak", "RG.0002.1.2024")).Save(action);
            var packagePath = ZipxPackageTests.NewPath("paczka.zip");
            // Disposing the archive package at the end of the using block comes after
            // CreatePackage has written the zip.
            using (var package = new ArchivePackages.ArchivePackage(packagePath))
            {
                package.AddDocument(new ArchivePackageDocument("uchwala", new[] { metadataPath }.ToList(), action, new[] { zipxPath }.ToList()));
                package.CreatePackage();
            }

            // ExtractPackage unpacks the zip and exposes each document through its folder name.
            using (var read = ArchivePackages.ArchivePackage.ExtractPackage(packagePath))
            {
                // A single-file document is packed into the "Wniosek" (application) folders, so it
                // is read back as the document of that name, with its file and metadata.
                var document = read.GetDocument("Wniosek");
                Assert.NotNull(document);
                Assert.Equal("uchwala.zipx", document.Files.Single().Name);
                // Comparing the bytes shows the package was stored unchanged, not rebuilt.
                Assert.Equal(File.ReadAllBytes(zipxPath), File.ReadAllBytes(document.Files.Single().FullName));
                Assert.Equal(id, XElement.Load(document.Metadata.Single().FullName).Descendants().First(x => x.Name.LocalName == "wartoscId").Value);
                Assert.Equal("RG.0002.1.2024", XElement.Load(document.Action.FullName).Attribute("znak").Value);
            }
        }

        [Fact]
        public void LanguageOfTheMetadataKeepsItsCode()
        {
            XNamespace ndap = "http://www.melberel.gov.pl/standardy/ndap";
            // The language element wraps an existing "jezyk" element. GetXml must write out the
            // "kod" attribute it was given.
            var language = new ArchivePackages.Metadata.LanguageElement(new XElement(ndap + "jezyk", new XAttribute("kod", "pol"), "polski"));

            Assert.Equal("pol", (string)language.GetXml().Attribute("kod"));
        }
    }
}
