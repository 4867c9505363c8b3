/*
 * Groups related references as a collection and turns the whole group into a footnote publish
 * number on demand; element names come from Get with "external".
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    [Obsolete]
    internal sealed class MeltazaRelationReferences
        : ZipxXmlBaseCollection<MeltazaRelationReference>
    {
        #region Fields

        #endregion

        #region Constructors

        public MeltazaRelationReferences()
        {
            
        }
        #endregion

        #region Properties

        #endregion

        /// <summary>
        /// Each call builds a fresh FootnotePublishNumber and passes this whole collection to its
        /// LoadData, which does the reading.
        /// </summary>
        public FootnotePublishNumber GetFootnotePublishNumber()
        {
            FootnotePublishNumber footnotePublishNumber = new FootnotePublishNumber();
            footnotePublishNumber.LoadData(this);
            return footnotePublishNumber;
        }
        #region inheritance
        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        #region Methods
        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }
        #endregion
        #endregion
    }
}
