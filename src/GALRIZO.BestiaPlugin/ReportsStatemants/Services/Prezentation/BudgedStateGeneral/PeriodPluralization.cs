/*
 * Turns a report period into Polish descriptive text for the report title. Quarters 1 to 4 and
 * half-years 1 to 2 get ordinal words. Any other period type, or an out-of-range value, falls back
 * to the number followed by the raw type string.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral
{
	public class PeriodPluralization : IPeriodPluralization
	{
		public string GetPeriodDescription(Period period)
		{
			// The type comparison is exact and case-sensitive, so a differently cased type skips
			// both branches.
			if (period.PeriodType == "Kwartal")
			{
				switch (period.PeriodValue)
				{
					case 1:
						return "pierwszy kwartał";
					case 2:
						return "drugi kwartał";
					case 3:
						return "trzeci kwartał";
					case 4:
						return "czwarty kwartał";
				}
			}
			else if (period.PeriodType == "Polrocze")
			{
				switch (period.PeriodValue)
				{
					case 1:
						return "pierwsze półrocze";
					case 2:
						return "drugie półrocze";
				}
			}
			// Reached when no case returned. Example: type Kwartal with value 5 matches nothing,
			// leaves the switch and returns "5 Kwartal".
			return string.Format("{0} {1}",period.PeriodValue, period.PeriodType );
		}
	}
}
