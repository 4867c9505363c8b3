using System.Collections.Generic;

namespace Solmeren.Recognition.Shared.Models.AmendmentRecognition
{
    /// <summary>
    /// Amendment recognition with its list of changes and the replacements that apply to all of
    /// them.
    /// </summary>
    public class AmendmentRecognitionDetailsModel : CommonShared.Models.Recognition.Regulation.Amendment.AmendmentRecognitionModel
    {
        /// <summary>
        /// Rozpoznane zmiany w tekście nowelizującym
        /// </summary>
        public List<ChangeRegulationRecognitionModel> Changes { get; set; }

        /// <summary>
        /// Wartości do zamiany we wszystkich zmianach
        /// </summary>
        public Dictionary<string, string> ValuesToReplace { get; set; }

        public AmendmentRecognitionDetailsModel()
        {
            // Both collections start empty so callers can add without null checks.
            Changes = new List<ChangeRegulationRecognitionModel>();
            ValuesToReplace = new Dictionary<string, string>();
        }
    }
}
