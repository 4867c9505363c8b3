using System;
using System.Linq;
using System.Xml.Linq;

using Attributes = Legislator.Attributes;
using Legislator.Extensions;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;

/// <summary>
/// Legislator.Zipx.Package.Properties.RelationsElements namespace
/// </summary>
namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    /// <summary>
    /// Class: ExternalLink
    /// </summary>
    [Attributes.IdPropertyVisibility(true)]
    public class ExternalLink : ZipxXmlBase
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public SuperiorityType Type { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public LegalActRelationType Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the full name.
        /// </summary>
        /// <value>
        /// The full name.
        /// </value>
        [Attributes.PropertyVisibility(false)]
        public string FullName
        {
            get
            {
                // Type picks which side of the relation is named; an undefined Type gives an empty
                // string.
                switch (this.Type)
                {
                    case SuperiorityType.Master:
                        return this.Name.GetMasterName();
                    case SuperiorityType.Slave:
                        return this.Name.GetSlaveName();
                    default:
                        return string.Empty;
                }
            }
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
                // The old format takes its role from the element name: anything other than
                // "master" becomes Slave.
                if (xml.Name.LocalName == "master")
                    this.Type = SuperiorityType.Master;
                else
                    this.Type = SuperiorityType.Slave;

                // Throws if the id or type attribute is missing.
                this.Id = xml.Attribute("id").Value;
                this.Name = (LegalActRelationType)typeof(LegalActRelationType).GetEnumByName(xml.Attribute("type").Value);

                XElement xentry = xml.Elements().Where(x => x.Name.LocalName == "description").FirstOrDefault();

                // Throws if there is no description child element.
                this.Description = xentry.Value;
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
