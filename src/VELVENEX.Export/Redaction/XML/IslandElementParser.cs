/*
 * Returns the wyspa element found under an attachment only when it has a nazwa attribute, and null
 * otherwise.
 */
using Solmeren.Zipx.Common;
using System.Xml.Linq;

namespace VELVENEX.Export.Redaction.XML
{
    internal class IslandElementParser
    {
        public XElement GetIslandWithFileAttribute(XElement xml)
        {
            XElement island = xml.GetElement(false, "wyspa");
            if (island != null && island.HasAttribute("nazwa"))
            {
                return island;
            }

            return null;
        }
    }
}
