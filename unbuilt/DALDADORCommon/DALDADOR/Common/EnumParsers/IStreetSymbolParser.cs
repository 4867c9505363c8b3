/*
 * Converts the office-mailbox StreetSymbol to text with From or FixedFrom, and converts text back
 * to a StreetSymbol with To.
 */
namespace DALDADOR.Common.EnumParsers
{
	public interface IStreetSymbolParser
	{
		string From(Solmeren.OfficeMailbox.Services.OfficeMailboxService.StreetSymbol streetSymbol);
		Solmeren.OfficeMailbox.Services.OfficeMailboxService.StreetSymbol To(string symbol);
		string FixedFrom(Solmeren.OfficeMailbox.Services.OfficeMailboxService.StreetSymbol streetSymbol);
	}
}
