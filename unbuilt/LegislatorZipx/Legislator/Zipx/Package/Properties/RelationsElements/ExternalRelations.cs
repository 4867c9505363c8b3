using System.Xml.Linq;
using System.Xml.Schema;
using Attributes = Legislator.Attributes;

/// <summary>
/// Wzajemnie powiązania namespace
/// </summary>
namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    /// <summary>
    /// Class: ExternalRelations
    /// </summary>
    public class ExternalRelations : ZipxXmlBase
    {
        #region Public Constants

        /// <summary>
        /// The short schema name: the "external" namespace and the name of the properties file
        /// share this value.
        /// </summary>
        public const string NAME = "external";

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the links.
        /// </summary>
        /// <value>
        /// The links.
        /// </value>
        public ExternalLinks Links { get; set; }

        public SolmerenLegalBasis SolmerenLegalBasis { get; set; }

        public SolmerenLegalBasisActs AdditionalLinks { get; set; }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets a value indicating whether this instance is main element.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is main element; otherwise, <c>false</c>.
        /// </value>
        [Attributes.PropertyVisibility(false)]
        protected override bool IsMainElement
        {
            get
            {
                // As the main element, this writes Id and ModifiedDate on its root.
                return true;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalRelations"/> class.
        /// </summary>
        public ExternalRelations()
            : base()
        {
            // All three parts exist from the start, so GetXml always writes them, even when they
            // are empty.
            this.Links = new ExternalLinks();
            this.SolmerenLegalBasis = new SolmerenLegalBasis();
            this.AdditionalLinks = new SolmerenLegalBasisActs();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalRelations"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public ExternalRelations(XElement xml)
            : this()
        {
            // Runs after the constructor has filled in the default parts.
            this.LoadXml(xml);
        }

        #endregion

        #region Abstracts Methods

        /// <summary>
        /// Gets the namespace file XSD name.
        /// </summary>
        /// <returns></returns>
        public string GetNamespaceName()
        {
            // Example: NAMESPACE_ROOT + "external.xsd".
            return this.GetNamespaceName(NAME);
        }

        /// <summary>
        /// Return xml element as localName and "external" xsd namespace
        /// </summary>
        /// <param name="localName">Name of the local.</param>
        /// <returns></returns>
        protected override XName N(string localName)
        {
            return Get(localName, NAME);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Imports the previous version XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
            
        }

        #endregion
    }
    
}
