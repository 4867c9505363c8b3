/*
 * Serializes the layout of one paragraph (its number, id, alignment, spacing and indents) into a
 * single akapit element, which WordFormattingSection places under its sekcja.
 */
using System;
using System.Xml.Linq;
using Legislator.Common;

namespace Legislator.Magic.Document.Model.Controllers
{
    public class WordFormattingItem : IDisposable
    {

        public int Number { get; set; }

        public string Id { get; set; }

        public string Alignment { get; set; }

        public float SpaceBefore { get; set; }

        public float SpaceAfter { get; set; }

        public float LeftIndent { get; set; }

        public float RightIndent { get; set; }

        public void Dispose()
        {
        }

        public XElement GetXml()
        {
            // Id and Alignment must be non-null, because XAttribute throws ArgumentNullException
            // for a null value; floats are written by XAttribute in culture-invariant form, so
            // 12.5 stays 12.5 in any locale.
            return new XElement(N("akapit"),
                new XAttribute("akapit_nr", Number),
                new XAttribute("id", Id),
                new XAttribute("wyrownanie", Alignment),
                new XAttribute("odstep-przed", SpaceBefore),
                new XAttribute("odstep-po", SpaceAfter),
                new XAttribute("wciecie-z-lewej", LeftIndent),
                new XAttribute("wciecie-z-prawej", RightIndent)
            );
        }

        private XName N(string localName)
        {
            return EdapConsts.N(localName);
        }
    }
}
