using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using RelationsElements = Solmeren.Zipx.Package.Properties.RelationsElements;

namespace Solmeren.Zipx.Common
{
    public partial class GetXmlInfoListBasedXmlFileController : IGetXmlInfoListBasedXmlFileController, IDisposable
    {
        public List<IXmlInfo> GetXmlInfoListBasedXmlFile(XElement xml) {
            return ExecuteWithParameters(xml);
        }

        public List<IXmlInfo> GetXmlInfoListBasedXmlFile(string xmlText) {
            // Empty input is rejected here, while the XElement overload with null simply returns
            // an empty list.
            if (xmlText.IsNullOrEmpty())
                throw new Exception("Nie przekazano zawartości pliku XML!");

            return ExecuteWithParameters(xmlText);
        }

        public List<IXmlInfo> GetXmlInfoListBasedXmlFile(IZipxFileController zipx) {
            XElement xml = zipx.GetXml();

            return ExecuteWithParameters(xml);
        }

        /// <summary>
        ///   Metoda ta tworzy główną listę informacji o częściach załączników i wysp pliku XML.
        /// </summary>
        /// <param name="xml"> Element XML. </param>
        /// <returns> Zwraca główną listę informacji o załącznikach i wyspach pliku XML. </returns>
        private List<IXmlInfo> ExecuteWithParameters(XElement xml) {
            List<IXmlInfo> xmlInfoList = new List<IXmlInfo>();
            // A null element gives an empty list.
            if (xml.IsNotNull())
                if (XmlHasAnyAttachmentOrIsland(xml))
                    xmlInfoList = ExecuteWithAttachmentsOrIslands(xml, xmlInfoList, null);
                else
                    xmlInfoList = ExecuteMainDocumentOnly(xml, xmlInfoList);

            return xmlInfoList;
        }

        /// <summary>
        ///   Metoda ta tworzy główną listę informacji o częściach załączników i wysp plikuXML.
        /// </summary>
        /// <param name="xmlText"> Tekst pliku XML. </param>
        /// <returns> Zwraca główną listę informacji o załącznikach i wyspach pliku XML.. </returns>
        private List<IXmlInfo> ExecuteWithParameters(string xmlText) {
            XElement xml = ParseXmlText(xmlText);
            return ExecuteWithParameters(xml);
        }

        /// <summary>
        ///   Metoda ta usuwa z listy informacji o częściach plików XML te części dokumentów,
        ///   które zawierają elementy <c>&lt;przypisy&gt;</c>, oraz puste części typu <c>Part</c>.
        /// </summary>
        /// <param name="xmlInfoList"> Lista informacji o cześciach dokumentów XML. </param>
        private List<IXmlInfo> RemovePartsWithFootnotesElementOnly(List<IXmlInfo> xmlInfoList) {
            // Parts that still hold a footnote block directly are dropped, and so are Part entries
            // with no child elements, for example one left empty between two islands.
            foreach (IXmlInfo i in xmlInfoList.Where(
                x => x.Xml.Children(N("przypisy")).Count() > 0).ToArray())
                xmlInfoList.Remove(i);

            foreach (IXmlInfo i in xmlInfoList.Where(
                x => x.RelationType == RelationsElements.InternalRelationType.Part
                  && x.Xml.IsNotNull()
                  && x.Xml.Elements().Count() == 0).ToArray())
                xmlInfoList.Remove(i);

            return xmlInfoList;
        }

        /// <summary>
        ///   Metoda ta przenosi podpisy cyfrowe z wysp do głównego dokumetu pliku XLM.
        /// </summary>
        /// <param name="xmlInfoList"> Lista informacji o cześciach dokumentów XML. </param>
        private List<IXmlInfo> MoveDigitalSignatures(List<IXmlInfo> xmlInfoList) {
            IXmlInfo main = xmlInfoList
                .Where(x => x.RelationType == RelationsElements.InternalRelationType.Main)
                .FirstOrDefault();
            if (main.IsNotNull() && main.Xml.IsNotNull())
                foreach (var item in xmlInfoList) {
                    if (item != main && item.Xml.IsNotNull()) {
                        // Signatures are direct children named Signature in any namespace. They
                        // are copied into the main document and then removed from their source, so
                        // each appears only once.
                        IEnumerable<XElement> sign = item.Xml.Elements()
                            .Where(x => x.Name.LocalName == "Signature");
                        if (sign.Count() > 0) {
                            main.Xml.Add(sign.ToArray());
                            sign.Remove();
                        }
                    }
                }

            return xmlInfoList;
        }

