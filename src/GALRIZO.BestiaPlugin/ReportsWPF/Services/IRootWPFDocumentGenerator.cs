/*
 * Builds an XElement from a text and an ILegalActMetric.
 */
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public interface IRootWPFDocumentGenerator
    {
        XElement GetMetric(string text, ILegalActMetric metric);
    }
}
