/*
 * Groups a judging body's name with its list of positions.
 */
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.DocumentFragments.Judgment
{
    public class JudgmentCourtCompositionModel
    {
        public string LegislativeBodyName { get; set; }
        public List<JudgmentCourtPositionModel> Positions { get; set; }
    }
}
