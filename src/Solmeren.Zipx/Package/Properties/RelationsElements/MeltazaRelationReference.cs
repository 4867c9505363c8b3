/*
 * Holds a related act's publish-number parts and dates as plain settable properties, with XML
 * element names built by Get with "external"; it has no logic of its own.
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    [Obsolete]
    internal sealed class MeltazaRelationReference
        : ZipxXmlBase
    {
        public string PublishNumber { get; set; }
        /// <summary>
        /// Both DateTime properties stay at DateTime.MinValue until set.
        /// </summary>
        public DateTime ValidFrom { get; set; }
        public DateTime DocumentDate { get; set; }
        public string PublishNumberYear { get; set; }
        public string PublishNumberPosition { get; set; }
        public string PublishNumberNumber { get; set; }
        public MeltazaRelationReference()
        {

        }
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
