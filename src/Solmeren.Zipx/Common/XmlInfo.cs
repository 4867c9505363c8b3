/*
 * Describes one piece of a legal act XML document, such as the main text, an attachment, an inline
 * island, a justification or an OSR part, and derives from its element and RelationType the
 * package file name, identifier, number and type flags. GetXmlInfoListBasedXmlFileController
 * creates these objects and links them through Parent, and GetFullNumber and GetFullNumberFileName
 * walk that chain. Number, IsJustification and IsOsr are computed on first read and then cached in
 * fields, so changing Xml afterwards does not update them unless their setters are used.
 */
using System;
using System.Drawing.Printing;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Responses;
using Solmeren.Zipx.Package.Properties;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using RelationsElements = Solmeren.Zipx.Package.Properties.RelationsElements;

namespace Solmeren.Zipx.Common
{
    public class XmlInfo : IXmlInfo
    {
        /// <summary>
        /// Each instance has its own extractor, used only for AttachmentBinary parts whose number
        /// cannot be read from an nr attribute.
        /// </summary>
        private FileNameNumberExtractor numberExtractor 
            = new FileNameNumberExtractor();

        /// <summary>
        /// Backing field for Number. Once it holds a non-empty value, the nr attribute is no longer
        /// read, so a value given to the setter takes precedence over the element.
        /// </summary>
        private string number;
        private string title;
        /// <summary>
        /// When non-empty, this replaces the generated descriptive-attachment name in both FileName
        /// and GetFullNumberFileName.
        /// </summary>
        public string FileNameIslandInAttachment { get; set; }
        public bool DrawBinaryAsLink { get; set; }
        public bool DrawBinaryHeader { get; set; }
        public bool DrawBinaryTitle { get; set; }

        /// <summary>
        /// Justification, Osr and Main map to fixed package names. Binary and inline attachments
        /// use the element's nazwa attribute. Descriptive attachments and every other type build
        /// their name from this part's own Number only, so a nested attachment does not get its
        /// parent's number here.
        /// </summary>
        public string FileName {
            get {
                if (this.RelationType == RelationsElements.InternalRelationType.Justification) {
                    return ZipxFiles.JUSTIFICATION.FileName;
                } else if (this.RelationType == RelationsElements.InternalRelationType.Osr) {
                    return ZipxFiles.OSR.FileName;
                } else if (this.RelationType == RelationsElements.InternalRelationType.Main) {
                    return ZipxFiles.MAIN_EDIT.FileName;
                } else if (this.RelationType == RelationsElements.InternalRelationType.AttachmentDescriptive) {
                    if (!string.IsNullOrEmpty(this.FileNameIslandInAttachment)) {
                        return FileNameIslandInAttachment;
                    }

                    return ZipxFiles.GetContentAttachmentDescFileName(Number);
                } else if (this.RelationType == RelationsElements.InternalRelationType.AttachmentBinary) {
                    return this.Xml.Attribute("nazwa").Value();
                } else if (this.RelationType == RelationsElements.InternalRelationType.InlineAttachment) {
                    return this.Xml.Attribute("nazwa").Value();
                }

                return ZipxFiles.GetContentAttachmentFileName(Number);
            }
        }

        /// <summary>
        ///   Metoda ta zwraca identyfikator załącznika ustalony na podstawie wartości atrybutu XML <c>id</c> lub też w przypadku braku wymienionego wcześniej atrybutu, na podstawie wartości atrybutu XML 
        /// <c>hash</c> elementu XML. 
        /// </summary>
        /// <returns>Zwraca <see cref="string" />. </returns>
        public string Id {
            get {
                if (Xml.IsNotNull()) {
                    string id = Xml.Attribute("id").Value();
                    // The hash attribute is read only when id is null or empty and the element has
                    // a hash attribute. Without an Xml element the result is an empty string.
                    if (string.IsNullOrEmpty(id)
                     && Xml.HasAttribute("hash")) {
                        id = Xml.Attribute("hash").Value();
                    }

                    return id;
                }

                return string.Empty;
            }
        }

        /// <summary>
        ///   Metoda ta zwraca numer załącznika ustalony na podstawie wartości atrybutu XML <c>nr</c> lub też w przypadku braku wyemonowanego atrybutu, na podstawie wartości atrybutu <c>nazwa</c> w przypadku załączników wersji 2014 i jego wcześniejszych, to znaczy załączników typu <c>BINARY</c>.
        /// </summary>
        /// <returns>
        ///   Zwraca <see cref="string" />.
        /// </returns>
        public string Number {
            get {
                // The nr attribute is read only while the cached number is empty, which includes
                // after the setter is given null or an empty string.
                if (string.IsNullOrEmpty(number)) {
                    if (this.Xml.IsNotNull())
                        this.number = this.Xml.Attribute("nr").Value();
                }

                if (string.IsNullOrEmpty(number)) {
                    // Only binary attachments fall back to the file name. That call reaches
                    // FileName's nazwa branch, which does not read Number, so the two getters do
                    // not recurse into each other.
                    if (this.RelationType == RelationsElements.InternalRelationType.AttachmentBinary) {
                        this.number = numberExtractor.ExtractNumberFromAttachmentFileName(this.FileName);
                        // The flag is set for any non-null result. ExtractNumberFormAttachment
                        // sets it only for a non-empty one.
                        if (number != null)
                            this.IsNumberExtractedFromAttachmentName = true;
                    }
                }

                return number;
            }
            set {
                this.number = value;
            }
        }

