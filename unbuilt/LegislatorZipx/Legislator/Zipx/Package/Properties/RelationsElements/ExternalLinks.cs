using System;
using System.Linq;
using System.Xml.Linq;

using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;

/// <summary>
/// Legislator.Zipx.Package.Properties.RelationsElements namespace.
/// </summary>
namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    /// <summary>
    /// Class: ExternalLinks
    /// </summary>
    public class ExternalLinks : ZipxXmlBaseCollection<ExternalLink>
    {
        /// <summary>
        /// Is consolidation
        /// </summary>
        public bool IsConsolidation
        {
            get
            {
                // True if any link is a master link of the Consolidation kind.
                return this.Where(x => x.Name == LegalActRelationType.Consolidation && x.Type == SuperiorityType.Master).Count() > 0;
            }
        }

        /// <summary>
        /// Is amendment
        /// </summary>
        public bool IsAmendment
        {
            get
            {
                return this.Where(x => x.Name == LegalActRelationType.Amendments && x.Type == SuperiorityType.Master).Count() > 0;
            }
        }

        /// <summary>
        /// Gets or sets the name of the parent zipx file.
        /// </summary>
        /// <value>
        /// The name of the parent zipx file.
        /// </value>
        public string ParentZipxFileName { get; set; }

        #region Constructors

        public ExternalLinks()
            : base()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Add new external link
        /// </summary>
        /// <param name="type">SuperiorityType</param>
        /// <param name="name">LegalActRelationType (name)</param>
        /// <param name="id">Id of link</param>
        /// <param name="description">Description of link</param>
        /// <returns>External links</returns>
        public ExternalLinks Add(SuperiorityType type, LegalActRelationType name, string id, string description)
        {
            // Added straight to the list with no duplicate Id check; this returns the collection
            // so calls can be chained.
            this.list.Add(new ExternalLink()
            {
                Id = id,
                Name = name,
                Description = description,
                Type = type
            });

            return this;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Imports the previous version XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                // Every child element becomes one link, whatever its name.
                foreach(var item in xml.Elements())
                {
                    ExternalLink link = new ExternalLink();
                    link.LoadXml(item);
                    this.list.Add(link);
                }
            }
            
        }

        /// <summary>
        /// Return xml element as localname parameter and "external" name space.
        /// </summary>
        /// <param name="localName">Name of the local.</param>
        /// <returns></returns>
        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }

        #endregion
    }
}
