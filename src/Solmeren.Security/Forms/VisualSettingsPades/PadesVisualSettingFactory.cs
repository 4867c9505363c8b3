namespace Solmeren.Security.Forms.VisualSettingsPades
{
    public class PadesVisualSettingFactory
    {
        /// <summary>
        /// A null or empty symbol gives the legislator layout. DU_NBP gives the NBP layout, DU_KNF
        /// and SOLMEREN_DEMO the KNF layout, and any other symbol the generic redaction layout.
        /// Matching is case-sensitive.
        /// </summary>
        public static IPadesVisualSetting GetPadesVisualSetting(string journalSymbol)
        {

            IPadesVisualSetting setting;
            if (string.IsNullOrEmpty(journalSymbol))
            {
                setting = new PadesVisualSettingsLegaislator();
            }
            else
            {
                switch (journalSymbol)
                {
                    case "DU_NBP":
                        setting = new PadesVisualSettingsRedactionNBP(journalSymbol);
                        break;
                    case "DU_KNF":
                        setting = new PadesVisualSettingsRedactionKNF(journalSymbol);
                        break;
                    case "SOLMEREN_DEMO":
                        setting = new PadesVisualSettingsRedactionKNF(journalSymbol);
                        break;
                    default:
                        setting = new PadesVisualSettingsRedaction(journalSymbol);
                        break;
                }
            }
            return setting;
        }
    }
}