        /// <summary>
        ///   Metoda ta tworzy informację o wyspie magicznej, w którym zawarte jest uzasadnienie
        ///   nie mające własnego elementu <c>&lt;wyspa&gt;</c>
        /// </summary>
        /// <param name="xml">Element XML dokumentu.</param>
        /// <returns>Zwraca informację o wyspie magicznej (informacja typu <see cref="IXmlInfo" />)</returns>
        private IXmlInfo GetMagicIsland(XElement xml) {
            // A justification with no nazwa attribute that comes right after the attachments
            // element is treated as its own part.
            XElement element = xml.Elements(N("uzasadnienie"))
                .Where(x => x.Attribute("nazwa").IsNull()
                         && x.PreviousNode is XElement
                         && (x.PreviousNode as XElement).Name.LocalName == "zalaczniki")
                .FirstOrDefault();
            if (element.IsNotNull())
                return new XmlInfo() {
                    DrawBinaryAsLink = false,
                    DrawBinaryHeader = false,
                    DrawBinaryTitle = false,
                    Number = string.Empty,
                    RelationType = RelationsElements.InternalRelationType.Justification,
                    Xml = element,
                };

            return null;
        }

        private List<IXmlInfo> ExecuteWithoutInlineIslands(XElement xml, List<IXmlInfo> xmlInfoList, XmlInfo info) {
            // The info is added with the whole element as its content, unsplit.
            if (info.Xml != xml)
                info.Xml = xml;

            xmlInfoList.Add(info);

            return xmlInfoList;
        }

        private List<IXmlInfo> ExecuteWithInlineIsland(XElement xml, List<IXmlInfo> xmlInfoList, XmlInfo info) {
            List<XElement> elements = new List<XElement>();
            foreach (XElement element in xml.Elements()) {
                // Spreadsheet islands with a number stay inside the content and do not split it
                // into parts.
                if (element.Name.LocalName == "wyspa"
                 && element.Attribute("typ").Value() != IslandAttribute.GetValue(IslandTypeValues.SpreadsheetWithNumber)) {
                    if (info.RelationType == RelationsElements.InternalRelationType.Main
                     || info.RelationType == RelationsElements.InternalRelationType.Attachment) {
                        // The content collected before this island is flushed into a copy of the
                        // container that keeps its attributes, so main text and attachments keep
                        // their own element name and metadata.
                        info.Xml = new XElement(N(xml.Name.LocalName), xml.Attributes());
                        info.Xml.Add(elements);
                        MoveFootnotes(xml, info);
                        xmlInfoList.Add(info);
                    } else if (info.RelationType == RelationsElements.InternalRelationType.Part) {
                        // A Part that follows an earlier island has no container of its own, so
                        // its collected elements are wrapped in a new Part element.
                        info.Xml = new XElement(N("Part"));
                        info.Xml.Add(elements);
                        MoveFootnotes(xml, info);
                        xmlInfoList.Add(info);
                    }

                    // The first entry in the list becomes the parent of each inline island and the
                    // part after it; GetParentInfo turns a Main entry into a null parent, so
                    // islands in the main text get no dotted number prefix.
                    IXmlInfo parent = xmlInfoList.First();

                    // The buffer restarts here, so elements after the island go to the next Part
                    // and are not repeated in the part that was already flushed.
                    elements = new List<XElement>();

                    info = new XmlInfo() {
                        DrawBinaryAsLink = false,
                        DrawBinaryHeader = false,
                        DrawBinaryTitle = false,
                        Parent = GetParentInfo(parent),
                        RelationType = RelationsElements.InternalRelationType.InlineAttachment,
                        Number = element.Attribute("nr").Value(),
                        Xml = element,
                    };

                    // The page break hints of the island are passed to the Part that follows it,
                    // so that content after the island keeps the island's orientation and paper
                    // size. An empty attribute leaves the value null.
                    PageOrientationOptions? orientation = default(PageOrientationOptions?);
                    PaperKind? kind = default(PaperKind?);
                    if (element.HasElements) {
                        XElement podzialStr = element.Elements()
                            .Where(x => x.Name.LocalName == "podzial-strony")
                            .FirstOrDefault();
                        if (podzialStr.IsNotNull()) {
                            string orien = podzialStr.Attribute("orientacja").Value();
                            if (orien.IsNotNullOrEmpty())
                                orientation = orien.GetEnumByXmlEnum<PageOrientationOptions>();

                            string kindPaper = podzialStr.Attribute("rozmiar-papieru").Value();
                            if (kindPaper.IsNotNullOrEmpty())
                                kind = kindPaper.GetEnumByName<PaperKind>();
                        }
                    }

                    xmlInfoList.Add(info);

                    info = new XmlInfo() {
                        DrawBinaryAsLink = false,
                        DrawBinaryHeader = false,
                        DrawBinaryTitle = false,
                        Parent = GetParentInfo(parent),
                        RelationType = RelationsElements.InternalRelationType.Part,
                    };
                    if (orientation.IsNotNull())
                        info.Orientation = orientation;

                    if (kind.IsNotNull())
                        info.Kind = kind;
                } else
                    elements.Add(element);
            }

            // When the only leftover is the footnote text block, no extra part is created, because
            // its footnotes were already moved into the parts that cite them.
            if (elements.Count > 0)
                if (!(elements.Count == 1 && elements.First().Name.LocalName == "tresc-przypisow")) {
                    // A part whose Xml is already set, such as the first Main or Attachment when
                    // there are no islands, is added as it is.
                    if (info.Xml.IsNull()) {
                        info.Xml = new XElement(N("Part"));
                        info.Xml.Add(elements);
                        MoveFootnotes(xml, info);
                    }

                    xmlInfoList.Add(info);
                }

            return xmlInfoList;
        }

