/*
 * Names one court position and the people who hold it.
 */
using System.Collections.Generic;

namespace CommonShared.Models.Recognition.DocumentFragments.Judgment
{
    public class JudgmentCourtPositionModel
    {
        public string PositionName { get; set; }
        public List<PersonModel> People { get; set; }
    }
}
