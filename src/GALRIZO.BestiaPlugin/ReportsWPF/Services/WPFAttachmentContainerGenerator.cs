/*
 * Builds the attachment container XML for a legal-act metric from a number, a title and an
 * orientation. Paper size defaults to PaperKind.A4 from System.Drawing.Printing, and indexNr
 * defaults to 0.
 */
using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using System.Drawing.Printing;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public interface WPFAttachmentContainerGenerator
    {
        XElement GetAttachmentXML(ILegalActMetric metric, string nr, string title, OrientationValues orientation,
              PaperKind paperKind = PaperKind.A4, int indexNr = 0);
    }
}
