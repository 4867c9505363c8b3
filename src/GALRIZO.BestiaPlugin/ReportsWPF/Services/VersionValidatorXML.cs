/*
 * Runs three checks on the WPF positions of a planning document, each matching position symbols as
 * exact strings.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public class VersionValidatorXML
    {
       
        public bool IsModelValidWithTemplete(PlaningDocumentModel documentModel)
        {
            return documentModel.WPF.Positions.Exists(a => a.Symbol == "5.1.1.3");
        }


        public bool WpfPositionsExists(PlaningDocumentModel documentModel)
        {
            return documentModel.WPF.IsNotNull()
                && documentModel.WPF.Positions.Count > 0;
        }

        public bool Wpf2020Valid(PlaningDocumentModel documentModel)
        {
            // Only budget year 2020 with a WPF present is checked for an "8.2_v2020" position.
            // Other years, such as 2021 or 2019, and a missing WPF all return true.
            if (documentModel.BudgedYear >=2020)
            {
                if (documentModel.BudgedYear == 2020 && documentModel.WPF.IsNotNull())
                {
                    return documentModel.WPF.Positions.Where(x => x.Symbol == "8.2_v2020").Count() > 0;
                }
            }
            return true;
        }
    }
}
