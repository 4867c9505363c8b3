/*
 * Declares conversions of day, month and year strings, or of one date string, into an optional
 * date.
 */
using System;

namespace Solmeren.Domain.LegalActs.Parsers
{
	public interface IDateParser
	{
		DateTime? GetDate(string day, string month, string year);

		DateTime? GetDateFor(string day, string month, string year);

		DateTime? GetDate(string date);
	}
}
