using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export
{
    public static class XElementInnerXmlExtensions
    {
        /// <summary>The element's content as XML text: its child nodes' markup, without the element's own tags.</summary>
        public static string InnerXmlText(this XElement element) => string.Concat(element.Nodes().Select(x => x.ToString(SaveOptions.DisableFormatting)));
    }
}
