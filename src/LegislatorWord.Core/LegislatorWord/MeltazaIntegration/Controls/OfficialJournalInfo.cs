using Solmeren.Common.Enumerations;

namespace LegislatorWord.MeltazaIntegration.Controls
{
    /// <summary>
    /// Wyszukiwanie dziennika urzędowego po symbolu publikacji (atrybut Symbol, np. "WDU_D").
    /// </summary>
    public static class OfficialJournalInfo
    {
        public static OfficialJournal FindBySymbol(string symbol)
        {
            return System.EnumExtensions.GetEnumBySymbol<OfficialJournal>(symbol);
        }
    }
}
