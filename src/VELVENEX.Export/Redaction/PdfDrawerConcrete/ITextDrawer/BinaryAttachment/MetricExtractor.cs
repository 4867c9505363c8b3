/*
 * Returns the act element's first direct child whose local name is metryka, ignoring namespaces,
 * or null if none.
 */
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer.BinaryAttachment
{
    internal class MetricExtractor
    {
        public XElement GetMetricFormActXml(XElement xmlAct)
        {
            return xmlAct.Elements().FirstOrDefault(a => a.Name.LocalName == "metryka");
        }
    }
}
