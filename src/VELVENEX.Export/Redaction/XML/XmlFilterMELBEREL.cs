/*
 * Reshapes an act's XML for export. MoveBinaryAttachmentsFromRootElementToAttachmentsContainer
 * takes the root's zalacznik_bin children that lack nr and numbers them from file names or a
 * running counter. It moves them into a zalaczniki container, creating it if absent, and places
 * them by number only if every one got a number. MargeIslandHtml finds attachment parts holding an
 * island, names each island after its element number, and stores the converted xhtml in the
 * package under that name when the file is missing.
 */
using Solmeren.ProjectsCommon;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Export.Redaction.Abstract;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export.Redaction.XML
{
    internal class XmlFilterMELBEREL
    {

        public void MoveBinaryAttachmentsFromRootElementToAttachmentsContainer(XElement Xml)
        {
            XElement container = GetOrCreateAttachmentContainer(Xml);

            List<XElement> binaryAttachmentElements = new List<XElement>();
            int counter = 1;
            foreach (var item in Xml.Elements().Where(x => x.Name.LocalName == "zalacznik_bin"))
            {
                // Only attachments without nr are collected and moved; those that already have one
                // stay where they are.
                if (item.Attribute("nr").IsNull())
                {
                    int attachmentNr = 0;
                    var fileName = item.Attribute("nazwa").Value();
                    if (fileName.IsNotNullOrEmpty())
                    {
                        var fileNameWithoutExtension = fileName.FileGetShortName();
                        // Names with an underscore are parsed, and the others take the next
                        // counter value. The counter advances only here, so names "a" and "b" get
                        // 1 and 2 whatever parsed names lie between them.
                        if (fileNameWithoutExtension.Contains("_"))
                        {
                            attachmentNr = AttachmentNameParser.GetAttachmentFromFileName(fileNameWithoutExtension);
                        }
                        else
                        {
                            attachmentNr = counter;
                            counter++;
                        }

                    }

                    // A parse result of 0 leaves the attribute absent, which later sends the whole
                    // batch down the unsorted path.
                    if (attachmentNr != 0)
                    {
                        item.Add(new XAttribute("nr", attachmentNr));
                    }

                    binaryAttachmentElements.Add(item);
                }
            }

            // One unnumbered element is enough to skip sorting, and then the batch is appended to
            // the container in document order.
            if (HasAttachmentWithoutNrAttribute(binaryAttachmentElements))
            {
                foreach (var item in binaryAttachmentElements)
                {
                    item.Remove();
                    container.Add(item);
                }
            }
            else
            {
                SortAttachmentByNrAttribute(container, binaryAttachmentElements);
            }
        }

        private static void SortAttachmentByNrAttribute(XElement container, List<XElement> binaryAttachments)
        {
            // Ordering compares nr as text, so "1", "10", "2" stay in that order; the neighbour
            // insertion below restores numeric order.
            var sortedArray = binaryAttachments.OrderBy(x => x.Attribute("nr").Value()).ToArray();
            int count = sortedArray.Length;
            for (int i = 0; i < count; i++)
            {
                if (container.IsNotNull())
                {
                    XElement item = sortedArray[i];
                    item.Remove();

                    if (container.HasElements)
                    {
                        var itemNr = item.Attribute("nr").Value().ToInt();
                        if (itemNr == 1)
                        {
                            container.AddFirst(item);
                        }
                        else
                        {
                            // Tracing "1", "10", "2" into an empty container: 1 is appended, 10
                            // finds no nr 9 and is appended, and 2 goes after 1, giving 1, 2, 10.
                            // Elements already in the container count as neighbours too.
                            var neighbor = container.Elements().Where(x => x.Attribute("nr").Value().ToInt() == itemNr - 1).FirstOrDefault();
                            if (neighbor.IsNotNull())
                            {
                                neighbor.AddAfterSelf(item);
                            }
                            else
                            {
                                container.Add(item);
                            }
                        }
                    }
                    else
                    {
                        container.Add(item);
                    }
                }
            }

        }

        private static XElement GetOrCreateAttachmentContainer(XElement Xml)
        {
            XElement container = Xml.GetChildElement("zalaczniki");
            if (container.IsNull())
            {
                // The new container uses the root's namespace so that it matches the root's other
                // element names, and it gets a generated id.
                container = new XElement(XName.Get("zalaczniki", Xml.Name.NamespaceName), new XAttribute("id", CommonSharedStringExtensions.GenerateId()));
                Xml.Add(container);
            }
            return container;
        }


        /// <summary>
        /// Aktualy pochodzące z wersji polskiej nei mają aóej atrybutu i należy nadać im odpowiednią numerację
        /// </summary>
        private static bool HasAttachmentWithoutNrAttribute(List<XElement> binaryAttachments)
        {
            // True when any element still lacks nr after numbering.
            return binaryAttachments.Where(x => x.Attribute("nr") == null).Count() > 0;
        }

        public void MargeIslandHtml(IZipxFileController fOryginal, XElement actXml, string tempFolder)
        {
            bool isLapxOrLegalAct = false;
            XmlDocumentController xmlDocumentController = new XmlDocumentController(actXml, isLapxOrLegalAct);

            foreach (XmlDocumentPartInfo item in xmlDocumentController.CreateDocumentsParts())
            {
                if (item.XmlElementType == PartElementType.AttachmentIslandXhtml)
                {
                    if (!item.XML.HasAttribute("id"))
                    {
                        var elements = item.XML.Elements().Where(x => x.Name.LocalName == "wyspa");
                        XElement wyspa = elements.FirstOrDefault();
                        if (wyspa.IsNotNull())
                        {
                            // ElementNr 3 gives "AttachmentDescData_item3.dat". This name becomes
                            // the id of the island's first child element, and First throws
                            // InvalidOperationException when the island has no child elements.
                            string islandFileName = string.Format("AttachmentDescData_item{0}.dat", item.ElementNr);

                            wyspa.Elements().First().SetAttributeValue("id", islandFileName);
                            // The id is written even when the package already has that content
                            // file; only the conversion is skipped in that case.
                            if (!fOryginal.FileExists(ZipxFiles.GetContentFilePath(islandFileName)))
                            {

                                if (wyspa.Attribute("typ").Value() == "xhtml")
                                {
                                    string islandHtmlFileName = Path.Combine(tempFolder, string.Format("{0}.docx", CommonSharedStringExtensions.GenerateId()));
                                    string xhtml = string.Empty;
                                    foreach (var wyspaChildElement in elements)
                                    {
                                        // InnerXmlText of every wyspa element in the part is
                                        // concatenated, not only the first one's.
                                        xhtml += wyspaChildElement.InnerXmlText();
                                    }
                                    ControllerLegislator.ConvertHtml(xhtml, islandHtmlFileName);

                                    // The package entry is replaced only when ConvertHtml produced
                                    // a non-empty file, and that .docx output is stored under the
                                    // .dat name.
                                    if (islandHtmlFileName.FileExistsAndIsNotEmpty())
                                    {
                                        fOryginal.FileDelete(ZipxFiles.GetContentFilePath(islandFileName), true);
                                        fOryginal.Save(ZipxFiles.GetContentFilePath(islandFileName), islandHtmlFileName, true);
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
