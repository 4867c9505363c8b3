/*
 * Turns the open Word document into a legal-act XML tree and stores it in an existing ZIPX
 * package. A tree is built from the document with a progress form. If one results, it is
 * serialized with the application version and appended as the XML entry, followed by every
 * recognized image under its own file name. The package's mark entry is then loaded, filled from
 * the document-mark element of that XML and the configured authors, and written back. The method
 * returns the generated XML, or null when no tree was built.
 */
using System;
using System.Xml.Linq;
using Legislator.Magic.Document.Model;
using Legislator.Magic.Document.Model.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers;
using Legislator.Magic.Document.Model.Tree;
using Legislator.Magic.WordAddin.Forms;
using Legislator.Common;
using Legislator.Enumerations;
using Legislator.Extensions;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;
using Solmeren.Zipx.Package.Properties.MarkElements;

namespace Legislator.Magic.WordAddin.Controllers.CreateXmlWithAppendedImages
{
    public class CreateXmlAndAppendImageService
    {
        public string ApplicationVersion { get; private set; }

        /// <summary>
        /// The version is passed to CreateXmlController when the XML is serialized.
        /// </summary>
        public CreateXmlAndAppendImageService(string applicationVersion)
        {
            this.ApplicationVersion = applicationVersion;
        }

        public XElement CreateXmlTreeAndAppendImages(WordmlController wordmlController, string zipxFilePath)
        {
            XElement xml = null;
            TreeItem root;
            using (CreateRootTreeItemController createRootTreeItemController = new CreateRootTreeItemController())
            {
                root = createRootTreeItemController.Execute(wordmlController.Document, wordmlController, new ProgressForm());
            }

            // A null tree skips every ZIPX write, so the package is left untouched and null is
            // returned.
            if (root.IsNotNull())
            {
                // Zapisanie struktury jako plik XML
                using (CreateXmlController createXmlController = new CreateXmlController(this.ApplicationVersion))
                {
                    xml = createXmlController.CreateXml(root);
                }

                using (ZipxFileOpenController zipxFileOpenController = new ZipxFileOpenController())
                {
                    IZipxFile zipx = zipxFileOpenController.Execute(zipxFilePath);

                    zipx.AppendFile(ZipxFiles.XML, xml);

                    // Dopinanie obrazków do pliku ZIPX
                    foreach (ImageInfo imageInfo in wordmlController.RecognizedImages)
                    {
                        zipx.AppendFile(imageInfo.FileName, imageInfo.FileData, "");
                    }

                    // Dopisanie informacji o autorach poprawek (usunięcia, zmiany)
                    Mark mar = new Mark();
                    mar.LoadXml(zipx.GetFile(ZipxFiles.MARK).ToXElement());
                    System.Collections.Generic.List<MarkLegislativeBody> authors = null;
                    using (LegislatorDataConfController legislatorDataConfController = new LegislatorDataConfController())
                    {
                        authors = legislatorDataConfController.GetAuthors();
                    }

                    // Reads the document-mark element from the XML generated above, so this must
                    // follow serialization; the authors come from the configuration read just
                    // before.
                    mar.LoadFromLegalActMarkXml(xml.Element(EdapConsts.N(CommonShared.Extensions.EnumExtensions.GetElementName(LegalActUnit.DocumentMark))), authors);
                    // The updated mark is written back under the same MARK name it was read from.
                    zipx.AppendFile(ZipxFiles.MARK, mar.GetXml().ToByteArray(), "");
                }
            }

            return xml;
        }
    }
}
