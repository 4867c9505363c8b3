/*
 * Holds one unit of an external legal act as plain properties: identifier, status and status
 * details, editorial title, the article, paragraph, subparagraph, point, letter, tiret and
 * double-tiret marks, and two flags. It adds no logic of its own. Element names come from N.
 */
using CommonShared.Enumerations;
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class BeltetoLegalActUnit : ZipxXmlBase
    {
        public string Identifier { get; set; }
        public LegalActUnitStatus Status { get; set; }
        public string StatusDetails { get; set; }
        public string EditorialTitle { get; set; }
        public string ArticleUnit { get; set; }
        public string ParagraphUnit { get; set; }
        public string SubParagraphUnit { get; set; }
        public string PointUnit { get; set; }
        public string LetterUnit { get; set; }
        public string TiretUnit { get; set; }
        public string DoubleTiretUnit { get; set; }
        public bool IsCommonPart { get; set; }
        public bool FromRange { get; set; }

        public BeltetoLegalActUnit()
            : base()
        {

        }

        /// <summary>
        /// Importing the previous XML layout does nothing for this type.
        /// </summary>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
            
        }

        protected override XName N(string localName)
        {
            // Passes "external", as every Solmeren type here does, while InternalRelation and
            // InternalRelations pass "internal".
            return Get(localName, "external");
        }
    }
}
