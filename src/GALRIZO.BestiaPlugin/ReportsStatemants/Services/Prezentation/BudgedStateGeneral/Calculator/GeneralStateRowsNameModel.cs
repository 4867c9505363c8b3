/*
 * Holds row label texts: "-majątkowe" and "-bieżące" by default for the asset and current rows,
 * and a general label that stays null until set.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator
{
    public class GeneralStateRowsNameModel
    {
        private string generalDescription; 
        public string AssetDescription { get; set; } = "-majątkowe";
        public string CurrentDescription { get; set; } = "-bieżące";
        public string GeneralDescription { get { return generalDescription; } set { generalDescription = value; } }
    }
}
