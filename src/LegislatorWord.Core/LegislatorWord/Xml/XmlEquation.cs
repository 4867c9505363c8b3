/*
 * Holds one equation as a MathML XElement with an integer id.
 */
using System.Xml.Serialization;

namespace LegislatorWord.Xml
{
    public class XmlEquation
    {
        public System.Xml.Linq.XElement MathML { get; set; }

        public int Id { get; set; }
    }

}
