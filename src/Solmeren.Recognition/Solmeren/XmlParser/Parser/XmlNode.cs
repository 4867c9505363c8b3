/*
 * Keeps an XElement, its XmlError list and a text in private auto-properties. The parameterless
 * constructor leaves all three null.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Solmeren.XmlParser.Parser
{
    public class XmlNode
    {
        #region Properties

        private XElement Element { get; set; }

        private List<XmlError> Errors { get; set; }

        private string Text { get; set; }

        #endregion Properties

        #region Constructors

        public XmlNode()
        {

        }

        #endregion Constructors
    }
}
