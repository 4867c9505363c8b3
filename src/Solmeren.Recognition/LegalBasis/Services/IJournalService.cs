/*
 * Gets a Journal from legal-basis text, and the indexed overload returns a JournalWithText.
 */
namespace Solmeren.Recognition.LegalBasis.Services
{
    using Solmeren.Recognition.Shared.Models;

    public interface IJournalService
    {
        Journal GetJournalFromBasisText( string basisText );

        JournalWithText GetJournalFromBasisText( string basisText, int index );
    }
}
