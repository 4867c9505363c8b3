/*
 * Records one finding: its ErrorType, a suggested solution text and the XElement concerned.
 * ParagraphNr and FirstNumberingElement are set after construction.
 */
using System;
using System.Xml.Linq;

namespace Solmeren.XmlParser.Parser
{
    public class XmlError
    {
        public ErrorType Type { get; set; }

        public string ErrorSolution { get; set; }

        public XElement Element { get; set; }

        public int ParagraphNr { get; set; }

        public bool FirstNumberingElement { get; set; }

        public XmlError(ErrorType errType, string solution, XElement element)
        {
            Type = errType;
            ErrorSolution = solution;
            Element = element;
        }

    }



}
