/*
 * Roots the legal-basis data of a document: a tree of acts, each holding nested units, beside
 * corrected text fragments and a default text, with element names from Get with "external".
 */
using Solmeren.Zipx.Extensions;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasis : ZipxXmlBase
    {
        #region Propertie

        //DTO - odpowiada za Powiązania akty-aktów wraz z powiazanymi ustępami 
        public SolmerenLegalBasisActs LegalBasisActsTree { get; set; }
        public SolmerenCorrectLegalBasisTextFragments CorrectLegalBasisFragments { get; set; }
        
        public string DefaultLegalBasisText { get; set; }

        #endregion

        #region inheritance
        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }
        #endregion
    }
}
