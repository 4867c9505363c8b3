/*
 * Provides a collection of MeltazaRelation items, with no members beyond the constructor and the
 * two base overrides.
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    /// <summary>
    /// Replaced by SolmerenLegalBasis; the element names stay in the "external" namespace.
    /// </summary>
    [Obsolete("Uzyj SolmerenLegalBasis")]
    internal sealed class MeltazaRelations
        : ZipxXmlBaseCollection<MeltazaRelation>
    {

        #region Fields

        #endregion

        #region Constructors

        public MeltazaRelations()
        {
            
        }


        #endregion

        #region Properties

        #endregion

        #region inheritance
        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        #region Methods
        
        /// <summary>
        /// Every class in this namespace answers N the same way, passing the local name and
        /// "external" to Get, so old and new relation types resolve element names through one
        /// scheme.
        /// </summary>
        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }


        #endregion
        #endregion


    }
}