        /// <summary>
        ///   Metoda ta przenosi elementy &lt;przypis&gt; i &lt;tresc-przypisu&gt; do
        ///   elementu &lt;Part&gt; z informacji o załączniku i wyspie (<see cref="IXmlInfo" />).
        /// </summary>
        /// <param name="xml">Piewotny element XML dokumentu.</param>
        /// <param name="info">Informacja o załączniku i wyspie (<see cref="IXmlInfo" />)</param>
        private void MoveFootnotes(XElement xml, XmlInfo info) {
            // Footnote bodies are matched to citations by id against the body's ref, then by nr as
            // a fallback. A body is added once even when several citations point to it. Any
            // existing footnote block in the part is removed first, so the rebuilt block is the
            // only one.
            IEnumerable<XElement> targets = info.Xml.Descendants(N("przypis"));
            if (targets.Count() > 0) {
                // Footnote bodies are looked up in the whole source document, because the footnote
                // block can sit outside the content sent to this part.
                IEnumerable<XElement> sources = xml.Descendants(N("tresc-przypisu"));

                info.Xml.Elements(N("tresc-przypisow")).Remove();

                XElement footnotes = new XElement(N("tresc-przypisow"));
                foreach (XElement footnote in targets) {
                    string id = footnote.Attribute("id").Value();
                    XElement content = null;

                    if (id.IsNotNullOrEmpty())
                        content = sources.Where(x => x.Attribute("ref").Value() == id).FirstOrDefault();

                    if (content.IsNull())
                        content = sources.Where(x => x.Attribute("nr").Value() == footnote.Attribute("nr").Value()).FirstOrDefault();

                    if (content.IsNotNull()
                     && !footnotes.Elements().Any(x => XNode.DeepEquals(x, content))) {
                        footnotes.Add(content);
                    }
                }

                if (info.Xml.Element(N("tresc-przypisow")).IsNull() 
                 && footnotes.HasElements) {
                    info.Xml.Add(footnotes);
                }
            }
        }

        /// <summary>
        ///   Metoda zwraca odpowiednią informację na podstawie tego czy podana informacja jest nie null oraz czy jej typ nie jest <see cref="RelationsElements.InternalRelationType.Main"/>. Jeżeli to prawda to zwraca podaną informację, w innym wypadku zwraca null.
        /// </summary>
        /// <param name="parent">
        ///   Informacja o załączniku lub wyspie typu <see cref="IXmlInfo" />.
        /// </param>
        /// <returns>
        ///   Zwraca informację typu <see cref="IXmlInfo" />.
        /// </returns>
        private IXmlInfo GetParentInfo(IXmlInfo parent) {
            if (parent.IsNotNull()
             && parent.RelationType != RelationsElements.InternalRelationType.Main)
                return parent;

            return null;
        }

