/*
 * Holds the From, To and Retrospective dates and an integer Rule for a mark, with no custom import
 * step. N resolves element names under the mark namespace. The four string constants hold the
 * lowercase names of these properties.
 */
namespace Solmeren.Zipx.Package.Properties.MarkElements
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using Solmeren.Common.Attributes;

    public class MarkBinding : ZipxXmlBase
    {
        private const string FROM = "from";
        private const string TO = "to";
        private const string RETROSPECTIVE = "retrospective";
        private const string RULE = "rule";

        public DateTime From { get; set; }

        public DateTime To { get; set; }

        public DateTime Retrospective { get; set; }

        public int Rule { get; set; }

        /// <summary>
        /// A new binding starts with Rule 14.
        /// </summary>
        public MarkBinding() => this.Rule = 14;

        protected override XName N(String localName) => this.Get(localName, "mark");
    }
}
