/*
 * Converts between StreetSymbol values and strings. From gives "brak" for Brak, the enum name for
 * the listed symbols and an empty string otherwise. To returns the first enumerated value whose
 * name matches the input exactly, case included, or Brak. FixedFrom also gives an empty string for
 * Brak and TDA_OZOC.
 */
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using CommonShared.Extensions;

namespace DALDADOR.Common.EnumParsers
{
	public class StreetSymbolParser : IStreetSymbolParser
	{
		public string From(StreetSymbol streetSymbol)
		{
			switch (streetSymbol)
			{
				case StreetSymbol.Brak:
					return "brak";
				case StreetSymbol.T:
				case StreetSymbol.DA:
				case StreetSymbol.O:
				case StreetSymbol.Z:
				case StreetSymbol.C:
				case StreetSymbol.TDA_OZOC:
					return streetSymbol.ToString();
				default:
					return string.Empty;
			}
		}

		public StreetSymbol To(string symbol)
		{
			foreach (var value in System.EnumExtensions.GetEnumValues<StreetSymbol>())
			{
				if (symbol == value.ToString())
					return value;
			}
			return StreetSymbol.Brak;
		}

		public string FixedFrom(StreetSymbol streetSymbol)
		{
			switch (streetSymbol)
			{
				case StreetSymbol.DA:
				case StreetSymbol.O:
				case StreetSymbol.Z:
				case StreetSymbol.C:
				case StreetSymbol.T:
					return streetSymbol.ToString();
				default:
					return string.Empty;
			}
		}
	}
}
