/*
 * Validates budget imports: whether an XML element is a planning document, and whether a header
 * category is acceptable.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service
{
    public interface IBudgedImporterValidator
    {
        ValidationModelResult ValidateThatXmlIsPlanningDocumentType(XElement xml);

        ValidationModelResult ValidateCategory(BudgedHeaderCategory category);
    }
}
