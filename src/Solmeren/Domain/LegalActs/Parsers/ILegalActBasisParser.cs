/*
 * Declares a text-to-text conversion returning the legal basis found for given text.
 */
namespace Solmeren.Domain.LegalActs.Parsers
{
    public interface ILegalActBasisParser
    {
        string GetLegalActBasis(string text);
    }
}
