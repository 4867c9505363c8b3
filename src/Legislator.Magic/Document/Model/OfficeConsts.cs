/*
 * Holds string constants for WordprocessingML and for the program's own XML parts: local element
 * and attribute names, namespace URIs, and template folder and file names. It also provides W(),
 * which qualifies a local name with the WordprocessingML main namespace. The local names carry no
 * namespace of their own. Callers combine them with W() or with one of the namespace constants, as
 * TreeItem does with W(ELEMENT_NR).
 */
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model
{
    public class OfficeConsts
    {
        public const int OPEN_XML_PART_RANGE_CHUNK_LENGTH = 2000;

        #region [ WordDocument ]

        public const string DOCUMENT = "document";
        public const string BODY = "body";
        public const string PARAGRAPH = "p";
        public const string RUN = "r";
        public const string BOOKMARK = "bookmarkStart";
        public const string TABLE = "tbl";

        /// <summary>
        /// TreeItem reads this, qualified with W(), as the attribute that gives an element its
        /// ParagraphNo. Every element it recognizes must carry that attribute.
        /// </summary>
        public const string ELEMENT_NR = "nr";

        public const string FOOTNOTES = "footnotes";

        public const string STYLES = "styles";
        public const string STYLE = "style";
        public const string LATENTSTYLES = "latentStyles";
        public const string STYLEID = "styleId";

        /// <summary>
        /// Root element name of an Open Packaging Conventions relationships part, which lives in
        /// the package relationships namespace (xmlns_rel), not in the w namespace.
        /// </summary>
        public const string RELATIONSHIPS = "Relationships";
        public const string NAME = "name";
        public const string VAL = "val";
        public const string TYPE = "type";
        /// <summary>
        /// Despite its name, this holds the package path of the main document's relationships part,
        /// not a namespace URI.
        /// </summary>
        public const string RELATIONSHIPS_NAMESPACE = "/word/_rels/document.xml.rels";
        public const string TARGET = "Target";
        public const string SDT = "sdt";
        public const string HYPERLINK = "hyperlink";

        public const string PARAGRAPH_PROPERTIES = "pPr";

        #endregion [ WordDocument ]

        #region [ Open XML Namespaces ]

        public const string xmlns_pkg = "http://schemas.microsoft.com/office/2006/xmlPackage"; // pkg
        public const string xmlns_wpc = "http://schemas.microsoft.com/office/word/2010/wordprocessingCanvas"; // wpc
        public const string xmlns_mc = "http://schemas.openxmlformats.org/markup-compatibility/2006"; // mc
        public const string xmlns_o = "urn:schemas-microsoft-com:office:office"; // o
        public const string xmlns_r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships"; // r
        public const string xmlns_rel = "http://schemas.openxmlformats.org/package/2006/relationships"; // rel
        public const string xmlns_m = "http://schemas.openxmlformats.org/officeDocument/2006/math"; // m
        public const string xmlns_v = "urn:schemas-microsoft-com:vml"; // v
        public const string xmlns_wp14 = "http://schemas.microsoft.com/office/word/2010/wordprocessingDrawing"; // wp14
        public const string xmlns_wp = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing"; // wp
        public const string xmlns_a = "http://schemas.openxmlformats.org/drawingml/2006/main"; // a
        public const string xmlns_w10 = "urn:schemas-microsoft-com:office:word"; // w10
        /// <summary>
        /// This is the namespace W() uses, so every name built through W() matches only elements in
        /// it.
        /// </summary>
        public const string xmlns_w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main"; // w
        public const string xmlns_w14 = "http://schemas.microsoft.com/office/word/2010/wordml"; // w14
        public const string xmlns_w15 = "http://schemas.microsoft.com/office/word/2012/wordml"; // w15
        public const string xmlns_wpg = "http://schemas.microsoft.com/office/word/2010/wordprocessingGroup"; // wpg
        public const string xmlns_wpi = "http://schemas.microsoft.com/office/word/2010/wordprocessingInk"; // wpi
        public const string xmlns_wne = "http://schemas.microsoft.com/office/word/2006/wordml"; // wne
        public const string xmlns_wps = "http://schemas.microsoft.com/office/word/2010/wordprocessingShape"; // wps
        /// <summary>
        /// These two namespaces are not Office ones. LegislatorInfo and AttachmentLegislatorInfo
        /// put their elements in them, and their LoadXml looks elements up by full name. Changing
        /// either URI therefore makes parts written earlier unreadable to LoadXml.
        /// </summary>
        public const string xmlns_legislator = "http://schemas.microsoft.com/vsto/legislator-magic-premium";
        public const string xmlns_legislator_attachments = "http://schemas.microsoft.com/vsto/legislator-magic-premium/attachments";

        #endregion [ Open XML Namespaces ]

        #region [ Legislator ]

        #region [ UserZone ]

        /// <summary>
        /// Folder names for the legal-act and consolidated-text templates. The two constants below
        /// are the matching macro-enabled Word template (.dotm) file names.
        /// </summary>
        public const string LEGALACT_TEMPLATE_FOLDER = "Szablon_aktu_prawnego_4_0";
        public const string CONSOLIDATION_TEMPLATE_FOLDER = "Szablon_tekstu_jednolitego_4_0";

        public const string LEGALACT_TEMPLATE = "Szablon aktu prawnego 4_0.dotm";
        public const string CONSOLIDATION_TEMPLATE = "Szablon tekstu jednolitego 4_0.dotm"; 

        #endregion [ UserZone ]

        #endregion [ Legislator ]

        #region [ Word ]
        public const string WORD_DOCUMENT_PROTECTION_PASSWORD = "<document-protection-password>";
        #endregion [ Word ]

        /// <summary>
        /// The private constructor stops outside code from creating instances, so only the
        /// constants and W() are usable.
        /// </summary>
        private OfficeConsts()
        {
        }

        /// <summary>
        /// Example: W("p") gives the XName for the local name "p" in the w namespace, which matches
        /// a w:p paragraph element.
        /// </summary>
        public static XName W(string localName)
        {
            return XName.Get(localName, xmlns_w);
        }
    }
}
