/*
 * Chooses the revenue and expenditure calculator from the statement period. Years after 2013 get
 * RevenueAndEpenditariesCalculationServiceV2, and earlier years get
 * RevenueAndEpenditariesCalculationService. The two differ in how many rows they build and which
 * labels they attach to the D-symbols.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;


namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries
{
    public class CaluculatroServiceFactoryRevAndExpend : ICaluculatroServiceFactoryRevAndExpend
    {
        public IRevenueExpCalculationService GetCalulatorService(Period period)
        {
            if (IsBestiaFileGeneratedIn2014Year(period))
                return new RevenueAndEpenditariesCalculationServiceV2();
            
            return new RevenueAndEpenditariesCalculationService();
        }
        /// <summary>
        /// bestia from 2014 year naming change
        /// </summary>
        /// <param name="period"></param>
        /// <returns></returns>
        public bool IsBestiaFileGeneratedIn2014Year(Period period)
        {
            // Only the year is compared: 2013 returns false, while 2014 and every later year
            // return true.
            if (period.Year > 2013)
                return true;
            else return false;
        }
    }
}