        private bool? m_IsJustification;
        public bool IsJustification {
            get {
                if (m_IsJustification.HasValue)
                    return m_IsJustification.Value;

                // A part counts as a justification when its element is uzasadnienie, or when it is
                // a zalacznik_bin whose uzasadnienie attribute equals the description of
                // BooleanValues.True. The result is cached on first read.
                m_IsJustification = Xml.Name.LocalName == "uzasadnienie"
                                 || (Xml.Name.LocalName == "zalacznik_bin"
                                  && Xml.Attribute("uzasadnienie").Value() == BooleanValues.True.GetDescription());

                return m_IsJustification.Value;
            }
            set {
                m_IsJustification = value;
            }
        }

        private bool? m_IsOsr;
        public bool IsOsr {
            get {
                if (m_IsOsr.HasValue)
                    return m_IsOsr.Value;

                // Uses the same rule and caching as IsJustification, with osr as the element name
                // and as the attribute checked on zalacznik_bin.
                m_IsOsr = Xml.Name.LocalName == "osr"
                       || (Xml.Name.LocalName == "zalacznik_bin"
                        && Xml.Attribute("osr").Value() == BooleanValues.True.GetDescription());

                return m_IsOsr.Value;
            }
            set {
                m_IsOsr = value;
            }
        }

        public string ExtractNumberFormAttachment() {
            string number;
            // When Xml is set, only its nr attribute is used and the stored number is ignored. The
            // value found is returned, but a nr read here is not stored.
            if (this.Xml.IsNotNull()) {
                number = this.Xml.Attribute("nr").Value();
            } else {
                number = this.number;
            }

            if (string.IsNullOrEmpty(number)) {
                if (this.RelationType == RelationsElements.InternalRelationType.AttachmentBinary) {
                    number = numberExtractor.ExtractNumberFromAttachmentFileName(this.FileName);

                    if (!string.IsNullOrEmpty(number)) {
                        this.number = number;
                        this.IsNumberExtractedFromAttachmentName = true;
                    }
                }
            }

            return number;
        }

        /// <summary>
        ///   Właściwość ta zwraca oraz ustawia informację zawierającą jej właściciela. W przypadku głównego dokumentu prawnego ta właściwość winna zwracać wartość <c>null</c>.
        /// </summary>
        /// <value>
        ///   Informacja o załączniku lub wyspie typu <see cref="IXmlInfo" />.
        /// </value>
        public IXmlInfo Parent { get; set; }
        public RelationsElements.InternalRelationType RelationType { get; set; }

        public string Title {
            get { return title; }
            set { title = value; }
        }

        public XElement Xml { get; set; }
        /// <summary>
        /// Only Number and ExtractNumberFormAttachment set this, and nothing in this class resets
        /// it to false.
        /// </summary>
        public bool IsNumberExtractedFromAttachmentName { get; private set; }
        /// <summary>
        /// For a Part created after an inline island, the controller fills Kind and Orientation
        /// from the island's podzial-strony element, using its rozmiar-papieru and orientacja
        /// attributes. They stay null when those attributes are absent.
        /// </summary>
        public PaperKind? Kind { get; set; }
        public PageOrientationOptions? Orientation { get; set; }

        public string SetTitle(XElement titleElem) {
            // Each call starts from an empty title, so any earlier title is replaced. A null
            // element yields an empty string.
            title = string.Empty;
            if (titleElem.IsNotNull()) {
                foreach (var x in titleElem.Nodes()) {
                    if (x is XText) {
                        title += (x as XText).Value;
                    } else if (x is XElement) {
                        XElement element = (x as XElement);
                        if (element.Name.LocalName == "nl") {
                            title += "\r\n";
                        } else if (element.Name.LocalName != "przypis"
                                && element.Name.LocalName != "przypis-nowelizacyjny") {
                            title += element.Value;
                        }
                    }
                }
            }

            return title;
        }

        /// <summary>
        ///   Metoda zwraca pełen numer załącznika oddzielony znakiem kropki. Przykładowo gdy chcemy uzyskać pełen numer dla załącznika drugiego w załączniku trzecim w załączniku piątym to zwrócony wynik będzie <c> 5.3.2 </c>.
        /// </summary>
        /// <returns>Zwraca <see cref="string" />.</returns>
        public string GetFullNumber() {
            // Recursion stops at a null Parent. The controller's GetParentInfo gives null for
            // parts whose parent is Main, so islands at the top level keep a plain number. For
            // example, Number "2" under a parent with Number "1" and no grandparent gives "1.2".
            if (Parent.IsNotNull()) {
                return Parent.GetFullNumber() + "." + Number;
            } else {
                return Number;
            }
        }

        public string GetFullNumberFileName() {
            // The branches mirror FileName, but descriptive attachments and the fallback case use
            // the dotted full number, such as "1.2" instead of "2". The full number is computed
            // first even for branches that do not use it.
            string fullNumber = GetFullNumber();
            if (this.RelationType == RelationsElements.InternalRelationType.Justification) {
                return ZipxFiles.JUSTIFICATION.FileName;
            } else if (this.RelationType == RelationsElements.InternalRelationType.Osr) {
                return ZipxFiles.OSR.FileName;
            } else if (this.RelationType == RelationsElements.InternalRelationType.Main) {
                return ZipxFiles.MAIN_EDIT.FileName;
            } else if (this.RelationType == RelationsElements.InternalRelationType.AttachmentDescriptive) {
                if (!string.IsNullOrEmpty(FileNameIslandInAttachment)) {
                    return FileNameIslandInAttachment;
                }

                return ZipxFiles.GetContentAttachmentDescFileName(fullNumber);
            } else if (this.RelationType == RelationsElements.InternalRelationType.AttachmentBinary) {
                return this.Xml.Attribute("nazwa").Value();
            } else if (this.RelationType == RelationsElements.InternalRelationType.InlineAttachment) {
                return this.Xml.Attribute("nazwa").Value();
            }

            return ZipxFiles.GetContentAttachmentFileName(fullNumber);
        }
    }
}
