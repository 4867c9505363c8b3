/*
 * Expands range values in legal-basis unit trees, such as an article value "1-5", into one unit
 * per value. ParseUnitsRangeIfExist gives each act the result of ParseUnitsRange. ParseUnitsRange
 * recurses through units that have children and hands only leaf units to ParseUnit. ParseUnit
 * clones the leaf for each value from GetValuesFromRange, which steps through letters or numbers
 * depending on the unit type. Every clone from a range has FromRange true except the last, which
 * has it false.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using Solmeren.XmlParser.Parser;
using CommonShared.Enumerations;
using Solmeren.Recognition.Shared.Services;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    /// <summary>
    /// klasa odpowiedzialna za rozpoznawanie jednostek redakcyjnych podstawy prawnej,
    /// obsługuje zakresy art. 1-5
    /// </summary>
    internal class LegalBasisActUnitRecognition : BaseRecognitionService, IDisposable
    {
        #region Metody publiczne

        /// <summary>
        /// Each act is changed in place. Its Units property is replaced by a new list, so anyone
        /// still holding the old list sees the unexpanded units.
        /// </summary>
        public void ParseUnitsRangeIfExist(List<ILegalBasisAct> legalBasis)
        {
            foreach (ILegalBasisAct ba in legalBasis)
            {
                List<ILegalBasisActUnit> parsedUnits = ParseUnitsRange(ba.Units);
                ba.Units = parsedUnits;
            }
        }

        #endregion

        #region Metody prywatne

        /// <summary>
        /// Inner units stay the same objects, and their child lists are rebuilt through Clear and
        /// AddRange. A leaf may be replaced by several clones. For example, children [art. 1-3]
        /// become [art. 1, art. 2, art. 3].
        /// </summary>
        private List<ILegalBasisActUnit> ParseUnitsRange(List<ILegalBasisActUnit> units)
        {
            List<ILegalBasisActUnit> res = new List<ILegalBasisActUnit>();
            foreach (ILegalBasisActUnit unit in units) {
                if (unit.Units.Any()) {
                    List<ILegalBasisActUnit> subUnits = ParseUnitsRange(unit.Units);
                    unit.Units.Clear();
                    unit.Units.AddRange(subUnits);
                    res.Add(unit);
                } else {
                    List<ILegalBasisActUnit> subRes = ParseUnit(unit);
                    res.AddRange(subRes);
                }
            }
            return res;
        }

        /// <summary>
        /// When the value holds no range, the original unit is returned on its own, not a clone.
        /// </summary>
        private List<ILegalBasisActUnit> ParseUnit(ILegalBasisActUnit unit)
        {
            List<ILegalBasisActUnit> res = new List<ILegalBasisActUnit>();

            List<string> values = GetValuesFromRange(unit);
            if (values.Any()) {
                for (int k = 0; k < values.Count; k++) {
                    ILegalBasisActUnit unitChild = LegalBasisActUnit.CloneUnit(unit);
                    unitChild.Value = values[k];

                    //dane przykładowe powodujące wystąpienie jednostki z zakresu
                    unitChild.FromRange = true;
                    //Ostatnia w serii
                    if (k == values.Count - 1) {
                        unitChild.FromRange = false;
                    }
                    res.Add(unitChild);
                }
            } else {
                res.Add(unit);
            }
            return res;
        }

        /// <summary>
        /// Only the first range match is used. "3 – 5" gives FIRST_NR 3 and LAST_NR 5, with
        /// optional spaces around a hyphen or en dash. No match gives an empty list, which
        /// ParseUnit reads as "no range".
        /// </summary>
        private List<string> GetValuesFromRange(ILegalBasisActUnit unit)
        {
            List<string> result = new List<string>();

            string patternRange = @"(?<FIRST_NR>([a-zA-Z0-9]){1,})\s{0,}[-–]\s{0,}(?<LAST_NR>([a-zA-Z0-9]){1,})";
            Match m = Regex.Match(unit.Value, patternRange, regOptions);

            if (m.Success) {
                string firstNr = GetGroupValue(m.Groups, "FIRST_NR");
                string lastNr = GetGroupValue(m.Groups, "LAST_NR");
                // Every type other than Letter goes through number stepping, including marks that
                // mix digits and letters, such as 2a.
                if (unit.Type != LegalActUnitType.Letter) {
                    result = GetValuesOfNumbers(unit, firstNr, lastNr);
                } else {
                    result = GetValuesOfLetters(firstNr, lastNr);
                }
            }

            return result;
        }

        /// <summary>
        /// Starts with the first letter and steps with UnitNumbering.NextValueOfLetter until the
        /// current value equals lastLetter, so both ends are included. Equal ends give a single
        /// value.
        /// </summary>
        private List<string> GetValuesOfLetters(string firstLetter, string lastLetter)
        {
            List<string> res = new List<string>();

            string letterInIteration = firstLetter;
            res.Add(firstLetter);
            while (letterInIteration != lastLetter) {
                letterInIteration = UnitNumbering.NextValueOfLetter(letterInIteration, false);
                res.Add(letterInIteration);
            }

            return res;
        }

        /// <summary>
        /// Starts the list with firstNr and walks forward using the values from
        /// UnitNumbering.NextValuesOfDigitLetter. Index 0 is the value that gets added, and index 1
        /// is also compared with the end of the range.
        /// </summary>
        private List<string> GetValuesOfNumbers(ILegalBasisActUnit unit, string firstNr, string lastNr)
        {
            List<string> res = new List<string>();

            string nrInIteration = firstNr;
            res.Add(firstNr);

            // The numeric part of lastNr bounds the walk. For "12b" it is 12, so no successor with
            // a number above 12 is added.
            Regex reg = new Regex(@"(?<NUM>[0-9]+)[a-z]*", RegexOptions.IgnoreCase);
            Match m = reg.Match(lastNr);
            int lastLiczbowyNumber = GetGroupValue(m.Groups, "NUM").FastToInteger();

            while (nrInIteration != lastNr) {
                List<string> nextValues = UnitNumbering.NextValuesOfDigitLetter(nrInIteration);
                string afterNextvalue = nextValues[1];

                m = reg.Match(nextValues[0]);
                int nextNumberInIterSequ = GetGroupValue(m.Groups, "NUM").FastToInteger();

                //Przerywamy pętle kiedy dojdziemy do wartości granicznej (prawdopodobnie niedoliczenie)
                //albo kiedy przekroczony zostanie zakres wyliczonych wartości (podano niewłaściwy zakres)
                if ((afterNextvalue == lastNr || nextValues[0] == lastNr || nextNumberInIterSequ > lastLiczbowyNumber)) {
                    if (!res.Contains(lastNr)) {
                        res.Add(lastNr);
                    }
                    break;
                }

                nrInIteration = nextValues[0];
                res.Add(nrInIteration);
            }

            return res;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Holds no resources. It only lets callers wrap the recognizer in a using block.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
