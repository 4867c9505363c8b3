/*
 * Static helpers for reading regex groups and for working on trees of legal act units.
 * GetUnitsOfLeafs collects the leaves of a unit tree and rebuilds, for each leaf, a chain of
 * cloned ancestors above it, returning the top of each chain. GetUnitsFullMarks turns units into
 * text through LegalActRegulation's RegulationText.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Solmeren.Recognition.LegalBasis.LegalBasis;
using Solmeren.Recognition.LegalBasis.Regulations;

namespace Solmeren.Recognition.LegalBasis.Utils
{
    public static class Utils
    {
        /// <summary>
        /// Returns "" for a null collection. In .NET, the string indexer returns an empty
        /// unsuccessful group for an unknown name, so such names also give "".
        /// </summary>
        public static string GetGroupValue(GroupCollection groups, string groupName)
        {
            string groupValue = "";
            if (groups != null)
            {
                if (groups[groupName] != null) { return groups[groupName].Value; }
            }
            return groupValue;
        }

        /// <summary>
        /// The pattern is anchored to the whole text. Unlike GetGroupValue, this returns null, not
        /// "", when there is no match or the group is empty.
        /// </summary>
        public static string GetValue(string text, string regExpr, string groupName, RegexOptions regOptions)
        {
            List<string> values = new List<string>();
            Match match = Regex.Match(text, $"^{regExpr}$", regOptions);
            if (match.Success)
            {
                Group group = match.Groups[groupName];
                if (!string.IsNullOrEmpty(group.Value)) { return group.Value; }
            }
            return null;
        }

        /// <summary>
        /// This changes its input: GetLeafUnits sets each child's Parent to its real parent.
        /// GetRoot then points each original leaf at a clone of that parent. The leaves themselves
        /// are reused, not copied, and the result has one entry per leaf, in depth-first order.
        /// </summary>
        public static List<ILegalBasisActUnit> GetUnitsOfLeafs(ILegalBasisActUnit unit)
        {
            List<ILegalBasisActUnit> leafs = new List<ILegalBasisActUnit>();
            List<ILegalBasisActUnit> roots = new List<ILegalBasisActUnit>();
            GetLeafUnits(unit, ref leafs);
            foreach (ILegalBasisActUnit item in leafs)
            {
                roots.Add(GetRoot(item));
            }
            return roots;
        }

        /// <summary>
        /// In number mode, "12a" gives "12" and "a". In text mode, "ab" gives "ab" as firstValue.
        /// No IgnoreCase is set, so "12A" matches neither mode and both outputs stay "".
        /// </summary>
        public static void GetValues(string value, bool isNumber, out string firstValue, out string secondValue)
        {
            firstValue = "";
            secondValue = "";
            Regex regex;
            if (isNumber) { regex = new Regex("^(?<NUM>[0-9]+)(?<LETTER>[a-z]+)?$"); }
            else { regex = new Regex("^(?<NUM>[a-z]+)?$"); }
            Match match = regex.Match(value);
            if (match.Success)
            {
                firstValue = match.Groups["NUM"].Value;
                if (isNumber) { secondValue = match.Groups["LETTER"].Value; }
            }
        }

        /// <summary>
        /// Each result is trimmed and keeps the order of the input units.
        /// </summary>
        public static List<string> GetUnitsFullMarks(List<ILegalBasisActUnit> units)
        {
            List<string> results = new List<string>();
            foreach (ILegalBasisActUnit unit in units)
            {
                string fullMark = GetUnitFullMark(unit).Trim();
                results.Add(fullMark);
            }
            return results;
        }

        private static string GetUnitFullMark(ILegalBasisActUnit unit)
        {
            LegalActRegulation legalActRegulation = new LegalActRegulation(unit);
            return legalActRegulation.RegulationText;
        }

        private static void GetLeafUnits(ILegalBasisActUnit unit, ref List<ILegalBasisActUnit> leafs)
        {
            // Units must not be null. A unit with no children counts as a leaf, including the
            // starting unit itself.
            if (unit.Units.Count == 0) { leafs.Add(unit); }
            else
            {
                foreach (ILegalBasisActUnit item in unit.Units)
                {
                    item.Parent = unit;
                    GetLeafUnits(item, ref leafs);
                }
            }
        }

        private static ILegalBasisActUnit GetRoot(ILegalBasisActUnit unit)
        {
            if (unit.Parent == null) { return unit; }
            else
            {
                // A clone of the parent takes the leaf into its Units, and the walk repeats from
                // that clone until it reaches a unit with no Parent, which is returned.
                ILegalBasisActUnit parent = LegalBasisActUnit.CloneUnit(unit.Parent);
                unit.Parent = parent;
                parent.Units.Add(unit);
                return GetRoot(unit.Parent);
            }
        }
    }
}
