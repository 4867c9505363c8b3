/*
 * Checks a planning document and returns a ValidationModelResult rather than a plain bool.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public interface IValidatorWpfDocument
    {
        ValidationModelResult IsDocumentValid(PlaningDocumentModel documentModel);
    }
}
