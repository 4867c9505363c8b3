/*
 * Declares the operations that render an ILegalActTitle as text: the whole sentence, optionally in
 * genitive or without the legislative body, and each part such as type, number, date and body.
 */
using Solmeren.Domain.LegalActs.Model;

namespace Solmeren.Domain.LegalActs
{
    public interface ILegalActTitleAdapter
    {
        string GetSentence(ILegalActTitle title);
        string GetSentenceInGenetive(ILegalActTitle title);
        string GetSubject(ILegalActTitle title);
        string GetType(ILegalActTitle title);
        string GetTypeInGenetive(ILegalActTitle title);
        string GetNumber(ILegalActTitle title);
        string GetDate(ILegalActTitle title); 
        string GetLegisltiveBody(ILegalActTitle title);
        string GetSentenceWithoutLegislativeBody(ILegalActTitle title);
    }
}
