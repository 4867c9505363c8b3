/*
 * Holds the prompt text for the legal-basis attribute; being abstract, the class only serves as a
 * container for constants.
 */
namespace LegislatorWord.Common.Configuration
{
    public abstract class AttributesSymbolsPromptTextes
    {

        public const string PODSTAWA_PRAWNA = "wprowadź podstawę prawną";
    }
}
