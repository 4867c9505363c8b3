/*
 * Checks a planning document model in a fixed order: it was loaded, the 2020 column is present,
 * positions exist, and the template is recognized. It returns the first failure with a Polish
 * message and a result type, or a valid result when every check passes.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public class ValidatorWpfDocument : IValidatorWpfDocument
    {
        private readonly VersionValidatorXML xmlValidator;

        public ValidatorWpfDocument()
        {
            xmlValidator = new VersionValidatorXML();
        }

        public ValidationModelResult IsDocumentValid(PlaningDocumentModel documentModel)
        {
            var result = new ValidationModelResult();
            // A null model means the XML document could not be loaded.
            if (documentModel == null)
            {
                result.Message = "Nie udało się wczytać dokumentu XML.";
                result.IsValid = false;
                result.Type = ValidationModelResultType.InvalidXml;
                return result;
            }
            // A model without WPF passes this check, and the next one reports it as having no
            // positions.
            if (!xmlValidator.Wpf2020Valid(documentModel))
            {
                result.Message = "WPF nie zawiera wymaganej kolumny o symbolu 8.2_v2020.";
                result.IsValid = false;
                result.Type = ValidationModelResultType.Invalid2020;
                return result;
            }
            if (!xmlValidator.WpfPositionsExists(documentModel))
            {
                result.Message = "WPF nie zawiera żadnych pozycji.";
                result.IsValid = false;
                result.Type = ValidationModelResultType.PositionsDoNotExist;
                return result;
            }
            // This check reads WPF.Positions directly, so it must stay after WpfPositionsExists,
            // which confirms that WPF is non-null and has positions.
            if (!xmlValidator.IsModelValidWithTemplete(documentModel))
            {
                result.Message = $"WPF z tego pliku XML został sporządzony na wzorze nie obsługiwanym przez dodatek.";
                result.IsValid = false;
                result.Type = ValidationModelResultType.InvalidTemplate;
                return result;
            }
            // A valid result leaves Message and Type at their default values.
            result.IsValid = true;
            return result;
        }
    }
}