        private List<IXmlInfo> ExecuteWithJustification(XElement xml, List<IXmlInfo> xmlInfoList, XmlInfo info) {
            // Only a justification with a non-empty nazwa becomes a separate part. Its parent is
            // the first entry, or null when that entry is Main.
            var element
             = xml.Elements().Where(
                x =>
                    x.Name == N("uzasadnienie")
                 && x.Attribute("nazwa").Value().IsNotNullOrEmpty())
                .FirstOrDefault();
            if (element.IsNotNull()) {
                info = new XmlInfo() {
                    DrawBinaryAsLink = false,
                    DrawBinaryHeader = false,
                    DrawBinaryTitle = false,
                    Number = string.Empty,
                    Parent = (GetParentInfo(xmlInfoList.FirstOrDefault())),
                    RelationType = RelationsElements.InternalRelationType.Justification,
                    Xml = element,
                };

                xmlInfoList.Add(info);
            }

            return xmlInfoList;
        }

        private List<IXmlInfo> ExecuteWithOsr(XElement xml, List<IXmlInfo> xmlInfoList, XmlInfo info) {
            var element
             = xml.Elements().Where(x => x.Name == N("osr")).FirstOrDefault();
            if (element.IsNotNull()) {
                info = new XmlInfo() {
                    DrawBinaryAsLink = false,
                    DrawBinaryHeader = false,
                    DrawBinaryTitle = false,
                    Number = string.Empty,
                    Parent = (GetParentInfo(xmlInfoList.FirstOrDefault())),
                    RelationType = RelationsElements.InternalRelationType.Osr,
                    Xml = element,
                };

                xmlInfoList.Add(info);
            }

            return xmlInfoList;
        }

        private List<IXmlInfo> ExecuteMainDocumentOnly(XElement xml, List<IXmlInfo> xmlInfoList) {
            xmlInfoList.Add(new XmlInfo() {
                Xml = xml,
                DrawBinaryAsLink = false,
                DrawBinaryHeader = false,
                DrawBinaryTitle = false,
                Parent = null,
                RelationType = RelationsElements.InternalRelationType.Main,
            });

            return xmlInfoList;
        }

        private bool XmlHasAnyAttachmentOrIsland(XElement xml) {
            // Any attachment or island at any depth, or a named justification directly under the
            // root, means the document is split. Otherwise the whole XML becomes a single Main
            // entry.
            bool ret =
                xml.Descendants().Where(
                    x =>
                        x.Name.LocalName == "zalacznik"
                     || x.Name.LocalName == "zalacznik_bin"
                     || x.Name.LocalName == "zalacznik-bin"
                     || x.Name.LocalName == "Zalacznik"
                     || x.Name.LocalName == "zalacznik-opisowy"
                     || x.Name.LocalName == "wyspa")
                    .Count() > 0;

            if (!ret)
                ret =
                    xml.Elements().Where(
                        x =>
                            x.Name.LocalName == "uzasadnienie" && x.Attribute("nazwa").Value().IsNotNullOrEmpty())
                        .Count() > 0;

            return ret;
        }

        /// <summary>
        ///   Metoda ta zwraca element XML utworzony ze zmiennej typu <see cref="string" />.
        /// </summary>
        /// <param name="xmlText">Tekst pliku XML.</param>
        /// <returns>Zwraca <see cref="XElement" />.</returns>
        /// <exception cref="System.Xml.XmlException">Thrown when there is a syntax error in the XML input.</exception>
        private XElement ParseXmlText(string xmlText) {
            // Empty text gives null, which leads to an empty result.
            if (xmlText.IsNotNullOrEmpty())
                return xmlText.ParseEx();

            return null;
        }

        /// <summary>
        ///   Metoda ta zwraca nazwę elementu utworzoną na podstawie przekazanej nazwy lokalnej.
        /// </summary>
        /// <param name="localName">Nazwa lokalna elementu.</param>
        /// <returns>Zwraca <see cref="XName" />.</returns>
        private XName N(string localName) {
            return NamespaceHelper.N(localName);
        }

        public void Dispose() {}
    }
}
