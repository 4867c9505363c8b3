using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CommonShared.Models.Recognition.DocumentFragments;
using CommonShared.Models.Recognition.DocumentFragments.Judgment;
using Solmeren.Recognition.DocumentFragment.Patterns;
using Solmeren.Recognition.Shared.Patterns;

namespace Solmeren.Recognition.DocumentFragment.Services
{
    /// <summary>
    /// The court composition of a judgment, e.g. "Wojewódzki Sąd Administracyjny w Warszawie w
    /// składzie następującym: Przewodniczący: Sędzia WSA Anna Nowak (spr.) Sędziowie: Sędzia WSA Jan
    /// Kowalski, Asesor WSA Piotr Wiśniewski Protokolant: Ewa Zielińska".
    /// </summary>
    public partial class JudgmentFragmentRecognitionService
    {
        /// <summary>
        /// The court is the text before "w składzie". Each position ends with a colon and holds the
        /// people up to the next position; a person's function is the text before the name.
        /// </summary>
        public JudgmentCourtCompositionModel RecognizeJudgmentCourtComposition(string text)
        {
            var result = new JudgmentCourtCompositionModel { Positions = new List<JudgmentCourtPositionModel>() };

            var peopleText = text;
            Match match = new Regex(JudgmentPatterns.CourtCompositionPattern, regOptionsWithSingleLine).Match(text);
            if (match.Success)
            {
                result.LegislativeBodyName = Regex.Replace(GetGroupValue(match.Groups, PatternGroups.LEGISLATIVE_BODY), @"\s+", " ").Trim();
                peopleText = GetGroupValue(match.Groups, PatternGroups.COURT_COMPOSITION);
            }

            var positions = new Regex(JudgmentPatterns.CourtPositionPattern, regOptionsWithSingleLine).Matches(peopleText).Cast<Match>().ToList();
            for (int i = 0; i < positions.Count; i++)
            {
                int start = positions[i].Index + positions[i].Length;
                int end = i + 1 < positions.Count ? positions[i + 1].Index : peopleText.Length;
                var position = new JudgmentCourtPositionModel
                {
                    PositionName = GetGroupValue(positions[i].Groups, "POSITION").Trim(),
                    People = GetPeople(peopleText.Substring(start, end - start))
                };
                result.Positions.Add(position);
            }

            return result;
        }

        /// <summary>
        /// People are separated by commas, semicolons, "i" or line breaks. The name is the last two
        /// capitalised words (a double surname counts as one), a "(spr.)" mark stays with the
        /// function.
        /// </summary>
        private List<PersonModel> GetPeople(string text)
        {
            var people = new List<PersonModel>();
            var personRegex = new Regex(@"^(?<FUNCTION>.*?)\s*(?<NAME>\p{Lu}\p{Ll}+(-\p{Lu}\p{Ll}+)?\s+\p{Lu}\p{Ll}+(-\p{Lu}\p{Ll}+)?)\s*(?<MARK>\(spr(\.|awozdawca)\))?\s*[\.,;]?$", RegexOptions.Singleline);
            foreach (var part in Regex.Split(text, @"\s*(,|;|\n|\s+i\s+)\s*"))
            {
                var personText = part.Trim();
                if (personText.Length == 0 || personText == "," || personText == ";")
                {
                    continue;
                }

                Match match = personRegex.Match(personText);
                if (match.Success)
                {
                    var function = (GetGroupValue(match.Groups, "FUNCTION") + " " + GetGroupValue(match.Groups, "MARK")).Trim();
                    people.Add(new PersonModel { Name = GetGroupValue(match.Groups, "NAME"), Function = function });
                }
            }

            return people;
        }
    }
}
