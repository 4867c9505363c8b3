/*
 * Checks an imported budget XML document before it is processed. One check requires the root
 * element to be named DokumentPlanistyczny. The other requires a header category that the add-in
 * handles. Each check returns a ValidationModelResult that starts valid and, on failure, is
 * switched to invalid with a Polish message; neither check throws for a failed document.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service
{
    /// <summary>
    /// Walidacja uchwały budzetowej 
    /// </summary>
    public class BudgedImporterValidator : IBudgedImporterValidator
    {
        /// <summary>
        /// Sprawdza czy wybrany plik jest uchwałą budżetową
        /// </summary>
        public ValidationModelResult ValidateThatXmlIsPlanningDocumentType(XElement xml)
        {
            ValidationModelResult validationResult = new ValidationModelResult { IsValid = true };

            // The string is implicitly converted to an XName with no namespace, and XName equality
            // compares namespaces too, so a root element in any namespace fails this check.
            if (xml.Name != "DokumentPlanistyczny")
            {
                validationResult.Message = "Dokument XML nie jest uchwałą budżetową, brakuje elementu DokumentPlanistyczny";
                validationResult.IsValid = false;
            }

            return validationResult;
        }


        public ValidationModelResult ValidateCategory(GALRIZO.BestiaPlugin.Model.BudgedHeaderCategory category)
        {

            ValidationModelResult validationResult = new ValidationModelResult();

            validationResult.IsValid = true;

            // Only the two amending categories are rejected; every other category value passes as
            // valid.
            if (category == GALRIZO.BestiaPlugin.Model.BudgedHeaderCategory.UchwalaZmieniajaca || category == GALRIZO.BestiaPlugin.Model.BudgedHeaderCategory.ZarzadzenieZmieniajaceBudzet)
            {
                // GetDescription supplies the readable category name that appears in the message
                // shown to the user.
                validationResult.Message = $"Uchwała budżetowa, o kategorii {category.GetDescription()} nie jest obsługiwana przez ten dodatek";
                validationResult.IsValid = false;
            }

            return validationResult;
        }

    }
}
