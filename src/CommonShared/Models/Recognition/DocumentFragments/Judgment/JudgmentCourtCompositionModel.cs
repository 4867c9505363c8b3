using System.Collections.Generic;

namespace CommonShared.Models.Recognition.DocumentFragments.Judgment
{
    /// <summary>
    /// Recognised composition of the court: its name and the people in each position.
    /// </summary>
    public class JudgmentCourtCompositionModel
    {
        /// <summary>
        /// Nazwa sądu.
        /// </summary>
        public string LegislativeBodyName { get; set; }

        /// <summary>
        /// Funkcje i osoby w nich.
        /// </summary>
        public List<JudgmentCourtPositionModel> Positions { get; set; }
    }
}
