/*
 * Expands ranges such as "1-3" in unit values into one unit per value, across a tree of legal act
 * units. ParseUnitsRangeIfExist replaces each act's unit list with the output of ParseUnitsRange.
 * ParseUnitsRange recurses through the tree, and ParseUnit clones each leaf once per value.
 * GetValuesFromRange supplies those values, stepping through letters or numbers depending on the
 * unit type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Solmeren.Recognition.Shared.Services;
using CommonShared.Enumerations;
using CommonShared.Helpers;

namespace Solmeren.Recognition.LegalBasis.LegalBasis
{
  using CommonShared;

  internal class LegalBasisActUnitRecognition : BaseRecognitionService, IDisposable
  {
    public void ParseUnitsRangeIfExist(List<ILegalBasisAct> legalBasis)
    {
      foreach (var act in legalBasis)
      {
        var units = ParseUnitsRange(act.Units);
        act.Units = units;
      }
    }

    /// <summary>
    /// Works depth-first. A unit that has children stays one item, and its child list is rebuilt in
    /// place. Only childless units are expanded, so a range written on a parent unit is never
    /// split.
    /// </summary>
    private List<ILegalBasisActUnit> ParseUnitsRange(List<ILegalBasisActUnit> units)
    {
      var tmpUnits = new List<ILegalBasisActUnit>();

      foreach (var unit in units)
      {
        if (unit.Units.Any())
        {
          var unitChildren = ParseUnitsRange(unit.Units);
          unit.Units.Clear();
          unit.Units.AddRange(unitChildren);

          tmpUnits.Add(unit);
        }
        else
        {
          var parsedUnits = ParseUnit(unit);
          tmpUnits.AddRange(parsedUnits);
        }
      }

      return tmpUnits;
    }
    /// <summary>
    /// A leaf "3-5" that yields 3, 4 and 5 becomes three clones: FromRange is true for 3 and 4 and
    /// false for the last, 5. When no range is found, the original unit object is returned, not a
    /// clone.
    /// </summary>
    private List<ILegalBasisActUnit> ParseUnit(ILegalBasisActUnit unit)
    {
      var units = new List<ILegalBasisActUnit>();
      var valuesInRange = GetValuesFromRange(unit);

      if (valuesInRange.Any())
      {
        for (int i = 0; i < valuesInRange.Count; i++)
        {
          var newUnit = LegalBasisActUnit.CloneUnit(unit);
          newUnit.Value = valuesInRange[i];
          newUnit.FromRange = true;

          if (i == valuesInRange.Count - 1)
            newUnit.FromRange = false;

          units.Add(newUnit);
        }
      }
      else
      {
        units.Add(unit);
      }

      return units;
    }

    private List<string> GetValuesFromRange(ILegalBasisActUnit unit)
    {
      var values = new List<string>();

      // Two alphanumeric runs joined by a hyphen or an en dash, with optional spaces around it.
      // Only the first match in the value is used.
      const string searchRange = @"(?<FIRST_NR>([a-zA-Z0-9]){1,})\s{0,}[-–]\s{0,}(?<LAST_NR>([a-zA-Z0-9]){1,})";
      var match = System.Text.RegularExpressions.Regex.Match(unit.Value, searchRange, regOptions);

      if (match.Success)
      {
        var firstNr = GetGroupValue(match.Groups, "FIRST_NR");
        var lastNr = GetGroupValue(match.Groups, "LAST_NR");

        // Only Letter units step alphabetically. Every other type goes through number stepping,
        // which also copes with suffixed values such as "2a".
        if (unit.Type != LegalActUnitType.Letter)
        {
          values = GetValuesOfNumbers(unit, firstNr, lastNr);
        }
        else
        {
          values = GetValuesOfLetters(firstNr, lastNr);
        }
      }

      return values;
    }
    /// <summary>
    /// Both ends are included. The loop stops only when the stepped value equals lastLetter
    /// exactly.
    /// </summary>
    private List<string> GetValuesOfLetters(string firstLetter, string lastLetter)
    {
      var values = new List<string>();
      var newValue = firstLetter;
      values.Add(firstLetter);

      while (newValue != lastLetter)
      {
        newValue = ListNumberingHelper.GetNextLetterListValue(newValue, false);
        values.Add(newValue);
      }

      return values;
    }
    /// <summary>
    /// NextValuesOfDigitLetter returns two candidates. Element 0 becomes the next value, and
    /// element 1 is only compared with lastNr. The loop ends when either candidate equals lastNr,
    /// or when the leading number of element 0 passes that of lastNr. For example, with lastNr
    /// "5a", stepping ends once element 0 reaches 6, and "5a" is appended once.
    /// </summary>
    private List<string> GetValuesOfNumbers(ILegalBasisActUnit unit, string firstNr, string lastNr)
    {
      var values = new List<string>();
      var newValue = firstNr;
      values.Add(firstNr);

      const string patternMath = @"(?<NUM>[0-9]+)[a-z]*";
      var regexMath = new System.Text.RegularExpressions.Regex(patternMath, RegexOptions.IgnoreCase);
      var match = regexMath.Match(lastNr);
      // The leading digits of lastNr, so "12b" gives 12. This is the ceiling used for the numeric
      // stop check.
      var nrLastValue = GetGroupValue(match.Groups, "NUM").FastToInteger();

      while (newValue != lastNr)
      {
        var nextNumbers = UnitNumberingHelper.NextValuesOfDigitLetter(newValue);
        var nextValue = nextNumbers[1];
        match = regexMath.Match(nextNumbers[0]);
        var nrNextValue = GetGroupValue(match.Groups, "NUM").FastToInteger();

        if ((nextNumbers[1] == lastNr || nextNumbers[0] == lastNr) || nrNextValue > nrLastValue)
        {
          if (!values.Contains(lastNr))
            values.Add(lastNr);

          break;
        }
        else
        {
          newValue = nextNumbers[0];
          values.Add(newValue);
        }
      }

      return values;
    }

    #region IDisposable

    /// <summary>
    /// Holds no resources, so there is nothing to release.
    /// </summary>
    public void Dispose()
    {
    }

    #endregion IDisposable
  }
}
