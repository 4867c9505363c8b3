/*
 * Static helpers for recognition: reading regex groups, whole-text matching, splitting marks such
 * as 12a into number and letter, building full marks through LegalActRegulation, and turning a
 * unit tree into one chain per leaf. GetUnitsOfLeafs first sets Parent links while it collects the
 * leaves. GetRoot then climbs those links, cloning each ancestor so every leaf gets its own chain.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;
using Solmeren.Common.DocumentsRepository.Recognition.Regulations;

namespace Solmeren.Common.DocumentsRepository.Recognition
{
    public static class Utils
    {
        /// <summary>
        /// Returns an empty string when groups is null or the group did not take part in the match.
        /// </summary>
        public static string GetGroupValue(GroupCollection groups, string groupName)
        {
            string res = "";

            if (groups != null)
            {
                if (groups[groupName] != null)
                {
                    return groups[groupName].Value;
                }
            }

            return res;
        }

        /// <summary>
        /// The pattern is anchored with ^ and $, so the whole text must match. An empty group gives
        /// null, not "".
        /// </summary>
        public static string GetValue(string text, string regExpr, string groupName, RegexOptions regOptions)
        {
            List<string> result = new List<string>();

            Match m = Regex.Match(text, "^" + regExpr + "$", regOptions);

            if (m.Success)
            {
                Group grp = m.Groups[groupName];
                if (!String.IsNullOrEmpty(grp.Value)) { return grp.Value; }
            }

            return null;
        }

        /// <summary>
        /// Leaf objects are reused, not cloned. Their Parent is repointed at a clone of each
        /// ancestor, which receives the leaf in its Units. For article 5 with paragraphs 1 and 2,
        /// this builds two article-5 clones, one per paragraph.
        /// </summary>
        public static List<ILegalBasisActUnit> GetUnitsOfLeafs(ILegalBasisActUnit unit)
        {
            List<ILegalBasisActUnit> leafs = new List<ILegalBasisActUnit>();

            List<ILegalBasisActUnit> res = new List<ILegalBasisActUnit>();

            GetLeafUnits(unit, ref leafs);

            foreach (ILegalBasisActUnit leaf in leafs)
            {
                res.Add(GetRoot(leaf));
            }

            return res;
        }


        /// <summary>
        /// "12a" with isNumber gives "12" and "a". "b" without isNumber gives "b" and "". Uppercase
        /// letters fail both patterns because no IgnoreCase is set, and a failed match leaves both
        /// outputs empty.
        /// </summary>
        public static void GetValues(string value, bool isNumber, out string firstValue, out string secondValue)
        {
            firstValue = "";
            secondValue = "";
            Regex reg;

            if (isNumber)
            {
                reg = new Regex(@"^(?<NUM>[0-9]+)(?<LETTER>[a-z]+)?$");
            }
            else
            {
                reg = new Regex(@"^(?<NUM>[a-z]+)?$");
            }

            Match m = reg.Match(value);

            if (m.Success)
            {
                firstValue = m.Groups["NUM"].Value;
                if (isNumber)
                {
                    secondValue = m.Groups["LETTER"].Value;
                }
                
            }

        }

        /// <summary>
        /// One trimmed mark per unit, in input order.
        /// </summary>
        public static List<string> GetUnitsFullMarks(List<ILegalBasisActUnit> units)
        {
            List<string> res = new List<string>();
            foreach (ILegalBasisActUnit unit in units)
            {
                string outS = GetUnitFullMark(unit).Trim();
                res.Add(outS);
            }

            return res;
        }

        /// <summary>
        /// Builds a throwaway LegalActRegulation only to read its RegulationText.
        /// </summary>
        private static string GetUnitFullMark(ILegalBasisActUnit unit)
        {            
            LegalActRegulation res = new LegalActRegulation(unit);
            return res.RegulationText;
        }


        /// <summary>
        /// Depth-first in child order. As a side effect, it sets Parent on every descendant in the
        /// caller's tree.
        /// </summary>
        private static void GetLeafUnits(ILegalBasisActUnit unit, ref List<ILegalBasisActUnit> leafs)
        {
            if (unit.Units.Count == 0)
            {
                leafs.Add(unit);
            }
            else
            {
                foreach (ILegalBasisActUnit subUnit in unit.Units)
                {
                    subUnit.Parent = unit;
                    GetLeafUnits(subUnit, ref leafs);
                }
            }
        }

        /// <summary>
        /// The recursion ends at a unit whose Parent is null. Each step adds the unit to a clone's
        /// Units list instead of to the original parent object.
        /// </summary>
        private static ILegalBasisActUnit GetRoot(ILegalBasisActUnit unit)
        {
            if (unit.Parent == null)
            {
                return unit;
            }
            else
            {
                ILegalBasisActUnit parent = LegalBasisActUnit.CloneUnit(unit.Parent);
                unit.Parent = parent;
                parent.Units.Add(unit);
                return GetRoot(unit.Parent);
            }
        }

    }
}
